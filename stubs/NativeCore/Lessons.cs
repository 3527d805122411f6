// Stand-in for the lessons, horizons and time grids of the program's native core (not in the repository),
// laid out as in the 32-bit program: a lesson (CUnt, a scheduling unit) belongs to one horizon and holds its
// lesson lines (CKoppZeile, one per teacher, with classes, subject, student groups and value) and its periods
// (44-byte entries); the horizons (CPeriode) and the time grids (CZeit, 3840 bytes each, one array) are kept
// by the document. The functions hand back the record, the list or the field their callers read.
global using ElementTable = CPtrArray;
global using NativePtrList = CPtrArray;
using System;
using System.Runtime.InteropServices;
using ATL;
using Fenmelor.MFC.DataModel;
using Fenmelor.MFC.Notification;
using Fenmelor.Model.Timetabling;
using Fenmelor.NativeCore;
using Fenmelor.Notification;
using Fenmelor.Util;
using Fenmelor.MFC.Services;

/// <summary>A lesson line: classes at 4, room requirements (CURaum) at 24, texts at 72 and 76, student groups at 80,
/// subject kind at 100, statistic codes at 104, its lesson (CUnt*) at 116, lesson group at 120, teacher and subject at
/// 128 and 132, pupils from 144, id at 152, value for the teacher (100000ths) at 156, admin lesson id at 168, the value
/// entered (100000ths) at 172, value operator and flags (bit 0: Luxembourg official school start) at 176 and 177.</summary>
[StructLayout(LayoutKind.Explicit, Size = 180)]
public unsafe struct CKoppZeile
{
	[FieldOffset(4)] public CPtrArray m_arKlassen;
	[FieldOffset(24)] public CPtrArray m_arURaeume;
	[FieldOffset(72)] public CStringW m_strText1;
	[FieldOffset(76)] public CStringW m_strText2;
	[FieldOffset(80)] public CPtrArray m_arSulergruppen;
	[FieldOffset(100)] public CStringW m_strGegenstandsArt;
	[FieldOffset(104)] public CStringW m_strStatistikKz;
	[FieldOffset(116)] public int m_pEinheit;
	[FieldOffset(120)] public int m_pGruppe;
	[FieldOffset(128)] public int m_pLehrer;
	[FieldOffset(132)] public int m_pFach;
	[FieldOffset(144)] public short m_nSchuelerDivers;
	[FieldOffset(152)] public int m_nId;
	[FieldOffset(156)] public int m_lWert;
	[FieldOffset(168)] public int m_nLessonId;
	[FieldOffset(172)] public int m_lFaktor;
	[FieldOffset(176)] public byte m_byWertOperator;
	[FieldOffset(177)] public byte m_bFlags;

	/// <summary>The older lesson model's names: pupils at 136 and 138, value operator and value (text) from 126.</summary>
	[FieldOffset(72)] public CStringW m_Text1;
	[FieldOffset(76)] public CStringW m_Text2;
	[FieldOffset(104)] public CStringW m_StatisticalCode;
	[FieldOffset(126)] public sbyte m_Operation;
	[FieldOffset(136)] public short m_nPupilsMale;
	[FieldOffset(138)] public short m_nPupilsFemale;

	public CUnt* Einheit { get => (CUnt*)m_pEinheit; set => m_pEinheit = (int)value; }
	public CUnt* UnterrichtIndex => Einheit;
}

/// <summary>A room requirement of a lesson line: home room and subject room (elements) at 4 and 8.</summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
public struct CURaum { [FieldOffset(4)] public int m_pStammRaum; [FieldOffset(8)] public int m_pFachRaum; }

/// <summary>A period of a lesson (44 bytes): rooms by line at 4, flags at 28 (bit 0 locked, bit 7 date scheme locked),
/// own date range at 32, day, start minute and duration (minute periods) at 36, 38 and 40, slot of the week at 42.</summary>
[StructLayout(LayoutKind.Explicit, Size = 44)]
public struct CSpStu
{
	[FieldOffset(4)] public CPtrArray m_arRaeume;
	[FieldOffset(28)] public byte m_bFlags;
	[FieldOffset(32)] public int m_pZeitraum;
	[FieldOffset(36)] public byte m_nTag;
	[FieldOffset(38)] public short m_nVon;
	[FieldOffset(40)] public short m_nDauer;
	[FieldOffset(42)] public short m_nStunde;
}

