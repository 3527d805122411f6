namespace Fenmelor.MFC.UntisSettings
{
	using Fenmelor.FrameworkExtensions.Configuration;
	using System.Windows;
	using Fenmelor.Util;
	using System.Runtime.InteropServices;
	using System.Text.RegularExpressions;

	internal partial class UntisSettingsAdapter : UntisSettingsStringStore
	{
		/// <summary>
		/// Captures each dot-separated segment of a section name, so "A.B.C" gives "A", "B" and
		/// "C".
		/// </summary>
		static string m_sectionPattern = @"([\d\s\w-_\?#]+)\.?";

		unsafe Options* m_pOptions;

		int m_ownerId;


		public override void CreateSection(string name)
		{
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool HasOption(string section, string option)
		{
			return GetCOption(section, option) == null ? false : true;
		}

		string GetSectionSegment(string section, int seg)
		{
			MatchCollection matches = Regex.Matches(section, m_sectionPattern );

			// Returns "" when the section has fewer than seg + 1 segments.
			return matches.Count > seg ? matches[seg].Groups[1].Value : "";
		}

		unsafe int IsMine(COption* pOption)
		{
			return pOption->nOwnerId == m_ownerId ? 1 : 0;
		}
	}
}
