/*
 * Exposes debug switches as static bool properties, each reading and writing one entry of a shared
 * Flags store opened for the settings profile under the name DebugFlags. Attributes on each
 * property carry its description and group numbers. The MasterData and logfile entries are also
 * marked as needing a data source reload. Every accessor passes nameof of its own property as the
 * key, so the property name and the key always match.
 */
using Fenmelor.FrameworkExtensions.Extensions;
using Fenmelor.FrameworkExtensions.Configuration;

namespace Fenmelor.Flags
{
    public static class DebugFlags
    {
        [FlagDescription(72801, 72800)] // GUI Description, Group
        public static bool WebUntisExportDryRun
        {
            // Renaming this property also changes the key passed to GetFlag and SetFlag, so a
            // value kept under the old name is no longer read here.
            get => _flags.GetFlag(nameof(WebUntisExportDryRun));
            set => _flags.SetFlag(nameof(WebUntisExportDryRun), value);
        }

        [FlagDescription(72802, 72800)] // GUI Description, Group
        public static bool WebUntisExportCopyToClipboard
        {
            get => _flags.GetFlag(nameof(WebUntisExportCopyToClipboard));
            set => _flags.SetFlag(nameof(WebUntisExportCopyToClipboard), value);
        }

        [FlagDescription(72803, 72800)] // GUI Description, Group
        public static bool WebUntisExportMultiConfiguration
        {
            get => _flags.GetFlag(nameof(WebUntisExportMultiConfiguration));
            set => _flags.SetFlag(nameof(WebUntisExportMultiConfiguration), value);
        }

        [FlagDescription(72812, 72820)] // GUI Description, Group
        public static bool TTLessonShowFieldIdentifier
        {
            get => _flags.GetFlag(nameof(TTLessonShowFieldIdentifier));
            set => _flags.SetFlag(nameof(TTLessonShowFieldIdentifier), value);
        }

        [FlagDescription(75652, 72820)] // GUI Description, Group
        public static bool TTLessonShowFieldLessonId
        {
            get => _flags.GetFlag(nameof(TTLessonShowFieldLessonId));
            set => _flags.SetFlag(nameof(TTLessonShowFieldLessonId), value);
        }

        /// <summary>
        /// This flag and the next three carry the DataSourceReloadRequired marker. The two TTLesson
        /// flags above share group 72820 without it.
        /// </summary>
        [FlagDescription(72813, 72815)] // GUI Description, Group + DataSourceReload
        [DataSourceReloadRequired]
        public static bool MasterDataShowFieldForeignKey
        {
            get => _flags.GetFlag(nameof(MasterDataShowFieldForeignKey));
            set => _flags.SetFlag(nameof(MasterDataShowFieldForeignKey), value);
        }

        [FlagDescription(72814, 72815)] // GUI Description, Group + DataSourceReload
        [DataSourceReloadRequired]
        public static bool MasterDataShowFieldOldName
        {
            get => _flags.GetFlag(nameof(MasterDataShowFieldOldName));
            set => _flags.SetFlag(nameof(MasterDataShowFieldOldName), value);
        }

        [FlagDescription(75701, 72815)] // GUI Description, Group + DataSourceReload
        [DataSourceReloadRequired]
        public static bool MasterDataShowFieldRecordId
        {
            get => _flags.GetFlag(nameof(MasterDataShowFieldRecordId));
            set => _flags.SetFlag(nameof(MasterDataShowFieldRecordId), value);
        }

        [FlagDescription(72829, 72830)] // GUI Description, Group + DataSourceReload
        [DataSourceReloadRequired]
        public static bool LogfileDeleteSubstitution
        {
            get => _flags.GetFlag(nameof(LogfileDeleteSubstitution));
            set => _flags.SetFlag(nameof(LogfileDeleteSubstitution), value);
        }

        /// <summary>
        /// Static readonly initializers run before any static property body executes, so declaring
        /// the field after the properties is fine. The second argument differs from the name
        /// FeatureFlags uses with the same profile.
        /// </summary>
        private static readonly FrameworkExtensions.Configuration.Flags _flags = new(UntisSettings.Profile, nameof(DebugFlags));
    }
}