/// <summary>An MFC CArray of fixed-size entries: vtable slot, data, size, capacity.</summary>
[StructLayout(LayoutKind.Explicit, Size = 16)]
public struct CEntryArray { [FieldOffset(4)] public int pFirstElement; [FieldOffset(8)] public int AnzElemente; [FieldOffset(12)] public int m_nMaxSize; }

/// <summary>A date range with its first and last day at 24 and 36.</summary>
[StructLayout(LayoutKind.Explicit, Size = 48)]
public struct CZeitBereich { [FieldOffset(24)] public CBinDatum m_von; [FieldOffset(36)] public CBinDatum m_bis; }

/// <summary>The date range of a lesson, as days yyyymmdd.</summary>
public struct CZeitRaum { public int m_zeBegDat; public int m_zeEndDat; }

/// <summary>A lesson (scheduling unit): periods at 156, lines at 184, text at 204, room requirements (CURaum) at 208 and
/// 228, date range at 212, flags from 220, statistic codes at 248, its dates as read by the lesson views at 256, half
/// period and colour flags at 632 and 635, periods per week at 678, colours at 712 and 716, number at 720 and 724, lesson
/// number (the same in every horizon) at 760, distribution at 780, horizon, time grid and department from 784.</summary>
[StructLayout(LayoutKind.Explicit, Size = 800)]
public unsafe struct CUnt
{
	[FieldOffset(156)] public CEntryArray UntSInd;
	[FieldOffset(184)] public CPtrArray KoppZeilen;
	[FieldOffset(204)] public CStringW m_strText;
	[FieldOffset(208)] public int URaumCount;
	[FieldOffset(212)] public CZeitRaum ZeitRaum;
	[FieldOffset(220)] public byte m_bDateFlags;
	[FieldOffset(221)] public byte m_bModified;
	[FieldOffset(222)] public byte m_bMiscFlags;
	[FieldOffset(223)] public byte m_bFlags;
	[FieldOffset(224)] public byte m_bWebUntisExclude;
	[FieldOffset(228)] public CByteArray URaumz;
	[FieldOffset(248)] public CStringW m_strStatistikKz;
	[FieldOffset(256)] public CZeitBereich m_zeitBereich;
	[FieldOffset(678)] public short m_iPerAnz;
	[FieldOffset(712)] public uint m_clrForeColor;
	[FieldOffset(716)] public uint m_clrBackColor;
	[FieldOffset(720)] public int m_nId;
	[FieldOffset(724)] public int m_iNummer;
	[FieldOffset(760)] public int m_nUntNr;
	[FieldOffset(780)] public byte m_byDistribution;
	[FieldOffset(784)] public byte m_nPeriode;
	[FieldOffset(788)] public int m_nZeitraster;
	[FieldOffset(792)] public int m_iAbteilung;

	/// <summary>The older lesson model's names: lines, periods (a week, or a year for a yearly lesson), distribution (its
	/// lesson type), half period flag, flags (bit 2: ignored), colours, number.</summary>
	[FieldOffset(184)] public CPtrArray m_CouplingList;
	[FieldOffset(678)] public short m_nWoStd;
	[FieldOffset(780)] public byte m_nLessonType;
	[FieldOffset(632)] public byte alYearData;
	[FieldOffset(638)] public byte FlagDaten;
	[FieldOffset(712)] public int m_nForeColor;
	[FieldOffset(716)] public int m_nBackColor;
	[FieldOffset(720)] public int m_nLfdNr;

	/// <summary>The teachers of the lesson's lines, each once.</summary>
	public CUntElementList<CLe> m_TeacherList
	{
		get
		{
			var teachers = new System.Collections.Generic.List<int>();
			for (int i = 0; i < KoppZeilen.m_nSize; i++)
			{
				int pTeacher = ((CKoppZeile*)KoppZeilen[i])->m_pLehrer;
				if (pTeacher != 0 && !teachers.Contains(pTeacher))
				{
					teachers.Add(pTeacher);
				}
			}
			return new CUntElementList<CLe>(teachers);
		}
	}

