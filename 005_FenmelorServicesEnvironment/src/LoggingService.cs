/*
 * Sends the program's log events to a Serilog logger that writes compact JSON to daily rolling
 * files under the user's application data folder. The static constructor sets the folder and loads
 * the enabled flag, minimum level and topic filter from the "Logging" section of the settings
 * profile. It then builds the global logger, so the first use of the class does all of this. Every
 * logging overload ends in one LogEntry. LogEntry drops the event when logging is off or its topic
 * is filtered, and otherwise stamps topic, source and time onto a shared enricher and writes under
 * a lock. Level and filter can change at run time through the properties or SetConfiguration, and
 * CloseAndFlush drains the asynchronous queue at shutdown.
 */
using Fenmelor.FrameworkExtensions.Configuration;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting.Compact;
using System;
using System.Linq;
using System.IO;

namespace Fenmelor.Services.Environment
{
    public static class LoggingService
    {
        /// <summary>
        /// Adds Topic, Source and LocalTime properties to each event, taking them from values
        /// LogEntry assigns just before writing. It keeps only the most recent assignment, so the
        /// values match an event only while that call still holds the lock.
        /// </summary>
        private class Enricher : ILogEventEnricher
        {
            public string CurrentSource { get; set; } = "";
            public LogTopic CurrentTopic { get; set; }
            /// <summary>
            /// Starts at the time the enricher was created; LogEntry overwrites it before every
            /// write.
            /// </summary>
            public DateTime CurrentTime { get; set; } = DateTime.Now;

            public void Enrich(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
            {
                // The topic is stored as its enum name text, e.g. "MultiUser", or as comma-joined
                // names for combined flags such as "Optimization, Interface".
                logEvent.AddOrUpdateProperty(propertyFactory.CreateProperty("Topic", CurrentTopic.ToString()));
                logEvent.AddOrUpdateProperty(propertyFactory.CreateProperty("Source", CurrentSource));
                // Uses the default DateTime ToString, so the text follows the current culture's
                // date and time format.
                logEvent.AddOrUpdateProperty(propertyFactory.CreateProperty("LocalTime", CurrentTime.ToString()));
            }
        }

        /// <summary>
        /// Each topic has its own bit so topics can be combined. General is zero, meaning no bits,
        /// so HasFlag(General) is true for any value.
        /// </summary>
        [Flags]
        public enum LogTopic
        {
            General = 0b_00000_00_00,
            Optimization = 0b_00000_00_01,
            Coverplanning = 0b_00000_00_10,
            MultiUser = 0b_00000_01_00,
            Interface = 0b_00000_10_00,
            CrashReporting = 0b_00001_00_00,
            EMail = 0b_00100_00_00,
        }

        /// <summary>
        /// Checked at the start of every LogEntry call; when false the call returns before the
        /// enricher or logger is touched.
        /// </summary>
        public static bool Enabled { get; set; } = true;

        private const LogEventLevel DefaultLogLevel = LogEventLevel.Warning;
        private const LogTopic DefaultTopicFilter = LogTopic.Optimization;
        /// <summary>
        /// Passed as retainedFileCountLimit, so after a roll only the newest 31 log files are kept
        /// and older ones are deleted.
        /// </summary>
        private const int MaxLogFileCount = 31;

        /// <summary>
        /// Section and option names under which ReadFromIni and SetConfiguration read and store the
        /// three settings; level and topic are stored as integers.
        /// </summary>
        private const string IniSectionName = "Logging";
        private const string IniOptionEnabled = "LogEnabled";
        private const string IniOptionLevel = "LogLevel";
        private const string IniOptionTopic = "TopicFilter";

        private enum LogDataType
        {
            Log,
            Json
        }

        private const LogDataType dataType = LogDataType.Json;

        private const string LogTemplate = "{Timestamp:yyyy-MM-dd HH:mm:ss.fff} [{Level:u3}] {Topic,-14} {{{Source:l}}} {Message:lj}{NewLine}{Exception}";

        /// <summary>
        /// Backing value for MinimumLogLevel, kept in step with _levelSwitch by the property
        /// setter.
        /// </summary>
        private static LogEventLevel _minimumLogLevel = LogEventLevel.Warning;
        /// <summary>
        /// The logger's minimum level is bound to this switch, so a change to MinimumLogLevel takes
        /// effect on the running logger without rebuilding it.
        /// </summary>
        private static readonly LoggingLevelSwitch _levelSwitch = new LoggingLevelSwitch(LogEventLevel.Warning);
        /// <summary>
        /// One instance, registered with the global logger in the static constructor and changed by
        /// every LogEntry call.
        /// </summary>
        private static Enricher _enricher = new Enricher();
        /// <summary>
        /// Guards the enricher assignments and the write in LogEntry together.
        /// </summary>
        private static readonly object _enricherLock = new object();
        /// <summary>
        /// Topics held here are suppressed, not selected (see IsTopicInFilter).
        /// </summary>
        private static LogTopic _topicFilter = LogTopic.Optimization;

