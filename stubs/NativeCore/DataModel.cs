// Stand-in for the native core's functions the data-model (Fenmelor.DataModel) wrappers call (part of the program's
// native C++ half, not in the repository): a lesson's lines, values, dates, periods, room requirements and versions in
// the horizons, lesson sequences and substitutions, and whether an element's lessons take a period. Each hands back
// the record, the list or the field.
global using NativeIntList = CPtrArray;
using System;
using Fenmelor.DataModel;
using Fenmelor.MFC.Notification;
using Fenmelor.NativeCore;
using Fenmelor.Notification;

internal partial class Module1
{
	/// <summary>The lesson flag of standby lessons.</summary>
	internal const int StandbyLesson = 4;

	/// <summary>Whether a lesson of the current horizon (with the flags, if any) that has the element (teacher, class,
	/// student group, or a room of a period) has a period on the day (0: any) between the periods of the day.</summary>
	internal static unsafe bool IsElementBusy(CElement* pElement, int day, int from, int to, int flags)
	{
		for (int i = 0; i < pUntDat->m_arUnt.m_nSize; i++)
		{
			CUnt* pUnt = (CUnt*)pUntDat->m_arUnt[i];
			if (pPerioden->pPrd == null || pUnt->m_nPeriode != pPerioden->pPrd->m_nNummer || flags != 0 && (pUnt->m_bFlags & flags) == 0)
			{
				continue;
			}
			for (int k = 0; k < pUnt->UntSInd.AnzElemente; k++)
			{
				CSpStu* pStunde = (CSpStu*)pUnt->UntSInd.pFirstElement + k;
				JeStw* pSlot = avne(parZeit + pUnt->m_nZeitraster, pUnt->m_nZeitraster, pStunde->m_nStunde);
				if (pSlot != null && (day == 0 || pSlot->m_nTag == day) && pSlot->m_nStunde >= from && pSlot->m_nStunde <= to && (HasElement(pUnt, pElement) || IndexOf(&pStunde->m_arRaeume, pElement) >= 0))
				{
					return true;
				}
			}
		}
		return false;
	}

	private static unsafe bool HasElement(CUnt* pUnt, CElement* pElement)
	{
		for (int i = 0; i < pUnt->KoppZeilen.m_nSize; i++)
		{
			CKoppZeile* pKoppZeile = (CKoppZeile*)pUnt->KoppZeilen[i];
			if (pKoppZeile->m_pLehrer == (int)pElement || IndexOf(&pKoppZeile->m_arKlassen, pElement) >= 0 || IndexOf(&pKoppZeile->m_arSulergruppen, pElement) >= 0)
			{
				return true;
			}
		}
		return false;
	}

	internal static unsafe int GetLessonSequenceIndex(CPtrArray* pPool, CUntFolg* pUntFolg) => IndexOf(pPool, pUntFolg);

	internal static unsafe CAbt* GetAbteilung(CUnt* pUnt) => avnl(pUnt);
	internal static unsafe CAbt* GetDepartment(CUnt* pUnt) => avnl(pUnt);

	/// <summary>The number written in the characters (at most the length; digits, one decimal point), in 100000ths; the
	/// default when none is written.</summary>
	internal static unsafe int Faktor(sbyte* text, int length, int defaultFactor)
	{
		string number = "";
		for (int i = 0; i < length && (text[i] >= '0' && text[i] <= '9' || text[i] == '.'); i++)
		{
			number += (char)text[i];
		}
		return decimal.TryParse(number, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out decimal value) ? (int)(value * 100000) : defaultFactor * 100000;
	}

	/// <summary>The element of a kind (type letter) of a lesson line: its teacher ('L') or subject ('F').</summary>
	internal static unsafe CElement* GetKoppZeileElement(CKoppZeile* pKoppZeile, CUnt* pUnt, int typ) => (CElement*)(typ == 'L' ? pKoppZeile->m_pLehrer : typ == 'F' ? pKoppZeile->m_pFach : 0);

	internal static unsafe int IndexOfKoppZeile(CPtrArray* pKoppZeilen, CKoppZeile* pKoppZeile) => IndexOf(pKoppZeilen, pKoppZeile);

	internal static unsafe int GetElementWert(CUnt* pUnt, CElement* pElement, int index, int mode) => avch((int)pUnt, pElement, index, mode);
	internal static unsafe int GetTeacherValue(CUnt* pUnt, CElement* pElement, int index, int mode) => avch((int)pUnt, pElement, index, mode);