	/// <summary>The classes of the lesson's lines, each once.</summary>
	public CUntElementList<CKla> m_KlaList
	{
		get
		{
			var classes = new System.Collections.Generic.List<int>();
			for (int i = 0; i < KoppZeilen.m_nSize; i++)
			{
				CPtrArray* pClasses = &((CKoppZeile*)KoppZeilen[i])->m_arKlassen;
				for (int j = 0; j < pClasses->m_nSize; j++)
				{
					if (!classes.Contains((int)(*pClasses)[j]))
					{
						classes.Add((int)(*pClasses)[j]);
					}
				}
			}
			return new CUntElementList<CKla>(classes);
		}
	}

	/// <summary>The lesson's room requirements (CURaum).</summary>
	public CUntRoomRequirementList m_RoomRequirementList => new CUntRoomRequirementList { m_nAnz = Math.Min(URaumCount, URaumz.Count), m_pData = URaumz.m_pData };
}

/// <summary>Elements of a lesson as a native list of element pointers: their number and the slot of the i-th. The slots
/// are one block per element kind, filled anew for each list read.</summary>
public unsafe struct CUntElementList<T> where T : unmanaged
{
	private static T** s_pElements;
	private static int s_nCapacity;
	public readonly int m_nAnz;

	public CUntElementList(System.Collections.Generic.List<int> elements)
	{
		m_nAnz = elements.Count;
		if (m_nAnz > s_nCapacity)
		{
			NativeHeap.Free(s_pElements);
			s_nCapacity = Math.Max(m_nAnz, 16);
			s_pElements = (T**)NativeHeap.Alloc((uint)(sizeof(T*) * s_nCapacity));
		}
		for (int i = 0; i < m_nAnz; i++)
		{
			s_pElements[i] = (T*)elements[i];
		}
	}

	public T** get(int i) => s_pElements + i;
}

/// <summary>The room requirements of a lesson: their number and the i-th.</summary>
public unsafe struct CUntRoomRequirementList
{
	public int m_nAnz;
	public int m_pData;

	public CURaum* get(int i) => (CURaum*)m_pData + i;
}

/// <summary>A slot of a time grid as a period of the day (a JeStw).</summary>
public struct JeStu { }

/// <summary>The lessons of the document (pUntDat).</summary>
[StructLayout(LayoutKind.Explicit, Size = 24)]
public struct NativeUnitData { [FieldOffset(4)] public CPtrArray m_arUnt; }

/// <summary>The horizons of the document (pPerioden): the current one, its index, and the list at 24.</summary>
[StructLayout(LayoutKind.Explicit, Size = 44)]
public unsafe struct CPerioden
{
	[FieldOffset(0)] public int m_pPrd;
	[FieldOffset(4)] public int nCurrHorizon;
	[FieldOffset(24)] public CPtrArray m_arPerioden;

	public CPeriode* pPrd { get => (CPeriode*)m_pPrd; set => m_pPrd = (int)value; }
}

/// <summary>A time grid: its slots (JeStw, 108 bytes, slot 0 unused) at 24, name at 68, number at 74, first period slot
/// at 88, lunch break periods at 116 and 120, first day of the week at 156.</summary>
[StructLayout(LayoutKind.Explicit, Size = 3840)]
public struct CZeit
{
	[FieldOffset(24)] public CEntryArray m_arStunden;
	[FieldOffset(68)] public CStringW m_strName;
	[FieldOffset(74)] public short m_iNummer;
	[FieldOffset(88)] public int m_nErsteStunde;
	[FieldOffset(116)] public int m_nMittagVon;
	[FieldOffset(120)] public int m_nMittagBis;
	[FieldOffset(156)] public byte m_nErsterTag;
}

/// <summary>A slot of a time grid: day (1 Monday), period of the day, slot of the week, start and end (hhmm), the grid's
/// number, the part of the day, start and end in minutes of the day at 48 and 52.</summary>
[StructLayout(LayoutKind.Explicit, Size = 108)]
public struct JeStw
{
	[FieldOffset(0)] public int m_nTag;
	[FieldOffset(4)] public int m_nStunde;
	[FieldOffset(8)] public int m_nWochenStunde;
	[FieldOffset(12)] public int m_nVon;
	[FieldOffset(16)] public int m_nBis;
	[FieldOffset(20)] public int m_nZeitraster;
	[FieldOffset(24)] public int m_nTageszeit;
	[FieldOffset(48)] public int m_nVonMinuten;
	[FieldOffset(52)] public int m_nBisMinuten;
}