        /// <summary>
        /// Set once in the static constructor to the "gp-Pelratro" logs folder under the roaming
        /// application data folder, with a trailing separator.
        /// </summary>
        public static string FolderPath { get; }
        /// <summary>
        /// Finds the most recently written .json file in FolderPath, which is the file currently
        /// being logged to, or returns "" when there is none.
        /// </summary>
        public static string FilePath
        {
            get
            {
                // Builds the search pattern "*.json" from the Json member of LogDataType.
                var extension = "*." + Enum.GetName(typeof(LogDataType), LogDataType.Json).ToLower();
                var logDirectory = new DirectoryInfo(FolderPath);

                try
                {
                    if (!logDirectory.Exists)
                        return "";

                    // Sorting by LastWriteTime descending puts the newest file first. When no file
                    // matches, First throws and the general catch below returns "".
                    var logFile = logDirectory.GetFiles(extension).OrderByDescending(f => f.LastWriteTime).First();

                    if (!logFile.Exists)
                        return "";

                    return logFile.FullName;
                }
                catch (DirectoryNotFoundException)
                {
                    return "";
                }
                catch (Exception)
                {
                    // Any other failure, such as denied access, also yields an empty path instead
                    // of an exception reaching the caller.
                    return "";
                }
            }
        }
        /// <summary>
        /// Reading returns the cached value. Setting it also moves _levelSwitch, so events below
        /// the new level are discarded from the next write on.
        /// </summary>
        public static LogEventLevel MinimumLogLevel
        {
            get
            {
                return _minimumLogLevel;
            }

            set
            {
                _minimumLogLevel = value;
                _levelSwitch.MinimumLevel = _minimumLogLevel;
            }
        }

        /// <summary>
        /// Holds the topics whose events LogEntry drops.
        /// </summary>
        public static LogTopic TopicFilter
        {
            get
            {
                return _topicFilter;
            }

            set
            {
                // Starting from General (zero) and OR-ing in value leaves exactly value; e.g.
                // setting Coverplanning | Interface stores 2 | 8 = 10.
                _topicFilter = LogTopic.General;
                _topicFilter |= value;
            }
        }

        /// <summary>
        /// Runs on the first access to any member, so the first logging call or property access
        /// reads the settings and creates the logger. Settings are read before the logger is built,
        /// so its first events already use the stored level and filter.
        /// </summary>
        static LoggingService()
        {
            // The folder path ends in a separator because the file name below is appended by plain
            // concatenation.
            FolderPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "gp-Pelratro", "logs") + Path.DirectorySeparatorChar;

            ReadFromIni();

            // Events pass the level switch, get the enricher's properties, and go to a background
            // queue that writes them as compact JSON. At each daily roll the file name gains the
            // day's date before ".json". The size limit is 1 GiB (1024*1024*1024 bytes) per file,
            // and shared: true lets several processes append to the same file.
            Log.Logger = new LoggerConfiguration()
                .MinimumLevel.ControlledBy(_levelSwitch)
                .Enrich.With(_enricher)
                .WriteTo.Async(a => a.File(new CompactJsonFormatter(), FolderPath + @"pelratroLog-.json", rollingInterval: RollingInterval.Day, fileSizeLimitBytes: 1024 * 1024 * 1024, shared: true, retainedFileCountLimit: MaxLogFileCount))
                .CreateLogger();
        }

        #region log methods

        /// <summary>
        /// Overloads without a source pass "" as Source, and those without an exception pass null.
        /// </summary>
        public static void LogEntry(                              LogEventLevel level, LogTopic topic,                  string messageTemplate, params object[] propertyValues) => LogEntry("", level, topic, null, messageTemplate, propertyValues);

        public static void LogEntry(                              LogEventLevel level, LogTopic topic, Exception exception, string messageTemplate, params object[] propertyValues) => LogEntry("", level, topic, exception, messageTemplate, propertyValues);

        /// <summary>
        /// The generic forms use typeof(TSource).ToString(), the full type name, as Source; e.g.
        /// LogEntry&lt;LoggingService&gt; gives "Fenmelor.Services.Environment.LoggingService".
        /// </summary>
        public static void LogEntry<TSource>(                     LogEventLevel level, LogTopic topic,                      string messageTemplate, params object[] propertyValues) => LogEntry((typeof(TSource)).ToString(), level, topic, null, messageTemplate, propertyValues);

        public static void LogEntry<TSource>(                     LogEventLevel level, LogTopic topic, Exception exception, string messageTemplate, params object[] propertyValues) => LogEntry((typeof(TSource)).ToString(), level, topic, exception, messageTemplate, propertyValues);

