// Stand-in for the substitution data of the program's native core (not in the repository): the substitutions,
// the absences and their reasons in the present data (pPresent), the week's time grid (pZeiten) and the school
// year (pDatum), laid out as in the 32-bit program. The substitutions come from a plain file beside the school
// document, <document>.substitutions.txt (the school document itself has none), one record a line, fields
// tab-separated, empty lines and lines starting with # skipped:
//   reason        <short name> <long name>
//   absence       <number> <absent teacher> <first day> <last day> <reason> <text>
//   substitution  <number> <kind> <day> <period> <absent teacher> <substitute> <subject> <room> <classes> <absence number> [<new subject>]
// Days are yyyymmdd, periods count from 1, classes are separated by commas, an empty field is none; the new subject is
// the one a lesson was held in instead of its own. A line that cannot be read is logged and skipped. The kind is
// the native substitution kind (1, 6, 7, 11, 15, 16 are cancellations; 2-5, 8-10, 12, 13, 17-27, 29-31
// substitutions; others neither). Teachers, classes, subjects, rooms and reasons are named by their short names;
// a name the store does not hold yet is added to it. A document with a substitutions file is in substitution
// planning (pDaten's mode), where the statistics window opens.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using ATL;
using Fenmelor.MFC.DataModel;
using Fenmelor.Model.Xml;
using Fenmelor.NativeCore;
using Fenmelor.Services.Environment;
using Fenmelor.Util;
using Fenmelor.MFC.Services;

/// <summary>An absence reason: the element head (short and long name, number).</summary>
[StructLayout(LayoutKind.Explicit, Size = 256)]
public struct CAbsenzGrund { [FieldOffset(4)] public CStringW m_atlKurz; [FieldOffset(8)] public CStringW m_atlLang; [FieldOffset(128)] public int m_iIndexSchl; }

/// <summary>An absence: its text, number, reason, absent teacher, first and last day.</summary>
[StructLayout(LayoutKind.Explicit, Size = 96)]
public unsafe struct CAbsenz
{
	[FieldOffset(4)] public CStringW m_strText; [FieldOffset(36)] public int m_nId; [FieldOffset(56)] public int m_pAbsenzGrund; [FieldOffset(60)] public int m_pElement; [FieldOffset(72)] public CBinDatum m_von; [FieldOffset(84)] public CBinDatum m_bis;

	public CAbsenzGrund* pAbsenzGrund { get => (CAbsenzGrund*)m_pAbsenzGrund; set => m_pAbsenzGrund = (int)value; }
}

/// <summary>A substitution: number, kind, day, period, absent and substituting teacher, old and new subject, room, the absence it comes from, and its classes.</summary>
[StructLayout(LayoutKind.Explicit, Size = 80)]
public unsafe struct CVertretung
{
	[FieldOffset(0)] public int iId; [FieldOffset(4)] public int m_nArt; [FieldOffset(8)] public CBinDatum m_datum; [FieldOffset(20)] public int m_nStunde;
	[FieldOffset(24)] public int m_pErsetzptLe; [FieldOffset(28)] public int m_pErsetzendLe; [FieldOffset(32)] public int m_pVtrAltesFach; [FieldOffset(36)] public int m_pVtrNeuesFach;
	[FieldOffset(40)] public int m_pRaum; [FieldOffset(44)] public int m_pAbsenz; [FieldOffset(48)] public CPtrArray m_arKlassen;

	public CLe* pErsetzptLe { get => (CLe*)m_pErsetzptLe; set => m_pErsetzptLe = (int)value; }
	public CLe* pErsetzendLe { get => (CLe*)m_pErsetzendLe; set => m_pErsetzendLe = (int)value; }
	public CFa* pVtrAltesFach { get => (CFa*)m_pVtrAltesFach; set => m_pVtrAltesFach = (int)value; }
	public CFa* pVtrNeuesFach { get => (CFa*)m_pVtrNeuesFach; set => m_pVtrNeuesFach = (int)value; }
	public CRaum* pRaum { get => (CRaum*)m_pRaum; set => m_pRaum = (int)value; }
	public CAbsenz* pAbsenz { get => (CAbsenz*)m_pAbsenz; set => m_pAbsenz = (int)value; }
}

/// <summary>The substitutions and absences of the present data.</summary>
[StructLayout(LayoutKind.Explicit, Size = 40)]
public struct PresentData { [FieldOffset(0)] public CPtrArray m_arVertretungen; [FieldOffset(20)] public CPtrArray m_arAbsenzen; }

/// <summary>The present data of the substitution planning (pPresent), with its substitutions and absences at 352.</summary>
[StructLayout(LayoutKind.Explicit, Size = 392)]
public struct CPresent { [FieldOffset(352)] public PresentData m_data; }

/// <summary>The week's time grid (pZeiten): days a week at 92, periods a day at 100, and the periods' start times (hhmm).</summary>
[StructLayout(LayoutKind.Explicit, Size = 108)]
public unsafe struct CZeiten { [FieldOffset(92)] public int m_nTage; [FieldOffset(100)] public int m_nStunden; [FieldOffset(104)] public int m_pBeginn; }

internal partial class Module1
{
	internal static unsafe CPresent* pPresent = (CPresent*)NativeHeap.Alloc((uint)sizeof(CPresent));
	internal static unsafe CZeiten* pZeiten = (CZeiten*)NativeHeap.Alloc((uint)sizeof(CZeiten));
}