internal static unsafe partial class NativeModule
{
	public static CPerioden* pPerioden => Module1.pPerioden;
	public static NativeUnitData* pUntDat => Module1.pUntDat;

	public static ITTHorizon HorizonToManaged(int index, int DatenArt) => index >= 0 && index < pPerioden->m_arPerioden.m_nSize ? new TTHorizonWrapper((CPeriode*)pPerioden->m_arPerioden[index], DatenArt) : null;
	public static CUnt* FindUnit(NativeUnitData* pUntDat, int number, int DatenArt) => Module1.avcc(pUntDat, number, DatenArt);
	public static ITTPeriod PeriodToManaged(int pStunde, CUnt* pUnt, void* unused) => new TTPeriodWrapper(pUnt, (CSpStu*)pStunde, CEnvironmentService.MainDatenArt);
	public static ITTMinutPeriod MinutePeriodToManaged(int pStunde, CUnt* pUnt, void* unused) => new TTMinutPeriodWrapper(pUnt, (CSpStu*)pStunde, CEnvironmentService.MainDatenArt);
	public static void AfxThrowInvalidArgException() => Module1.AfxThrowInvalidArgException();
}

namespace Fenmelor.Util
{
	internal static unsafe partial class NetUtils
	{
		/// <summary>The unit lesson values are counted in (periods a week; the minutes variant is not kept).</summary>
		public static Fenmelor.FrameworkExtensions.Accounting.IValueUnit GetGlobalValueUnit(bool minutes) => Fenmelor.FrameworkExtensions.Accounting.ValueUnit.UnitsPerWeek;

		public static int ConvertLocalDateToBinDatInt(NodaTime.LocalDate date) => date.Year * 10000 + date.Month * 100 + date.Day;

		public static Fenmelor.FrameworkExtensions.Time.DateRange ConvertDateRange(CBinDatum from, CBinDatum to) => new Fenmelor.FrameworkExtensions.Time.DateRange(ConvertBinDatum(from), ConvertBinDatum(to));

		public static NodaTime.IsoDayOfWeek GetIsoDayOfWeek(byte day) => (NodaTime.IsoDayOfWeek)Math.Max(1, (int)day);

		/// <summary>From a day to a day, times hhmm.</summary>
		public static Fenmelor.FrameworkExtensions.Time.WeekTimeRange ConvertWeekTimeRange(int dayFrom, int dayTo, int from, int to) => new Fenmelor.FrameworkExtensions.Time.WeekTimeRange(GetIsoDayOfWeek((byte)dayFrom), from / 100, from % 100, GetIsoDayOfWeek((byte)dayTo), to / 100, to % 100);

		public static TTTimeGridSlot ConvertJeStw(JeStw* slot) => slot == null ? null : new TTTimeGridSlot
		{
			WeekTime = ConvertWeekTimeRange((byte)slot->m_nTag, (byte)slot->m_nTag, slot->m_nVon, slot->m_nBis),
			SlotOfWeek = slot->m_nWochenStunde,
			SlotOfDay = slot->m_nStunde,
			TimeGridId = slot->m_nZeitraster,
			TimeOfDay = (Fenmelor.FrameworkExtensions.Time.TimeOfDay)slot->m_nTageszeit
		};
	}
}

internal partial class Module1
{
	/// <summary>The time grids hold room for this many.</summary>
	internal const int MaxZeitraster = 8;

	internal static unsafe NativeUnitData* pUntDat = (NativeUnitData*)NativeHeap.Alloc((uint)sizeof(NativeUnitData));
	internal static unsafe CPerioden* pPerioden = (CPerioden*)NativeHeap.Alloc((uint)sizeof(CPerioden));
	internal static unsafe CZeit* parZeit = (CZeit*)NativeHeap.Alloc((uint)(sizeof(CZeit) * MaxZeitraster));
	/// <summary>The ids and sort keys of the lessons of the administration model.</summary>
	internal static unsafe CDb_Element* pDb_Element = (CDb_Element*)NativeHeap.Alloc((uint)sizeof(CDb_Element));

