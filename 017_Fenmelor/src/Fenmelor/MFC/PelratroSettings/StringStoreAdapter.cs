/*
 * Exposes a native options store for one owner id through the string-store interface. Nearly every
 * call builds a fresh UntisSettingsAdapter over the same options pointer and owner id and
 * delegates to it. This class keeps no state beyond those two values. The pointer is only stored,
 * so it has to stay valid for as long as the adapter is used.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Fenmelor.MFC.PelratroSettings
{
    unsafe partial class StringStoreAdapter : Fenmelor.FrameworkExtensions.Configuration.IStringStore
    {
		private unsafe Options* m_pOptions;
		private Int32 m_ownerId;

		private static string m_sectionPattern = @"([\d\s\w-_\?#]+)\.?";

		/// <summary>
		/// The pointer is kept as is; nothing here copies or frees the options.
		/// </summary>
		public StringStoreAdapter(Options* pOptions, Int32 ownerId)
        {
			m_pOptions = pOptions;
			m_ownerId = ownerId;
        }

        public virtual void CreateSection(string name)
        {
            // nothing to do: section headers don't exist in MFC
        }

        /// <summary>
        /// True exactly when the delegated lookup returns a non-null native option record; the
        /// option's value is not read.
        /// </summary>
        public virtual bool HasOption(string section, string option)
        {
            if (GetCOption(section,option) != null)
                return true;
            return false;
        }

		private string GetSectionSegment(String section, Int32 seg)
		{
			MatchCollection matches = Regex.Matches(section, m_sectionPattern);
			if (matches.Count > seg)
			{
				return matches[seg].Groups[1].Value;
			}

			return "";
		}

		private int IsMine(COption* pOption)
		{
			return ((pOption->m_Apply == m_ownerId) ? 1 : 0);
		}

		/// <summary>
		/// The options are the ones the program's settings use (the same native store), so the
		/// owner's options are read and written as UntisSettingsAdapter does.
		/// </summary>
		private Fenmelor.MFC.UntisSettings.UntisSettingsAdapter Options => new Fenmelor.MFC.UntisSettings.UntisSettingsAdapter(m_pOptions, m_ownerId);

		/// <summary>
		/// Each Options access constructs a new adapter, so no cache or open state carries over
		/// between these calls; all of them work on the same native store.
		/// </summary>
		public virtual bool HasSection(string name) => Options.HasSection(name);

		public virtual bool RemoveSection(string name) => Options.RemoveSection(name);

		public virtual IEnumerable<string> GetSections(string parentSection, bool wholePath) => Options.GetSections(parentSection, wholePath);

		public virtual IEnumerable<string> GetOptions(string section) => Options.GetOptions(section);

		public virtual string ReadString(string section, string option) => Options.ReadString(section, option);

		public virtual void WriteString(string section, string option, string value) => Options.WriteString(section, option, value);

		/// <summary>
		/// Returns a raw pointer into the native store; HasOption only compares it with null.
		/// </summary>
		private COption* GetCOption(string section, string option) => Options.GetCOption(section, option);
    }
}
