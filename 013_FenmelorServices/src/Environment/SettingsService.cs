/*
 * Maps settings objects to named sections and options in two stores: ribbon and sort settings go
 * to the user store, lesson-sync and Spielwiesen settings to the global store, with one
 * lesson-sync flag kept in the static UntisSettings.Profile instead. Both stores are assigned
 * through write-only properties on the singleton before use. Each Get method builds a new object
 * and overwrites its defaults only with options the store actually has. Each Save method writes
 * the properties back under the same section and option names the matching Get method reads.
 */
using System;
using System.Linq;
using System.ComponentModel;

using Fenmelor.FrameworkExtensions.Configuration;
using Fenmelor.Services.Administration;

namespace Fenmelor.Services.Environment
{
    sealed public class SettingsService : ISettingsService
    {
        private static SettingsService _instance = null;

        private static readonly string _ribbonSection = "Ribbon";
        /// <summary>
        /// Section paths are dotted: the QAT lists live in Ribbon.QAT and each button has its own
        /// section Ribbon.Button.{name}.
        /// </summary>
        private static readonly string _ribbonQATSection = $"{_ribbonSection}.QAT";
        private static readonly string _ribbonButtonsSection = $"{_ribbonSection}.Button";
        private static readonly string _lessonSyncSection = "DataSync.Lesson";
        private static readonly string _sortSettingsSection = "SortSettings";
        private static readonly string _spielwiesenSettingsSection = "SpielwiesenSettings";

        /// <summary>
        /// Both stores stay null until assigned; the ribbon, sort and Spielwiesen getters then
        /// return null, while every other method needs its store set.
        /// </summary>
        private IUntisSettings _userSettings;
        private IUntisSettings _globalSettings;

        public IUntisSettings UserSettings
        {
            set
            {
                _userSettings = value;
            }
        }

        public IUntisSettings GlobalSettings
        {
            set
            {
                _globalSettings = value;
            }
        }

