using System;
using System.Text.RegularExpressions;

namespace Fenmelor.MFC.PelratroSettings
{
    unsafe partial class StringStoreAdapter : Fenmelor.FrameworkExtensions.Configuration.IStringStore
    {
		private unsafe wt* m_pOptions;
		private Int32 m_ownerId;

		/// <summary>
		/// Each match is a run of digits, whitespace, word characters, '-', '_', '?' or '#',
		/// optionally followed by a dot, so "a.b.c" yields segments "a", "b", "c".
		/// </summary>
		private static string m_sectionPattern = @"([\d\s\w-_\?#]+)\.?";

		public StringStoreAdapter(wt* pOptions, Int32 ownerId)
        {
			m_pOptions = pOptions;
			m_ownerId = ownerId;
        }

        public virtual void CreateSection(string name)
        {
            // nothing to do: section headers don't exist in MFC
        }

        public virtual bool HasOption(string section, string option)
        {
            // An option counts as present whenever a non-null option pointer is found for the
            // pair.
            if (GetCOption(section,option) != null)
                return true;
            return false;
        }

		private string GetSectionSegment(String section, Int32 seg)
		{
			MatchCollection matches = Regex.Matches(section, m_sectionPattern);
			// A segment index past the last match yields an empty string instead of throwing.
			if (matches.Count > seg)
			{
				return matches[seg].Groups[1].Value;
			}

			return "";
		}

		/// <summary>
		/// Returns 1 when the option's m_Apply equals the owner id given to the constructor,
		/// otherwise 0.
		/// </summary>
		private int IsMine(COption* pOption)
		{
			return ((pOption->m_Apply == m_ownerId) ? 1 : 0);
		}
    }
}