	/// <summary>The value of the lesson's first line with the class.</summary>
	internal static unsafe int GetClassValue(CUnt* pUnt, CElement* pClass, int a, int b, int c)
	{
		for (int i = 0; i < pUnt->KoppZeilen.m_nSize; i++)
		{
			if (IndexOf(&((CKoppZeile*)pUnt->KoppZeilen[i])->m_arKlassen, pClass) >= 0)
			{
				return ((CKoppZeile*)pUnt->KoppZeilen[i])->m_lWert;
			}
		}
		return 0;
	}

	/// <summary>The line of the teacher in the lesson (its index), and the element-id list entry of a line (the stand-in keeps
	/// the lines in that order).</summary>
	internal static unsafe int GetTeacherPosition(CUnt* pUnt, CLe* pTeacher) => IndexOf(&pUnt->KoppZeilen, avcb(pUnt, pTeacher));
	internal static unsafe int GetIntListAt(NativeIntList* pList, int index) => index < pList->m_nSize ? (int)(*pList)[index] : index;

	internal static unsafe void SetFach(CUnt* pUnt, int index, CFa* pFach, int unused) => ((CKoppZeile*)pUnt->KoppZeilen[index])->m_pFach = (int)pFach;

	internal static unsafe void SetPeriodsPerWeek(CUnt* pUnt, int flags) => avnk(pUnt, flags);

	internal static unsafe CElement* GetRoomElement(CURaum* pURaum, int which) => avni(pURaum, which);

	/// <summary>The lesson's periods changed: its lines' values follow its periods a week (a yearly lesson's lines have
	/// none), as the loader and a new lesson set them, and the lesson is posted as altered.</summary>
	internal static unsafe void RecalculatePeriods(CUnt* pUnt, int flags)
	{
		for (int i = 0; i < pUnt->KoppZeilen.m_nSize; i++)
		{
			((CKoppZeile*)pUnt->KoppZeilen[i])->m_lWert = pUnt->m_byDistribution == 1 ? 0 : pUnt->m_iPerAnz * 100000;
		}
		avnk(pUnt, flags);
		NotificationUtil.NotifyLessonChanged(null, pUnt, CausingAction.Altered);
	}

	internal static unsafe CKoppZeile* FindCoupling(CUnt* pUnt, CLe* pTeacher) => avcb(pUnt, pTeacher);
	internal static unsafe int GetElementValue(CUnt* pUnt, CElement* pElement, int index, int mode) => avch((int)pUnt, pElement, index, mode);
	internal static unsafe void SetCouplingSubject(CUnt* pUnt, int index, CFa* pFach, int unused) => SetFach(pUnt, index, pFach, unused);

	internal static unsafe CElement* GetURaumElement(CURaum* pURaum, int which) => avni(pURaum, which);

	/// <summary>The lesson a period belongs to.</summary>
	internal static unsafe CUnt* GetUntOfStunde(CSpStu* pStunde)
	{
		for (int i = 0; i < pUntDat->m_arUnt.m_nSize; i++)
		{
			CUnt* pUnt = (CUnt*)pUntDat->m_arUnt[i];
			if ((int)pStunde >= pUnt->UntSInd.pFirstElement && (int)pStunde < pUnt->UntSInd.pFirstElement + pUnt->UntSInd.AnzElemente * sizeof(CSpStu))
			{
				return pUnt;
			}
		}
		return null;
	}

	/// <summary>A new period at the end of the lesson's periods, not placed yet.</summary>
	internal static unsafe CSpStu* NewStunde(CUnt* pUnt)
	{
		if (pUnt->UntSInd.AnzElemente == pUnt->UntSInd.m_nMaxSize)
		{
			int capacity = pUnt->UntSInd.m_nMaxSize * 2 + 4;
			CSpStu* data = (CSpStu*)NativeHeap.Alloc((uint)(capacity * sizeof(CSpStu)));
			Buffer.MemoryCopy((void*)pUnt->UntSInd.pFirstElement, data, capacity * sizeof(CSpStu), pUnt->UntSInd.AnzElemente * sizeof(CSpStu));
			NativeHeap.Free((void*)pUnt->UntSInd.pFirstElement);
			pUnt->UntSInd.pFirstElement = (int)data;
			pUnt->UntSInd.m_nMaxSize = capacity;
		}
		avnk(pUnt, 0);
		return (CSpStu*)pUnt->UntSInd.pFirstElement + pUnt->UntSInd.AnzElemente++;
	}