	internal static unsafe ITTSchedulingUnit xde(CUnt* pUnt, int DatenArt) => pUnt == null ? null : new TTSchedulingUnitWrapper(pUnt, DatenArt);
	internal static unsafe ITTSchedulingUnit xde(int pUnt, int DatenArt) => xde((CUnt*)pUnt, DatenArt);
	internal static unsafe ITTTeacher xcs(NativeTeacher* pTeacher, int DatenArt) => new TTTeacherWrapper(pTeacher, DatenArt);
	internal static unsafe ITTSubject xdb(NativeSubject* pSubject, int DatenArt) => new TTSubjectWrapper(pSubject, DatenArt);
	internal static unsafe ITTStudentGroup xdd(CSulergruppe* pGroup, int DatenArt) => new TTStudentGroupWrapper(pGroup, DatenArt);
	internal static unsafe ITTDepartment xcr(NativeDepartment* pDepartment, int DatenArt) => new TTDepartmentWrapper(pDepartment, DatenArt);
	internal static unsafe ITTTimeGrid xdq(CZeit* pZeit, int DatenArt) => pZeit == null ? null : new TTTimeGridWrapper(pZeit, DatenArt);
	internal static unsafe ITTTimeGrid gtwpZeit(CZeit* pZeit, int DatenArt) => xdq(pZeit, DatenArt);

	/// <summary>The native department of a department (by its number).</summary>
	internal static unsafe NativeDepartment* xeo(ITTDepartment department, bool create, int DatenArt) => (NativeDepartment*)FindElement('M', department.Id, DatenArt);

	/// <summary>The lesson's department, or null.</summary>
	internal static unsafe NativeDepartment* avnl(CUnt* pUnt) => (NativeDepartment*)FindElement('M', pUnt->m_iAbteilung, CEnvironmentService.MainDatenArt);

	/// <summary>The lesson changed (its periods or counts): the document is modified.</summary>
	internal static unsafe void avnk(CUnt* pUnt, int flags) => pDaten->m_bModified = 1;
	internal static unsafe void avnt(CUnt* pUnt, int flags, byte periode) => avnk(pUnt, flags);
	internal static unsafe void UnifyDateRangesOverHorizons(CUnt* pUnt) => avnk(pUnt, 0);

	/// <summary>Marks the lesson with the change flags (16: about to be deleted).</summary>
	internal static unsafe void avnx(CUnt* pUnt, int flags)
	{
		pUnt->m_bModified |= (byte)flags;
		avnk(pUnt, flags);
	}

	/// <summary>The time grid (its index in parZeit) of a lesson, the grid at an index, the grid with a number.</summary>
	internal static unsafe int avnf(CUnt* pUnt) => pUnt->m_nZeitraster;
	internal static unsafe CZeit* avkl(int index) => index >= 0 && index < MaxZeitraster && parZeit[index].m_iNummer != 0 ? parZeit + index : null;
	internal static unsafe CZeit* zpZeitGe(int number)
	{
		for (int i = 0; i < MaxZeitraster; i++)
		{
			if (parZeit[i].m_iNummer == number && number != 0)
			{
				return parZeit + i;
			}
		}
		return null;
	}

	internal static unsafe CZeit* yeg(ITTTimeGrid timeGrid) => zpZeitGe(timeGrid.Id);
	internal static unsafe void avnj(CUnt* pUnt, int number) => pUnt->m_nZeitraster = (int)(zpZeitGe(number) - parZeit);

	/// <summary>The slot of a time grid for a slot of the week (1-based), or null.</summary>
	internal static unsafe JeStw* avne(CZeit* pZeit, int index, int stunde, int unused = 0) => stunde > 0 && stunde < pZeit->m_arStunden.AnzElemente ? (JeStw*)pZeit->m_arStunden.pFirstElement + stunde : null;

	/// <summary>The lessons' lines of a teacher: its line in the lesson, its index, its value (100000ths) in the lesson.</summary>
	internal static unsafe CKoppZeile* avcb(CUnt* pUnt, NativeTeacher* pTeacher)
	{
		for (int i = 0; pUnt != null && i < pUnt->KoppZeilen.m_nSize; i++)
		{
			if (((CKoppZeile*)pUnt->KoppZeilen[i])->m_pLehrer == (int)pTeacher)
			{
				return (CKoppZeile*)pUnt->KoppZeilen[i];
			}
		}
		return null;
	}