        public static void LogEntry(string source,                LogEventLevel level, LogTopic topic,                      string messageTemplate, params object[] propertyValues) => LogEntry(source, level, topic, null, messageTemplate, propertyValues);

        /// <summary>
        /// Every overload and level helper ends here.
        /// </summary>
        public static void LogEntry(string source,                LogEventLevel level, LogTopic topic, Exception exception, string messageTemplate, params object[] propertyValues)
        {
            #region test if logging is enabled and if topic is filtered
            // Returns when logging is off or the topic is filtered out. General always passes
            // because IsTopicInFilter is false for it.
            if (!Enabled || IsTopicInFilter(topic))
                return;
            #endregion

            // These assignments go to one static enricher shared by all callers, so the assignments
            // and the write are done under one lock to keep each event's values together.
            lock (_enricherLock)
            {
                _enricher.CurrentTime = DateTime.Now;
                _enricher.CurrentTopic = topic;
                _enricher.CurrentSource = source;

                // log
                Log.ForContext("Source", source).Write(level, exception, messageTemplate, propertyValues);
            }
        }

        // LogEventLevel.Verbose
        public static void LogVerbose(                            string messageTemplate, params object[] propertyValues) => LogEntry("", LogEventLevel.Verbose, LogTopic.General, null, messageTemplate, propertyValues);

        /// <summary>
        /// This and the other level helpers use topic General, which the topic filter never
        /// suppresses. Their events depend only on Enabled and the minimum level.
        /// </summary>
        public static void LogVerbose(                            Exception exception   , string messageTemplate, params object[] propertyValues) => LogEntry("", LogEventLevel.Verbose, LogTopic.General, exception, messageTemplate, propertyValues);

        public static void LogVerbose<TSource>(                   string messageTemplate, params object[] propertyValues) => LogEntry((typeof(TSource)).ToString(), LogEventLevel.Verbose, LogTopic.General, null, messageTemplate, propertyValues);

        public static void LogVerbose<TSource>(                   Exception exception   , string messageTemplate, params object[] propertyValues) => LogEntry((typeof(TSource)).ToString(), LogEventLevel.Verbose, LogTopic.General, exception, messageTemplate, propertyValues);

        // LogEventLevel.Debug
        public static void LogDebug(                              string messageTemplate, params object[] propertyValues) => LogEntry("", LogEventLevel.Debug, LogTopic.General, null, messageTemplate, propertyValues);

        public static void LogDebug(                              Exception exception   , string messageTemplate, params object[] propertyValues) => LogEntry("", LogEventLevel.Debug, LogTopic.General, exception, messageTemplate, propertyValues);

        public static void LogDebug<TSource>(                     string messageTemplate, params object[] propertyValues) => LogEntry((typeof(TSource)).ToString(), LogEventLevel.Debug, LogTopic.General, null, messageTemplate, propertyValues);

        public static void LogDebug<TSource>(                     Exception exception   , string messageTemplate, params object[] propertyValues) => LogEntry((typeof(TSource)).ToString(), LogEventLevel.Debug, LogTopic.General, exception, messageTemplate, propertyValues);

        // LogEventLevel.Information
        public static void LogInformation(                        string messageTemplate, params object[] propertyValues) => LogEntry("", LogEventLevel.Information, LogTopic.General, null, messageTemplate, propertyValues);

        public static void LogInformation(                        Exception exception   , string messageTemplate, params object[] propertyValues) => LogEntry("", LogEventLevel.Information, LogTopic.General, exception, messageTemplate, propertyValues);

        public static void LogInformation<TSource>(               string messageTemplate, params object[] propertyValues) => LogEntry((typeof(TSource)).ToString(), LogEventLevel.Information, LogTopic.General, null, messageTemplate, propertyValues);

        public static void LogInformation<TSource>(               Exception exception   , string messageTemplate, params object[] propertyValues) => LogEntry((typeof(TSource)).ToString(), LogEventLevel.Information, LogTopic.General, exception, messageTemplate, propertyValues);

        // LogEventLevel.Warning
        public static void LogWarning(                            string messageTemplate, params object[] propertyValues) => LogEntry("", LogEventLevel.Warning, LogTopic.General, null, messageTemplate, propertyValues);

        public static void LogWarning(                            Exception exception   , string messageTemplate, params object[] propertyValues) => LogEntry("", LogEventLevel.Warning, LogTopic.General, exception, messageTemplate, propertyValues);

        public static void LogWarning<TSource>(                   string messageTemplate, params object[] propertyValues) => LogEntry((typeof(TSource)).ToString(), LogEventLevel.Warning, LogTopic.General, null, messageTemplate, propertyValues);