	/// <summary>The first slot of the grid with the period of the day.</summary>
	internal static unsafe JeStu* GetTimeGridPeriod(CZeit* pZeit, int stunde)
	{
		for (int i = 1; i < pZeit->m_arStunden.AnzElemente; i++)
		{
			if (((JeStw*)pZeit->m_arStunden.pFirstElement + i)->m_nStunde == stunde)
			{
				return (JeStu*)((JeStw*)pZeit->m_arStunden.pFirstElement + i);
			}
		}
		return null;
	}

	/// <summary>The lesson's dates: its own where it has them, else the school year's.</summary>
	internal static unsafe CDatumsBereich* GetTimeRange(CUnt* pUnt)
	{
		pUnt->m_zeitBereich.m_von = (pUnt->m_bDateFlags & 2) == 0 ? BinDatum(pUnt->ZeitRaum.m_zeBegDat) : pDatum->m_von;
		pUnt->m_zeitBereich.m_bis = (pUnt->m_bDateFlags & 1) == 0 ? BinDatum(pUnt->ZeitRaum.m_zeEndDat) : pDatum->m_bis;
		return (CDatumsBereich*)&pUnt->m_zeitBereich;
	}

	private static CBinDatum BinDatum(int date) => new CBinDatum { m_nJahr = date / 10000, m_nMonat = date / 100 % 100, m_nTag = date % 100 };

	internal static unsafe int FindPeriodIndex(NativePtrList* pPerioden, CPeriode* pPeriode) => IndexOf(pPerioden, pPeriode);

	/// <summary>The version of the lesson (the lesson of its lesson number) in the horizon at the index.</summary>
	internal static unsafe CUnt* GetLessonVersionForGivenTime(CUnt* pUnt, int index)
	{
		CPeriode* pPeriode = index >= 0 && index < pPerioden->m_arPerioden.m_nSize ? (CPeriode*)pPerioden->m_arPerioden[index] : null;
		for (int i = 0; pPeriode != null && i < pUntDat->m_arUnt.m_nSize; i++)
		{
			CUnt* pVersion = (CUnt*)pUntDat->m_arUnt[i];
			if (pVersion->m_nUntNr == pUnt->m_nUntNr && pVersion->m_nPeriode == pPeriode->m_nNummer)
			{
				return pVersion;
			}
		}
		return null;
	}

	/// <summary>The substituted lesson: the line of the current horizon with the absent teacher and the old subject.</summary>
	internal static unsafe CKoppZeile* GetSubstitutionLesson(CVertretung* pVertretung, int unused)
	{
		for (int i = 0; i < pUntDat->m_arUnt.m_nSize; i++)
		{
			CUnt* pUnt = (CUnt*)pUntDat->m_arUnt[i];
			CKoppZeile* pKoppZeile = pPerioden->pPrd != null && pUnt->m_nPeriode == pPerioden->pPrd->m_nNummer ? avcb(pUnt, pVertretung->pErsetzptLe) : null;
			if (pKoppZeile != null && pKoppZeile->m_pFach == pVertretung->m_pVtrAltesFach)
			{
				return pKoppZeile;
			}
		}
		return null;
	}

	/// <summary>The week's time grid as the document's first grid.</summary>
	internal static unsafe JeStu* GetTimeGridPeriod(CZeiten* pZeiten, int stunde) => GetTimeGridPeriod(parZeit, stunde);
}

namespace Fenmelor.Util
{
	internal static unsafe partial class NetUtils
	{
		public static DateTime ConvertBinDatToDateTime(CBinDatum* date) => new DateTime(date->m_nJahr, date->m_nMonat, date->m_nTag);

		/// <summary>The native record of an element of the document.</summary>
		public static CLe* GetNativeElement(ISchedulableResource resource) => (CLe*)((INativeWrapper)resource).GetNativeAddress();
		public static CLe* GetNativeTeacher(ISchedulableResource resource) => GetNativeElement(resource);
		public static CKla* GetNativeClass(ISchedulableResource resource) => (CKla*)GetNativeElement(resource);
	}
}