	internal static unsafe int wlb(int pElementIds, CKoppZeile* pKoppZeile) => IndexOf(&pKoppZeile->Einheit->KoppZeilen, pKoppZeile);

	internal static unsafe int avch(int pUnt, CElement* pElement, int index, int mode) => index >= 0 && index < ((CUnt*)pUnt)->KoppZeilen.m_nSize ? ((CKoppZeile*)((CUnt*)pUnt)->KoppZeilen[index])->m_lWert : 0;

	/// <summary>The lesson with the number, or null.</summary>
	internal static unsafe CUnt* avcc(NativeUnitData* pUntDat, int number, int DatenArt)
	{
		for (int i = 0; i < pUntDat->m_arUnt.m_nSize; i++)
		{
			if (((CUnt*)pUntDat->m_arUnt[i])->m_iNummer == number)
			{
				return (CUnt*)pUntDat->m_arUnt[i];
			}
		}
		return null;
	}

	/// <summary>A new, empty lesson of the lesson number in the horizon, numbered one past the highest number.</summary>
	internal static unsafe CUnt* avns(int lessonNumber, byte periode)
	{
		int number = 0;
		for (int i = 0; i < pUntDat->m_arUnt.m_nSize; i++)
		{
			number = Math.Max(number, ((CUnt*)pUntDat->m_arUnt[i])->m_iNummer);
		}
		CUnt* pUnt = (CUnt*)@new((uint)sizeof(CUnt));
		pUnt->m_nId = pUnt->m_iNummer = number + 1;
		pUnt->m_nUntNr = lessonNumber;
		pUnt->m_nPeriode = periode;
		pUnt->m_bDateFlags = 3;
		pUnt->m_clrForeColor = pBildsirm->m_clrDefaultFore;
		pUnt->m_clrBackColor = pBildsirm->m_clrDefaultBack;
		auzy(&pUntDat->m_arUnt, pUntDat->m_arUnt.m_nSize, pUnt);
		avnk(pUnt, 0);
		return pUnt;
	}

	/// <summary>Copies the managed lesson's data into the native one.</summary>
	internal static unsafe void TransferDataFromSchedulingUnitToUnt(ITTSchedulingUnit unit, CUnt* pUnt)
	{
		var target = new TTSchedulingUnitWrapper(pUnt, CEnvironmentService.MainDatenArt);
		target.PeriodDistribution = unit.PeriodDistribution;
		if (unit.PeriodDistribution == PeriodDistributionType.YearlyPeriods)
		{
			target.YearlyPeriods = unit.YearlyPeriods;
		}
		else
		{
			target.WeeklyPeriods = unit.WeeklyPeriods;
		}
		if (unit.DateRange != null)
		{
			target.DateRange = unit.DateRange;
		}
		target.BackColor = unit.BackColor;
		target.ForeColor = unit.ForeColor;
		target.Ignored = unit.Ignored;
		target.Text = unit.Text;
		target.WebUntisExclude = unit.WebUntisExclude;
		if (unit.TimeGrid != null)
		{
			target.TimeGrid = unit.TimeGrid;
		}
	}

	/// <summary>Deletes the lesson with its lines and posts it as deleted (through NotificationUtil, as the elements).</summary>
	internal static unsafe void xak(CUnt* pUnt)
	{
		while (pUnt->KoppZeilen.m_nSize > 0)
		{
			DeleteKoppZeile((CKoppZeile*)pUnt->KoppZeilen[0]);
		}
		RemoveAt(&pUntDat->m_arUnt, IndexOf(&pUntDat->m_arUnt, pUnt));
		NotificationUtil.NotifyLessonChanged(null, pUnt, CausingAction.Deleted);
		NativeHeap.Free((void*)pUnt->UntSInd.pFirstElement);
		NativeHeap.Free(pUnt);
		avnk(null, 0);
	}