        /// <summary>
        /// Created lazily on first access and reused for every later call.
        /// </summary>
        public static SettingsService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SettingsService();
                }
                return _instance;
            }
        }

        public RibbonSettings GetRibbonSettings()
        {
            // No user store or no Ribbon section gives null rather than a default object, so
            // callers can tell stored settings from none.
            if (_userSettings == null || !_userSettings.HasSection(_ribbonSection))
            {
                return null;
            }
            else
            {
                RibbonSettings settings = new RibbonSettings();

                // Each option is read only when present; a missing one keeps the RibbonSettings
                // default, such as an empty string or an empty list.
                if (_userSettings.HasOption(_ribbonSection, "ActiveCategory"))
                {
                    settings.ActiveCategory = _userSettings.ReadOption<string>(_ribbonSection, "ActiveCategory");
                }
                if (_userSettings.HasOption(_ribbonQATSection, "CoverModeButtons"))
                {
                    settings.QATCoverModeButtons = _userSettings.ReadArrayOption<string>(_ribbonQATSection, "CoverModeButtons").ToList();
                }
                if (_userSettings.HasOption(_ribbonQATSection, "PlanningModeButtons"))
                {
                    settings.QATPlanningModeButtons = _userSettings.ReadArrayOption<string>(_ribbonQATSection, "PlanningModeButtons").ToList();
                }
                if (_userSettings.HasOption(_ribbonQATSection, "HiddenDefaultCommands"))
                {
                    settings.QATHiddenDefaultCommands = _userSettings.ReadArrayOption<int>(_ribbonQATSection, "HiddenDefaultCommands").ToList();
                }
                // Every subsection of Ribbon.Button becomes one dictionary entry keyed by its
                // name; for example subsection Print reads SingleWindow from Ribbon.Button.Print.
                foreach (var section in _userSettings.GetSubSections(_ribbonButtonsSection))
                {
                    var sectionPath = $"{_ribbonButtonsSection}.{section}";
                    var buttonSettings = new RibbonButtonSettings
                    {
                        Single = _userSettings.ReadOption<bool>(sectionPath, "SingleWindow")
                    };
                    // Dictionary.Add throws on a repeated key, so this relies on distinct
                    // subsection names.
                    settings.ButtonSettings.Add(section, buttonSettings);
                }

                return settings;
            }
        }

        public void SaveRibbonSettings(RibbonSettings settings)
        {


            // Needs the user store set. Every option is written, empty lists included; no section
            // is removed here, so a button section written earlier stays in the store and
            // GetRibbonSettings still returns it.
            _userSettings.WriteOption(_ribbonSection, "ActiveCategory", settings.ActiveCategory);
            _userSettings.WriteArrayOption<string>(_ribbonQATSection, "CoverModeButtons", settings.QATCoverModeButtons);
            _userSettings.WriteArrayOption<string>(_ribbonQATSection, "PlanningModeButtons", settings.QATPlanningModeButtons);
            _userSettings.WriteArrayOption<int>(_ribbonQATSection, "HiddenDefaultCommands", settings.QATHiddenDefaultCommands);

            // Each button goes to its own subsection, the same path GetRibbonSettings enumerates.
            foreach (var b in settings.ButtonSettings)
            {
                var sectionPath = $"{_ribbonButtonsSection}.{b.Key}";
                _userSettings.WriteOption(sectionPath, "SingleWindow", b.Value.Single);
            }
        }

        public LessonSyncSettings GetLessonSyncSettings()
        {
            // Starts from the LessonSyncSettings defaults and overrides each flag only when its
            // option exists; the global store must be set.
            var settings = new LessonSyncSettings();
            if (_globalSettings.HasOption(_lessonSyncSection, "IdentifierForeignOwner"))
            {
                settings.IdentifierForeignOwner = _globalSettings.ReadOption<bool>(_lessonSyncSection, "IdentifierForeignOwner");
            }
            // ResolveLocalSuperClasses comes from option JoinClassGroups in section WebTermin of
            // the static UntisSettings.Profile, not from either assigned store.
            if (UntisSettings.Profile.HasOption("WebTermin", "JoinClassGroups"))
            {
                settings.ResolveLocalSuperClasses = UntisSettings.Profile.ReadOption<bool>("WebTermin", "JoinClassGroups");
            }
            
            return settings;
        }

        public void SaveLessonSyncSettings(LessonSyncSettings settings)
        {
            // Writes to the same two places GetLessonSyncSettings reads, under the same names, so
            // both flags are found there again.
            _globalSettings.WriteOption(_lessonSyncSection, "IdentifierForeignOwner",
                settings.IdentifierForeignOwner);
            UntisSettings.Profile.WriteOption("WebTermin", "JoinClassGroups",
                settings.ResolveLocalSuperClasses);
        }

        /// <summary>
        /// Liefert die Einstellungen für eine normale Tabelle bzw. das FileWindow
        /// </summary>
        /// <param name="identifier">Bezeichner für die Tabelle bzw. das FileWindow</param>
        public SortSettings GetSortSettings(string identifier)
        {
            // For identifier Lessons the section is SortSettings.Lessons.
            string sSection = $"{_sortSettingsSection}.{identifier}";

            // Sortführung bei Aufbau der Tabelle wiederherstellen
            if (_userSettings != null && _userSettings.HasSection($"{_sortSettingsSection}.{identifier}"))
            {
                // Criteria are numbered from 1 with no gaps; reading stops at the first number
                // whose sort_criteria_n cannot be read, so with keys 1, 2 and 4 only two criteria
                // are returned.
                int n = 1;
                int crit = 0;

                var sortSettings = new SortSettings { Identifier = identifier };
                while (_userSettings.TryReadOption<int>(sSection, $"sort_criteria_{n}", out crit))
                {
                    string dir = "";
                    _userSettings.TryReadOption<string>(sSection, $"sort_criteria_{n}_direction", out dir);
                    ListSortDirection direction;
                    // Only the exact text Ascending gives ascending order and any other text gives
                    // Descending; criterion 1 = 3 with Ascending and criterion 2 = 5 with
                    // Descending yield [3 ascending, 5 descending].
                    if (dir.Equals("Ascending"))
                    {
                        direction = ListSortDirection.Ascending;
                    }
                    else
                    {
                        direction = ListSortDirection.Descending;
                    }
                    SortCriterion sortCrit = new SortCriterion
                    {
                        Criteria = crit,
                        Direction = direction
                    };
                    // List order follows the key numbers, which SaveSortSettings keeps when it
                    // numbers them on writing.
                    sortSettings.SortCriteria.Add(sortCrit);

                    n++;
                }
                return sortSettings;
            }
            // Null, not an empty SortSettings, when there is no user store or no section for the
            // identifier; a section with no readable criterion gives an empty list instead.
            return null;
        }

        /// <summary>
        /// Speichert die Sortierungseinstellungen.
        /// </summary>
        public void SaveSortSettings(SortSettings settings)
        {
            // Numbering starts at 1 to match GetSortSettings, and keys follow list order. A user
            // store must be set. The criteria saved before are removed first, so none beyond the
            // new count is read back.
            int n = 1;
            string sSection = _sortSettingsSection + "." + settings.Identifier;
            _userSettings.RemoveSection(sSection);

            foreach (var crit in settings.SortCriteria)
            {
                _userSettings.WriteOption(sSection, $"sort_criteria_{n}", crit.Criteria);
                _userSettings.WriteOption(sSection, $"sort_criteria_{n}_direction", crit.Direction);
                n++;
            }
        }

        public SpielwiesenSettings GetSpielwiesenSettings()
        {
            // Null when there is no global store or no SpielwiesenSettings section; IsSpielwiese
            // relies on exactly that null.
            if (_globalSettings == null || !_globalSettings.HasSection(_spielwiesenSettingsSection))
            {
                return null;
            }
            else
            {
                SpielwiesenSettings settings = new SpielwiesenSettings();
                // Options are read one by one only when present, so a missing one keeps the
                // constructor default: empty strings, 0 and false, and null for ApplicationName.
                if (_globalSettings.HasOption(_spielwiesenSettingsSection, "Version"))
                {
                    settings.Version = _globalSettings.ReadOption<int>(_spielwiesenSettingsSection, "Version");
                }
                if (_globalSettings.HasOption(_spielwiesenSettingsSection, "Servername"))
                {
                    settings.Servername = _globalSettings.ReadOption<string>(_spielwiesenSettingsSection, "Servername");
                }
                if (_globalSettings.HasOption(_spielwiesenSettingsSection, "Serverport"))
                {
                    settings.Serverport = _globalSettings.ReadOption<int>(_spielwiesenSettingsSection, "Serverport");
                }
                if (_globalSettings.HasOption(_spielwiesenSettingsSection, "Mandant"))
                {
                    settings.Mandant = _globalSettings.ReadOption<string>(_spielwiesenSettingsSection, "Mandant");
                }
                if (_globalSettings.HasOption(_spielwiesenSettingsSection, "User"))
                {
                    settings.User = _globalSettings.ReadOption<string>(_spielwiesenSettingsSection, "User");
                }
                if (_globalSettings.HasOption(_spielwiesenSettingsSection, "Password"))
                {
                    settings.Password = _globalSettings.ReadOption<string>(_spielwiesenSettingsSection, "Password");
                }
                if (_globalSettings.HasOption(_spielwiesenSettingsSection, "Secret"))
                {
                    settings.Secret = _globalSettings.ReadOption<string>(_spielwiesenSettingsSection, "Secret");
                }
                if (_globalSettings.HasOption(_spielwiesenSettingsSection, "Https"))
                {
                    settings.Https = _globalSettings.ReadOption<bool>(_spielwiesenSettingsSection, "Https");
                }
                if (_globalSettings.HasOption(_spielwiesenSettingsSection, "Uuid"))
                {
                    settings.Uuid = _globalSettings.ReadOption<string>(_spielwiesenSettingsSection, "Uuid");
                }
                if (_globalSettings.HasOption(_spielwiesenSettingsSection, "ApplicationName"))
                {
                    settings.ApplicationName = _globalSettings.ReadOption<string>(_spielwiesenSettingsSection, "ApplicationName");
                }

                if (_globalSettings.HasOption(_spielwiesenSettingsSection, "ReceiveTimeout"))
                {
                    settings.ReceiveTimeout = _globalSettings.ReadOption<int>(_spielwiesenSettingsSection, "ReceiveTimeout");
                }
                return settings;
            }
        }

        public void SaveSpielwiesenSettings(SpielwiesenSettings settings)
        {

            // Needs the global store set; writes all eleven properties, including ApplicationName
            // and ReceiveTimeout, which SpielwiesenSettings.Equals does not compare.
            _globalSettings.WriteOption(_spielwiesenSettingsSection, "Version", settings.Version);
            _globalSettings.WriteOption(_spielwiesenSettingsSection, "Servername", settings.Servername);
            _globalSettings.WriteOption(_spielwiesenSettingsSection, "Serverport", settings.Serverport);
            _globalSettings.WriteOption(_spielwiesenSettingsSection, "Mandant", settings.Mandant);
            _globalSettings.WriteOption(_spielwiesenSettingsSection, "User", settings.User);
            _globalSettings.WriteOption(_spielwiesenSettingsSection, "Password", settings.Password);
            _globalSettings.WriteOption(_spielwiesenSettingsSection, "Secret", settings.Secret);
            _globalSettings.WriteOption(_spielwiesenSettingsSection, "Https", settings.Https);
            _globalSettings.WriteOption(_spielwiesenSettingsSection, "Uuid", settings.Uuid);
            _globalSettings.WriteOption(_spielwiesenSettingsSection, "ApplicationName", settings.ApplicationName);

            _globalSettings.WriteOption(_spielwiesenSettingsSection, "ReceiveTimeout", settings.ReceiveTimeout);

        }

        public bool IsSpielwiese()
        {
            // True whenever the global store has a SpielwiesenSettings section, even one with no
            // options; each call reads the whole section again.
            if (GetSpielwiesenSettings() != null)
            {
                return true;
            }
            return false;
        }
    }
}
