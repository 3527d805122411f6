/*
 * Per-button ribbon options, equal by their one flag, which SettingsService stores as
 * SingleWindow.
 */
using System;

using Fenmelor.FrameworkExtensions.Configuration;

namespace Fenmelor.Services.Environment
{
    sealed public class RibbonButtonSettings
    {
        public bool Single { get; set; }

        public override bool Equals(object obj)
        {

            var other = obj as RibbonButtonSettings;
            // For null or another type, other?.Single is null, which never equals a bool, so false
            // is returned.
            if (other?.Single == Single)
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return Single.GetHashCode();
        }
    }
}