	/// <summary>A new line at the end of the lesson.</summary>
	internal static unsafe CKoppZeile* NewKoppZeile(CUnt* pUnt)
	{
		CKoppZeile* pKoppZeile = (CKoppZeile*)@new((uint)sizeof(CKoppZeile));
		pKoppZeile->Einheit = pUnt;
		pKoppZeile->m_nLessonId = -1;
		auzy(&pUnt->KoppZeilen, pUnt->KoppZeilen.m_nSize, pKoppZeile);
		avnk(pUnt, 0);
		return pKoppZeile;
	}

	internal static unsafe void DeleteKoppZeile(CKoppZeile* pKoppZeile)
	{
		RemoveAt(&pKoppZeile->Einheit->KoppZeilen, IndexOf(&pKoppZeile->Einheit->KoppZeilen, pKoppZeile));
		avnk(pKoppZeile->Einheit, 0);
		NativeHeap.Free(pKoppZeile);
	}

	/// <summary>CPtrArray::RemoveAt.</summary>
	internal static unsafe void RemoveAt(CPtrArray* array, int index)
	{
		int* data = (int*)array->m_pData;
		for (int i = index + 1; i < array->m_nSize; i++)
		{
			data[i - 1] = data[i];
		}
		array->m_nSize--;
	}

	/// <summary>Minutes of the day as hhmm.</summary>
	internal static int GetZeitHHMM(int minutes) => minutes / 60 * 100 + minutes % 60;

	/// <summary>A line's room requirements: their number, and the place (1-based) of the i-th one in a period's rooms.</summary>
	internal static unsafe int avnh(CKoppZeile* pKoppZeile) => pKoppZeile->m_arURaeume.m_nSize;
	internal static unsafe int avng(CKoppZeile* pKoppZeile, int index) => IndexOf(&pKoppZeile->Einheit->KoppZeilen, pKoppZeile) + 1;

	/// <summary>The home (1) or subject (2) room of a room requirement.</summary>
	internal static unsafe CElement* avni(CURaum* pURaum, int which) => (CElement*)(which == 1 ? pURaum->m_pStammRaum : pURaum->m_pFachRaum);

	/// <summary>The native line of a timetable lesson of the document.</summary>
	internal static unsafe CKoppZeile* xaa(ITTLesson lesson) => ((TTLessonWrapper)lesson).NativeObject;

	/// <summary>The horizon with the number, or null.</summary>
	internal static unsafe CPeriode* GetPeriode(int number)
	{
		for (int i = 0; i < pPerioden->m_arPerioden.m_nSize; i++)
		{
			if (((CPeriode*)pPerioden->m_arPerioden[i])->m_nNummer == number)
			{
				return (CPeriode*)pPerioden->m_arPerioden[i];
			}
		}
		return null;
	}

	/// <summary>Makes the horizon the current one.</summary>
	internal static unsafe void SetCurrentPeriode(CPeriode* pPeriode)
	{
		pPerioden->pPrd = pPeriode;
		pPerioden->nCurrHorizon = IndexOf(&pPerioden->m_arPerioden, pPeriode);
	}

	/// <summary>A new horizon after the parent, with its name, dates and a copy of its lessons.</summary>
	internal static unsafe CPeriode* CreatePeriode(CPeriode* pParent)
	{
		byte number = 0;
		for (int i = 0; i < pPerioden->m_arPerioden.m_nSize; i++)
		{
			number = Math.Max(number, ((CPeriode*)pPerioden->m_arPerioden[i])->m_nNummer);
		}
		CPeriode* pPeriode = (CPeriode*)@new((uint)sizeof(CPeriode));
		NetUtils.ConvertManagedToCString(&pPeriode->m_strName, NetUtils.ConvertCStringToManaged(&pParent->m_strName));
		pPeriode->m_datVon = pParent->m_datVon;
		pPeriode->m_datBis = pParent->m_datBis;
		pPeriode->m_nNummer = (byte)(number + 1);
		auzy(&pPerioden->m_arPerioden, pPerioden->m_arPerioden.m_nSize, pPeriode);
		for (int i = pUntDat->m_arUnt.m_nSize - 1; i >= 0; i--)
		{
			CUnt* pTemplate = (CUnt*)pUntDat->m_arUnt[i];
			if (pTemplate->m_nPeriode == pParent->m_nNummer)
			{
				CopyUnt(pTemplate, avns(pTemplate->m_nUntNr, pPeriode->m_nNummer));
			}
		}
		return pPeriode;
	}

