/*
 * Exposes a native option list as a string settings store for one owner id. Each option carries a
 * dotted section path, a name and a value, and only options whose owner id matches are seen or
 * changed. Sections are not stored on their own; they exist through the options inside them, so
 * creating one does nothing and removing one deletes its options. Every lookup is a linear scan
 * over the native list.
 */
namespace Fenmelor.MFC.UntisSettings
{
	using System.Collections.Generic;
	using Fenmelor.FrameworkExtensions.Configuration;
	using System.Windows;
	using Fenmelor.Util;
	using System.Runtime.InteropServices;
	using System.Text.RegularExpressions;

	internal partial class UntisSettingsAdapter : UntisSettingsStringStore
	{
		/// <summary>
		/// Each match is one dot-separated segment of a section path. The trailing dot is optional,
		/// so the last segment matches too.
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

			// Returns the segment at that zero-based position, or an empty string when the path is
			// shorter. For example, "Print.Layout" gives "Layout" for position 1.
			return matches.Count > seg ? matches[seg].Groups[1].Value : "";
		}

		unsafe int IsMine(COption* pOption)
		{
			return pOption->nOwnerId == m_ownerId ? 1 : 0;
		}

		public unsafe UntisSettingsAdapter(Options* pOptions, int ownerId)
		{
			m_pOptions = pOptions;
			m_ownerId = ownerId;
		}

		/// <summary>
		/// A section exists while one of the owner's options lies in it or in one of its subsections.
		/// </summary>
		public override unsafe bool HasSection(string name)
		{
			for (int i = 0; i < m_pOptions->m_nSize; i++)
			{
				if (IsMine((*m_pOptions)[i]) != 0 && IsInSection(GetSectionOf((*m_pOptions)[i]), name))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Removes the owner's options of the section and of its subsections.
		/// </summary>
		public override unsafe bool RemoveSection(string name)
		{
			bool removed = false;
			// The loop walks backwards so that removing an entry does not shift the entries still
			// to be visited.
			for (int i = m_pOptions->m_nSize - 1; i >= 0; i--)
			{
				if (IsMine((*m_pOptions)[i]) != 0 && IsInSection(GetSectionOf((*m_pOptions)[i]), name))
				{
					Fenmelor.NativeCore.NativeOptions.RemoveAt(m_pOptions, i);
					removed = true;
				}
			}
			return removed;
		}

		/// <summary>
		/// The subsections one level below the parent ("" for the top level), or null when the parent
		/// does not exist.
		/// </summary>
		public override unsafe IEnumerable<string> GetSections(string parentSection, bool wholePath)
		{
			// The top level needs no existence check and yields an empty list when the owner has
			// no options.
			if (parentSection.Length > 0 && !HasSection(parentSection))
			{
				return null;
			}
			// The parent's segment count is the position of the child segment. For parent "A",
			// options in "A.B.C" and "A.D" give "B" and "D", or "A.B" and "A.D" with wholePath.
			// Duplicates from several options in one subsection are dropped.
			int depth = parentSection.Length == 0 ? 0 : Regex.Matches(parentSection, m_sectionPattern).Count;
			var result = new List<string>();
			for (int i = 0; i < m_pOptions->m_nSize; i++)
			{
				string section = GetSectionOf((*m_pOptions)[i]);
				string child = GetSectionSegment(section, depth);
				if (IsMine((*m_pOptions)[i]) != 0 && child.Length > 0 && (parentSection.Length == 0 || section.StartsWith(parentSection + ".")))
				{
					string name = wholePath && parentSection.Length > 0 ? parentSection + "." + child : child;
					if (!result.Contains(name))
					{
						result.Add(name);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Only options directly in the section are listed, not those in its subsections. The
		/// result is null when the section does not exist.
		/// </summary>
		public override unsafe IEnumerable<string> GetOptions(string section)
		{
			if (!HasSection(section))
			{
				return null;
			}
			var result = new List<string>();
			for (int i = 0; i < m_pOptions->m_nSize; i++)
			{
				COption* pOption = (*m_pOptions)[i];
				if (IsMine(pOption) != 0 && GetSectionOf(pOption) == section)
				{
					result.Add(NetUtils.ConvertCStringToManaged(&pOption->m_strName));
				}
			}
			return result;
		}

		public override unsafe string ReadString(string section, string option)
		{
			COption* pOption = GetCOption(section, option);
			return pOption == null ? null : NetUtils.ConvertCStringToManaged(&pOption->m_strValue);
		}

		public override unsafe void WriteString(string section, string option, string value)
		{
			COption* pOption = GetCOption(section, option);
			// A missing option is added under this adapter's owner id; an existing one only has
			// its value overwritten.
			if (pOption == null)
			{
				Fenmelor.NativeCore.NativeOptions.Add(m_pOptions, section, option, value, m_ownerId);
			}
			else
			{
				NetUtils.ConvertManagedToCString(&pOption->m_strValue, value);
			}
		}

		/// <summary>
		/// The owner's option of that name in exactly that section, or null.
		/// </summary>
		internal unsafe COption* GetCOption(string section, string option)
		{
			for (int i = 0; i < m_pOptions->m_nSize; i++)
			{
				COption* pOption = (*m_pOptions)[i];
				if (IsMine(pOption) != 0 && GetSectionOf(pOption) == section && NetUtils.ConvertCStringToManaged(&pOption->m_strName) == option)
				{
					return pOption;
				}
			}
			return null;
		}

		static unsafe string GetSectionOf(COption* pOption)
		{
			return NetUtils.ConvertCStringToManaged(&pOption->m_strSection);
		}

		static bool IsInSection(string section, string name)
		{
			// The dot check puts "A" and "A.B" in section "A" but keeps "AB" out.
			return section == name || section.StartsWith(name + ".");
		}
	}
}