namespace Fenmelor.NativeCore
{
	/// <summary>Fills the present data and the time grid from the school document and its substitutions file.</summary>
	public static unsafe class NativeSubstitutions
	{
		/// <summary>The time grid and school year of the document, then the substitutions file beside it (documentPath.substitutions.txt) where there is one.</summary>
		public static void Load(XmlUntisDocument document, string documentPath)
		{
			CZeiten* pZeiten = Module1.pZeiten;
			pZeiten->m_nTage = document.timeperiods.Select(slot => slot.day).DefaultIfEmpty().Max();
			pZeiten->m_nStunden = document.timeperiods.Select(slot => slot.period).DefaultIfEmpty().Max();
			int* beginn = (int*)NativeHeap.Alloc((uint)pZeiten->m_nStunden * 4);
			foreach (var slot in document.timeperiods.Where(slot => slot.day == 1))
			{
				beginn[slot.period - 1] = slot.starttime;
			}
			pZeiten->m_pBeginn = (int)beginn;
			Module1.pDatum->m_schuljahr = new CDatumsBereich { m_von = Datum(document.general.schoolyearbegindate), m_bis = Datum(document.general.schoolyearenddate) };
			string file = documentPath + ".substitutions.txt";
			Module1.pDaten->m_bVtrModus = documentPath != null && File.Exists(file) ? 1 : 0;
			if (Module1.pDaten->m_bVtrModus != 0)
			{
				Read(file);
			}
		}

		/// <summary>Adds the file's reasons, absences and substitutions to the present data.</summary>
		public static void Read(string file)
		{
			PresentData* pData = &Module1.pPresent->m_data;
			foreach (string line in File.ReadAllLines(file))
			{
				if (line.Trim().Length == 0 || line.StartsWith("#"))
				{
					continue;
				}
				string[] fields = line.Split('\t');
				try
				{
				switch (fields[0])
				{
					case "reason":
						var pGrund = (CAbsenzGrund*)Element('W', sizeof(CAbsenzGrund), fields[1]);
						NetUtils.ConvertManagedToCString(&pGrund->m_atlLang, fields[2]);
						break;
					case "absence":
						var pAbsenz = (CAbsenz*)NativeHeap.Alloc((uint)sizeof(CAbsenz));
						pAbsenz->m_nId = int.Parse(fields[1]);
						pAbsenz->m_pElement = (int)Element('L', sizeof(CLe), fields[2]);
						pAbsenz->m_von = Datum(int.Parse(fields[3]));
						pAbsenz->m_bis = Datum(int.Parse(fields[4]));
						pAbsenz->pAbsenzGrund = (CAbsenzGrund*)Element('W', sizeof(CAbsenzGrund), fields[5]);
						NetUtils.ConvertManagedToCString(&pAbsenz->m_strText, fields.Length > 6 ? fields[6] : "");
						Module1.auzy(&pData->m_arAbsenzen, pData->m_arAbsenzen.m_nSize, pAbsenz);
						break;
					case "substitution":
						var pVtr = (CVertretung*)NativeHeap.Alloc((uint)sizeof(CVertretung));
						pVtr->iId = int.Parse(fields[1]);
						pVtr->m_nArt = int.Parse(fields[2]);
						pVtr->m_datum = Datum(int.Parse(fields[3]));
						pVtr->m_nStunde = int.Parse(fields[4]);
						pVtr->pErsetzptLe = (CLe*)Element('L', sizeof(CLe), fields[5]);
						pVtr->pErsetzendLe = (CLe*)Element('L', sizeof(CLe), fields[6]);
						pVtr->pVtrAltesFach = (CFa*)Element('F', sizeof(CFa), fields[7]);
						pVtr->pRaum = (CRaum*)Element('R', sizeof(CRaum), fields[8]);
						foreach (string name in fields[9].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
						{
							Module1.auzy(&pVtr->m_arKlassen, pVtr->m_arKlassen.m_nSize, Element('K', sizeof(CKla), name.Trim()));
						}
						pVtr->pAbsenz = fields[10].Length == 0 ? null : Absenz(pData, int.Parse(fields[10]));
						pVtr->pVtrNeuesFach = fields.Length > 11 ? (CFa*)Element('F', sizeof(CFa), fields[11]) : null;
						Module1.auzy(&pData->m_arVertretungen, pData->m_arVertretungen.m_nSize, pVtr);
						break;
					default:
						throw new InvalidDataException(file + ": unknown record " + fields[0]);
				}
				}
				catch (Exception ex) when (ex is InvalidDataException || ex is FormatException || ex is IndexOutOfRangeException)
				{
					LoggingService.LogWarning("{File}: line skipped ({Reason}): {Line}", file, ex.Message, line);
				}
			}
		}

		/// <summary>The element of the kind with the short name in the main data, added when there is none; null for no name.</summary>
		private static void* Element(char typ, int size, string name)
		{
			if (name.Length == 0)
			{
				return null;
			}
			CElementDaten* pDaten = Module1.GetElementDaten(typ, CEnvironmentService.MainDatenArt);
			IntPtr pElement = NativeElementList.GetByName(pDaten, name, p => true, p => p);
			return (void*)(pElement != IntPtr.Zero ? pElement : NativeElementList.Create(pDaten, size, name));
		}

		private static CAbsenz* Absenz(PresentData* pData, int number)
		{
			for (int i = 0; i < pData->m_arAbsenzen.m_nSize; i++)
			{
				if (((CAbsenz*)pData->m_arAbsenzen[i])->m_nId == number)
				{
					return (CAbsenz*)pData->m_arAbsenzen[i];
				}
			}
			throw new InvalidDataException("No absence " + number);
		}

		private static CBinDatum Datum(int yyyymmdd) => new CBinDatum { m_nJahr = yyyymmdd / 10000, m_nMonat = yyyymmdd / 100 % 100, m_nTag = yyyymmdd % 100 };
	}
}
