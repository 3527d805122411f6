/*
 * Stores named window arrangements in one settings store under WindowArrangements.{name}: each has
 * an ArrangementProperties subsection listing window names in Windows, and one subsection per
 * window holding Type, position, size and a Parameters subsection. Settings must be assigned on
 * the singleton before any call. Saving builds the arrangement in an in-memory store with paths
 * relative to WindowArrangements and merges it through UpdateSection; loading reads the same
 * relative paths back from the arrangement section.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Fenmelor.FrameworkExtensions.Configuration;

namespace Fenmelor.Services.Environment
{
    sealed public class WindowService : IWindowService
    {
        private static WindowService _instance = null;
        private IUntisSettings _settings;

        private static readonly string _windowArrangementSection = "WindowArrangements";

        /// <summary>
        /// Die info über die Einstellungsdaten
        /// </summary>
        public IUntisSettings Settings
        {
            set
            {
                _settings = value;
            }
        }

        /// <summary>
        /// Created on first access and shared by every later call.
        /// </summary>
        public static WindowService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new WindowService();
                }
                return _instance;
            }
        }

        /// <summary>
        /// liefert die Einstelluingen zum Ausrichten/Positionieren der Fenster zurück
        /// </summary>
        public WindowArrangementInfo GetWindowArrangement(string name)
        {
            var settingArrangement = _settings.ReadSection($"{_windowArrangementSection}.{name}");

            // An unknown name gives null.
            if (settingArrangement == null)
            {
                return null;
            }

            WindowArrangementInfo windowArrangementInfo = new WindowArrangementInfo
            {
                Name = name
            };

            try
            {
                // Window subsections are read only for names in the Windows list; for window Main,
                // Type, Height, Width, Top and Left come from subsection Main.
                foreach (WindowInfo windowInfo in settingArrangement.ReadArrayOption<string>("ArrangementProperties", "Windows")
                  .Select(n => new WindowInfo
                  {
                      Name = n
                  }))
                {
                    windowInfo.Type = settingArrangement.ReadOption<string>(windowInfo.Name, "Type");
                    windowInfo.Height = settingArrangement.ReadOption<int>(windowInfo.Name, "Height");
                    windowInfo.Width = settingArrangement.ReadOption<int>(windowInfo.Name, "Width");
                    windowInfo.Top = settingArrangement.ReadOption<int>(windowInfo.Name, "Top");
                    windowInfo.Left = settingArrangement.ReadOption<int>(windowInfo.Name, "Left");
                    // Parameters are optional: without a Main.Parameters subsection the dictionary
                    // stays empty, otherwise every option becomes a string entry keyed by its
                    // option name.
                    var parameterSection = settingArrangement.ReadSection(windowInfo.Name + ".Parameters");
                    if (parameterSection != null)
                    {
                        foreach (var option in parameterSection)
                        {
                            windowInfo.Parameters[option.Option] = parameterSection.ReadOption<string>(option.Section, option.Option);
                        }
                    }
                    // HashSet.Add skips a window equal to one already added, that is, one with the
                    // same name, position, size and parameters.
                    windowArrangementInfo.WindowInfos.Add(windowInfo);
                }
            }
            catch (KeyNotFoundException)
            {
                // A KeyNotFoundException while reading any window discards the whole arrangement,
                // giving null rather than a partial one.
                return null;
            }
            return windowArrangementInfo;
        }

        /// <summary>
        /// Liefert die Namen aller konfigurierten Fensteranordnungen.
        /// </summary>
        /// <returns>Die Namen aller Fensteranordnungen.</returns>
        public IEnumerable<string> GetAllWindowArrangements()
        {
            // Names of the child subsections of WindowArrangements, each one usable with
            // GetWindowArrangement and RemoveWindowArrangement.
            return _settings.GetSubSections(_windowArrangementSection, SectionPathKind.Child);
        }

        /// <summary>
        /// Speichert eine Anordnung von Fenstern
        /// </summary>
        public void SaveWindowArrangement(WindowArrangementInfo arrangementInfo)
        {
            // Paths here leave out the WindowArrangements prefix; UpdateSection at the end places
            // them under it, matching what GetWindowArrangement reads.
            IUntisSettings newArrangement = UntisSettings.CreateMemorySettings(SettingsScope.User);
            string arrangementSection = arrangementInfo.Name;

            foreach (var windowInfo in arrangementInfo.WindowInfos)
            {
                // Window names double as subsection names: arrangement Daily with window Main
                // writes to Daily.Main and Daily.Main.Parameters.
                string windowSection = $"{arrangementSection}.{windowInfo.Name}";
                newArrangement.WriteOption(windowSection, "Type", windowInfo.Type);
                newArrangement.WriteOption(windowSection, "Left", windowInfo.Left);
                newArrangement.WriteOption(windowSection, "Top", windowInfo.Top);
                newArrangement.WriteOption(windowSection, "Width", windowInfo.Width);
                newArrangement.WriteOption(windowSection, "Height", windowInfo.Height);
                var parameterSection = windowSection + ".Parameters";

                foreach (var parameter in windowInfo.Parameters)
                {
                    newArrangement.WriteOption(parameterSection, parameter.Key, parameter.Value);
                }
            }

            string arrangementPropertieSection = arrangementSection + ".ArrangementProperties";
            // The Windows list is written in the set's enumeration order, and only from it does
            // GetWindowArrangement learn which window subsections to load.
            newArrangement.WriteArrayOption<string>(arrangementPropertieSection, "Windows", arrangementInfo.WindowInfos.Select(w => w.Name));
            _settings.UpdateSection(newArrangement, "", _windowArrangementSection);
        }

        /// <summary>
        /// Löscht die Einstellungen einer Fensteranordnung
        /// </summary>
        public void RemoveWindowArrangement(string name)
        {
            string arrangementSection = $"{_windowArrangementSection}.{name}";
            // Takes the same WindowArrangements.{name} path that GetWindowArrangement reads.
            _settings.RemoveSection(arrangementSection);
        }

    }
}