	/// <summary>Copies a lesson's data and lines into another lesson (its number, lesson number and horizon stay).</summary>
	private static unsafe void CopyUnt(CUnt* pFrom, CUnt* pTo)
	{
		int id = pTo->m_nId, number = pTo->m_iNummer;
		byte periode = pTo->m_nPeriode;
		*pTo = *pFrom;
		pTo->m_nId = id;
		pTo->m_iNummer = number;
		pTo->m_nPeriode = periode;
		pTo->UntSInd = default(CEntryArray);
		pTo->KoppZeilen = default(CPtrArray);
		pTo->m_strText.m_pszData = NativeHeap.AllocString(NetUtils.ConvertCStringToManaged(&pFrom->m_strText));
		for (int i = 0; i < pFrom->KoppZeilen.m_nSize; i++)
		{
			CKoppZeile* pFromLine = (CKoppZeile*)pFrom->KoppZeilen[i];
			CKoppZeile* pLine = NewKoppZeile(pTo);
			*pLine = *pFromLine;
			pLine->Einheit = pTo;
			pLine->m_arKlassen = default(CPtrArray);
			pLine->m_arSulergruppen = default(CPtrArray);
			pLine->m_arURaeume = default(CPtrArray);
			for (int k = 0; k < pFromLine->m_arKlassen.m_nSize; k++)
			{
				auzy(&pLine->m_arKlassen, k, pFromLine->m_arKlassen[k]);
			}
			for (int k = 0; k < pFromLine->m_arSulergruppen.m_nSize; k++)
			{
				auzy(&pLine->m_arSulergruppen, k, pFromLine->m_arSulergruppen[k]);
			}
			foreach (CStringW* text in new[] { &pLine->m_strText1, &pLine->m_strText2, &pLine->m_strGegenstandsArt, &pLine->m_strStatistikKz })
			{
				text->m_pszData = NativeHeap.AllocString(NetUtils.ConvertCStringToManaged(text));
			}
		}
	}

	/// <summary>The horizon changed: the document is modified.</summary>
	internal static unsafe void UpdatePeriode(CPeriode* pPeriode) => avnk(null, 0);

	/// <summary>The sum of the teacher's reductions (100000ths).</summary>
	internal static unsafe int GetReduktionWert(NativeTeacher* pTeacher)
	{
		int total = 0;
		CElementDaten* pDaten = GetElementDaten('e', CEnvironmentService.MainDatenArt);
		for (int i = 0; i < pDaten->nAnzElemente; i++)
		{
			if (((CReduktion*)pDaten->m_arElemente[i])->m_pLehrer == (int)pTeacher)
			{
				total += ((CReduktion*)pDaten->m_arElemente[i])->m_lWert;
			}
		}
		return total;
	}

	/// <summary>Deletes the horizon with its lessons.</summary>
	internal static unsafe void DeletePeriode(CPeriode* pPeriode)
	{
		for (int i = pUntDat->m_arUnt.m_nSize - 1; i >= 0; i--)
		{
			if (((CUnt*)pUntDat->m_arUnt[i])->m_nPeriode == pPeriode->m_nNummer)
			{
				xak((CUnt*)pUntDat->m_arUnt[i]);
			}
		}
		RemoveAt(&pPerioden->m_arPerioden, IndexOf(&pPerioden->m_arPerioden, pPeriode));
		if (pPerioden->pPrd == pPeriode)
		{
			SetCurrentPeriode(pPerioden->m_arPerioden.m_nSize > 0 ? (CPeriode*)pPerioden->m_arPerioden[0] : null);
		}
		NativeHeap.Free(pPeriode);
		avnk(null, 0);
	}

	/// <summary>CString::Find of a character, CString::Remove, and appending a character.</summary>
	internal static unsafe int avmo(CStringW* text, char kz, int start) => NetUtils.ConvertCStringToManaged(text).IndexOf(kz, start);
	internal static unsafe void avmk(CStringW* text, char kz) => NetUtils.ConvertManagedToCString(text, NetUtils.ConvertCStringToManaged(text).Replace(kz.ToString(), ""));
	internal static unsafe void aveh(CStringW* text, char kz) => NetUtils.ConvertManagedToCString(text, NetUtils.ConvertCStringToManaged(text) + kz);
}
