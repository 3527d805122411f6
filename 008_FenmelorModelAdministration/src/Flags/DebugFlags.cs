/*
 * Exposes a fixed set of boolean debug switches as static properties, all read and written through
 * one shared Flags instance built from the settings profile with the section name "DebugFlags".
 * Each getter and setter passes its own key string to GetFlag or SetFlag, so the property names
 * are only a typed front for those keys. The attributes on each property carry two description
 * identifiers. The master-data switches also carry DataSourceReloadRequired, marking that changing
 * them needs the main data source reloaded.
 */
using Fenmelor.FrameworkExtensions;
using Fenmelor.FrameworkExtensions.Configuration;
using Fenmelor.Model.Administration.Flags;

namespace Fenmelor.Model.Administration.Flags
{
	public static class DebugFlags
	{
		/// <summary>
		/// Shared by every property and built once when the class is first used, so the profile
		/// must be available by then.
		/// </summary>
		private static readonly Fenmelor.FrameworkExtensions.Configuration.Flags _flags = new Fenmelor.FrameworkExtensions.Configuration.Flags( UntisSettings.Profile, "DebugFlags" );

		[FlagDescription("ID_72801_1", "ID_72800_1")]
		public static bool WebUntisExportDryRun {
			// The string is the key passed to GetFlag and SetFlag and has to match in both
			// accessors; renaming the property alone keeps the old key, while editing only one
			// string splits reading and writing across two keys.
			get{ return _flags.GetFlag("WebUntisExportDryRun");}
			set { _flags.SetFlag("WebUntisExportDryRun", value); }
		}

		[FlagDescription("ID_72802", "ID_72800_1")]
		public static bool WebUntisExportCopyToClipboard {
			get{ return _flags.GetFlag("WebUntisExportCopyToClipboard");}
			set { _flags.SetFlag("WebUntisExportCopyToClipboard", value); }
		}

		[FlagDescription("ID_72803", "ID_72800_1")]
		public static bool WebUntisExportMultiConfiguration {
			get{ return _flags.GetFlag("WebUntisExportMultiConfiguration");}
			set { _flags.SetFlag("WebUntisExportMultiConfiguration", value); }
		}

		[FlagDescription("ID_72812_1", "ID_72820_1")]
		public static bool TTLessonShowFieldIdentifier {
			get{ return _flags.GetFlag("TTLessonShowFieldIdentifier");}
			set { _flags.SetFlag("TTLessonShowFieldIdentifier", value); }
		}

		[FlagDescription("ID_75652_1", "ID_72820_1")]
		public static bool TTLessonShowFieldLessonId {
			get{ return _flags.GetFlag("TTLessonShowFieldLessonId");}
			set { _flags.SetFlag("TTLessonShowFieldLessonId", value); }
		}

		/// <summary>
		/// DataSourceReloadRequired appears only on the three master-data field switches here.
		/// </summary>
		[FlagDescription("ID_72813_1", "ID_72815_1"), DataSourceReloadRequired]
		public static bool MasterDataShowFieldForeignKey
		{
			get { return _flags.GetFlag("MasterDataShowFieldForeignKey"); }
			set { _flags.SetFlag("MasterDataShowFieldForeignKey", value); }
		}

		[FlagDescription("ID_72814_1", "ID_72815_1"), DataSourceReloadRequired]
		public static bool MasterDataShowFieldOldName
		{
			get { return _flags.GetFlag("MasterDataShowFieldOldName"); }
			set { _flags.SetFlag("MasterDataShowFieldOldName", value); }
		}

		[FlagDescription("ID_75701_1", "ID_72815_1"), DataSourceReloadRequired]
		public static bool MasterDataShowFieldRecordId
		{
			get { return _flags.GetFlag("MasterDataShowFieldRecordId"); }
			set { _flags.SetFlag("MasterDataShowFieldRecordId", value); }
		}

		[FlagDescription("DEBUG_FLAG_FORCE_AUTO_UPDATE", "ID_75940_1")]
		public static bool ForceAutoUpdateToOlderVersion
		{
			get { return _flags.GetFlag("ForceAutoUpdateToOlderVersion"); }
			set { _flags.SetFlag("ForceAutoUpdateToOlderVersion", value); }
		}
	}
}
