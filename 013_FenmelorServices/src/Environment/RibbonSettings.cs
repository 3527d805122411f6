/*
 * Ribbon state that SettingsService reads from and writes to the user settings: the active
 * category, quick-access button lists per mode, hidden default command numbers and per-button
 * options keyed by button name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Fenmelor.FrameworkExtensions.Configuration;

namespace Fenmelor.Services.Environment
{
    sealed public class RibbonSettings
    {
        /// <summary>
        /// These defaults stand whenever the store lacks an option, and they keep Equals from
        /// meeting null members on a new instance.
        /// </summary>
        public string ActiveCategory { get; set; } = "";

        public List<string> QATPlanningModeButtons { get; set; } = new List<string>();

        public List<string> QATCoverModeButtons { get; set; } = new List<string>();

        public List<int> QATHiddenDefaultCommands { get; set; } = new List<int>();

        public Dictionary<string, RibbonButtonSettings> ButtonSettings { get; set; } = new Dictionary<string, RibbonButtonSettings>();

        public override bool Equals(object obj)
        {

            var other = obj as RibbonSettings;
            if (other == null)
            {
                return false;
            }
            // Lists and button pairs must match in the same order; each pair compares its value
            // through RibbonButtonSettings.Equals.
            if (other.ActiveCategory.Equals(ActiveCategory) && other.QATCoverModeButtons.SequenceEqual(QATCoverModeButtons) && other.QATPlanningModeButtons.SequenceEqual(QATPlanningModeButtons)
                && other.QATHiddenDefaultCommands.SequenceEqual(QATHiddenDefaultCommands) && other.ButtonSettings.SequenceEqual(ButtonSettings))
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