        public static void LogWarning<TSource>(                   Exception exception   , string messageTemplate, params object[] propertyValues) => LogEntry((typeof(TSource)).ToString(), LogEventLevel.Warning, LogTopic.General, exception, messageTemplate, propertyValues);

        // LogEventLevel.Error
        public static void LogError(                              string messageTemplate, params object[] propertyValues) => LogEntry("", LogEventLevel.Error, LogTopic.General, null, messageTemplate, propertyValues);

        public static void LogError(                              Exception exception   , string messageTemplate, params object[] propertyValues) => LogEntry("", LogEventLevel.Error, LogTopic.General, exception, messageTemplate, propertyValues);

        public static void LogError<TSource>(                     string messageTemplate, params object[] propertyValues) => LogEntry((typeof(TSource)).ToString(), LogEventLevel.Error, LogTopic.General, null, messageTemplate, propertyValues);

        public static void LogError<TSource>(                     Exception exception   , string messageTemplate, params object[] propertyValues) => LogEntry((typeof(TSource)).ToString(), LogEventLevel.Error, LogTopic.General, exception, messageTemplate, propertyValues);

        // LogEventLevel.Fatal
        public static void LogFatal(                              string messageTemplate, params object[] propertyValues) => LogEntry("", LogEventLevel.Fatal, LogTopic.General, null, messageTemplate, propertyValues);

        public static void LogFatal(                              Exception exception   , string messageTemplate, params object[] propertyValues) => LogEntry("", LogEventLevel.Fatal, LogTopic.General, exception, messageTemplate, propertyValues);

        public static void LogFatal<TSource>(                     string messageTemplate, params object[] propertyValues) => LogEntry((typeof(TSource)).ToString(), LogEventLevel.Fatal, LogTopic.General, null, messageTemplate, propertyValues);

        public static void LogFatal<TSource>(                     Exception exception   , string messageTemplate, params object[] propertyValues) => LogEntry((typeof(TSource)).ToString(), LogEventLevel.Fatal, LogTopic.General, exception, messageTemplate, propertyValues);
        #endregion

        /// <summary>
        /// True when every bit of topic is in TopicFilter, which means the event is suppressed.
        /// With filter Optimization (1), an Optimization event is dropped. Optimization | Interface
        /// (9) is logged because bit 8 is not in the filter. General (0) is never dropped because
        /// of the second test.
        /// </summary>
        public static bool IsTopicInFilter(LogTopic topic) => TopicFilter.HasFlag(topic) && topic != LogTopic.General ;

        /// <summary>
        /// Loads the three settings from the Logging section of the current profile, using the
        /// present values as defaults for any missing option. When the section is absent, the
        /// present values are written out instead.
        /// </summary>
        public static void ReadFromIni()
        {
            IPelratroSettings settings = PelratroSettings.Profile;

            if (settings.HasSection(IniSectionName))
            {
                Enabled = settings.ReadOption<bool>(IniSectionName, IniOptionEnabled, Enabled);
                // The stored integer is cast straight to the enum, e.g. 2 becomes Information and
                // 3 becomes Warning.
                MinimumLogLevel = (LogEventLevel)settings.ReadOption<int>(IniSectionName, IniOptionLevel, (int)MinimumLogLevel);
                // The same cast applies to the topic bits, so 9 becomes Optimization | Interface.
                TopicFilter = (LogTopic)settings.ReadOption<int>(IniSectionName, IniOptionTopic, (int)TopicFilter);
            }
            else
            {
                // Re-applies the current values and writes them to the profile, creating the
                // section.
                SetConfiguration(Enabled, MinimumLogLevel, TopicFilter);
            }
        }

        /// <summary>
        /// Applies the values at once through the properties, then stores them in the section
        /// ReadFromIni reads.
        /// </summary>
        public static void SetConfiguration(bool loggingEnabled, LogEventLevel minimumLogLevel, LogTopic topicFilter)
        {
            IPelratroSettings settings = PelratroSettings.Profile;

            Enabled = loggingEnabled; // set property
            MinimumLogLevel = minimumLogLevel; // set property
            TopicFilter = topicFilter; // set property

            settings.WriteOption(IniSectionName, IniOptionEnabled, loggingEnabled);
            settings.WriteOption(IniSectionName, IniOptionLevel, (int)minimumLogLevel);
            // Stores the raw topicFilter value, which equals what the property holds because the
            // setter leaves it unchanged.
            settings.WriteOption(IniSectionName, IniOptionTopic, (int)topicFilter);
        }

        /// <summary>
        /// Flushes events still queued in the asynchronous sink and closes the file; call it at
        /// shutdown so those events are not lost. Serilog's Log.CloseAndFlush then resets
        /// Log.Logger, so later calls through this class no longer reach the file.
        /// </summary>
        public static void CloseAndFlush()
        {
            Log.CloseAndFlush();
        }
    }
}
