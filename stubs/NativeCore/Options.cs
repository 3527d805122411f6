// Stand-in for the option store of the program's native core (not in the repository): the options the
// program keeps per owner, an array of COption records, read from and written to a plain settings file
// (one option a line: owner, section, name and value, tab-separated, with \t, \n, \r and \\ escaped).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using ATL;
using Fenmelor.Util;

/// <summary>One option: its section path, name, value, owner, and whether it is deleted.</summary>
[StructLayout(LayoutKind.Explicit, Size = 32)]
public struct COption { [FieldOffset(0)] public CStringW m_strSection; [FieldOffset(4)] public CStringW m_strName; [FieldOffset(8)] public CStringW m_strValue; [FieldOffset(16)] public int m_bDeleted; [FieldOffset(28)] public int nOwnerId; [FieldOffset(28)] public int m_Apply; }

/// <summary>The option array (a CTypedPtrArray of COption, laid out as CPtrArray).</summary>
[StructLayout(LayoutKind.Explicit, Size = 20)]
public unsafe struct Options
{
	[FieldOffset(4)] public int m_pData; [FieldOffset(8)] public int m_nSize;

	public COption* this[int index] => (COption*)((int*)m_pData)[index];
}

internal partial class Module1
{
	/// <summary>The index of the option in the array, or -1.</summary>
	internal static unsafe int agtv(Options* options, COption* option)
	{
		for (int i = 0; i < options->m_nSize; i++)
		{
			if ((*options)[i] == option)
			{
				return i;
			}
		}
		return -1;
	}
}

namespace Fenmelor.NativeCore
{
	public static unsafe class NativeOptions
	{
		public static Options* Create()
		{
			return (Options*)NativeHeap.Alloc((uint)sizeof(Options));
		}

		/// <summary>Adds a new option of the owner.</summary>
		public static COption* Add(Options* options, string section, string name, string value, int ownerId)
		{
			COption* option = (COption*)NativeHeap.Alloc((uint)sizeof(COption));
			NetUtils.ConvertManagedToCString(&option->m_strSection, section);
			NetUtils.ConvertManagedToCString(&option->m_strName, name);
			NetUtils.ConvertManagedToCString(&option->m_strValue, value);
			option->nOwnerId = ownerId;
			Module1.auzy((CPtrArray*)options, options->m_nSize, option);
			return option;
		}

		/// <summary>Removes the option at the index from the array (the later ones move up).</summary>
		public static void RemoveAt(Options* options, int index)
		{
			int* data = (int*)options->m_pData;
			for (int i = index + 1; i < options->m_nSize; i++)
			{
				data[i - 1] = data[i];
			}
			options->m_nSize--;
		}

		/// <summary>The options of the file; none when it does not exist.</summary>
		public static Options* Load(string path)
		{
			Options* options = Create();
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
				{
					string[] fields = line.Split('\t');
					if (fields.Length == 4 && int.TryParse(fields[0], out int ownerId))
					{
						Add(options, Unescape(fields[1]), Unescape(fields[2]), Unescape(fields[3]), ownerId);
					}
				}
			}
			// The native core's default of the user's option the lesson matrix reads: values show two decimal digits.
			bool hasDecimalDigits = false;
			for (int i = 0; i < options->m_nSize; i++)
			{
				COption* option = (*options)[i];
				hasDecimalDigits |= option->nOwnerId == Fenmelor.Program.UserSettingsOwner && NetUtils.ConvertCStringToManaged(&option->m_strSection) == "ValueCalculation" && NetUtils.ConvertCStringToManaged(&option->m_strName) == "DecimalDigits";
			}
			if (!hasDecimalDigits)
			{
				Add(options, "ValueCalculation", "DecimalDigits", "2", Fenmelor.Program.UserSettingsOwner);
			}
			return options;
		}

		/// <summary>Writes the options that are not deleted.</summary>
		public static void Save(Options* options, string path)
		{
			var lines = new List<string>();
			for (int i = 0; i < options->m_nSize; i++)
			{
				COption* option = (*options)[i];
				if (option->m_bDeleted == 0)
				{
					lines.Add(string.Join("\t", option->nOwnerId.ToString(), Escape(NetUtils.ConvertCStringToManaged(&option->m_strSection)),
						Escape(NetUtils.ConvertCStringToManaged(&option->m_strName)), Escape(NetUtils.ConvertCStringToManaged(&option->m_strValue))));
				}
			}
			File.WriteAllLines(path, lines, Encoding.UTF8);
		}

		private static string Escape(string text)
		{
			return text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		private static string Unescape(string text)
		{
			var result = new StringBuilder(text.Length);
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c == '\\' && i + 1 < text.Length)
				{
					c = text[++i];
					c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
				}
				result.Append(c);
			}
			return result.ToString();
		}
	}
}
