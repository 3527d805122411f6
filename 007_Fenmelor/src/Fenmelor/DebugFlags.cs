using System;
using Fenmelor.FrameworkExtensions.Configuration;

namespace Fenmelor
{
    /// <summary>
    ///     Provides debug flags for test or debug purposes.
    /// </summary>
    public static class DebugFlags
    {
        /// <summary>
        ///     There is no real export conducted.
        /// </summary>
        /// <value>
        ///     <c>true</c> if [web untis export dry run]; otherwise, <c>false</c>.
        /// </value>
        public static bool WebUntisExportDryRun
        {
            get { return _flags.GetFlag("WebUntisExportDryRun"); }
            set { _flags.SetFlag("WebUntisExportDryRun", value); }
        }

        /// <summary>
        /// Flags live in the "DebugFlags" section of the user profile. Every property here reads
        /// and writes through this one instance, keyed by its own name.
        /// </summary>
        private static readonly Flags _flags = new Flags(UntisSettings.Profile, "DebugFlags", "FlagsEnabled");
    }
}
