using Fenmelor.FrameworkExtensions.Configuration;
using System;

namespace Fenmelor
{
    /// <summary>
    ///     Provides settings flags, that can be changed inside the application's code
    ///     (mostly used for settings installed in the field and preserved during an installation/update process,
    ///     as well as settings used for testing purposes.)
    /// </summary>
    public static class FeatureFlags
    {
        public static bool ExportLessonTeachersWithFactors
        {
            get { return _flags.GetFlag("ExportLessonTeachersWithFactors"); }
            set { _flags.SetFlag("ExportLessonTeachersWithFactors", value); }
        }


        public static bool LuxembourgTeacherAccountingSign
        {
            get { return _flags.GetFlag("LuxembourgTeacherAccountingSign"); }
            set { _flags.SetFlag("LuxembourgTeacherAccountingSign", value); }
        }

        public static bool WebUntisFMD
        {
            get { return _flags.GetFlag("WebUntisFMD"); }
            set { _flags.SetFlag("WebUntisFMD", value); }
        }


        /// <summary>
        /// Flags are stored in the "FeatureFlags" section of the user profile. Each key string
        /// matches its property name; if a property is renamed, keep the string, or values saved
        /// under the old key are no longer read.
        /// </summary>
        private static readonly Flags _flags = new Flags(UntisSettings.Profile, "FeatureFlags", "FlagsEnabled");
    }
}
