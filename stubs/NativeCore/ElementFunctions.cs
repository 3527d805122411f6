// Stand-in for the native core's functions over its element records (not in the repository): byte lists,
// lookups of elements by number and their managed wrappers, dates; each does the least its callers need.
global using CUntisMDIChildWnd = CPelratroMDIChildWnd;
global using CSulergruppeContainer = CPtrArray;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Fenmelor.MFC.DataModel;
using Fenmelor.Model.Timetabling;
using Fenmelor.Util;

/// <summary>A date: year, month, day.</summary>
public struct CBinDatum { public int m_nJahr; public int m_nMonat; public int m_nTag; }

/// <summary>A date range: first and last day.</summary>
public struct CDatumsBereich { public CBinDatum m_von; public CBinDatum m_bis; }

/// <summary>A horizon (a period of the timetable): its name, first and last day (yyyymmdd) and number.</summary>
[StructLayout(LayoutKind.Explicit, Size = 44)]
public struct CPeriode { [FieldOffset(4)] public ATL.CStringW m_strName; [FieldOffset(12)] public int m_datVon; [FieldOffset(16)] public int m_datBis; [FieldOffset(41)] public byte m_nNummer; }

/// <summary>The school year's dates (pDatum): first day (yyyymmdd) at 0, first and last day at 4 and 16, last day at 28,
/// the official school start (Luxembourg) at 32, school days a week at 36, holidays (CDatumsBereich*) at 40, the school
/// year's date range at 144.</summary>
[StructLayout(LayoutKind.Explicit, Size = 168)]
public struct CDatum
{
	[FieldOffset(0)] public int m_dat1;
	[FieldOffset(4)] public CBinDatum m_von;
	[FieldOffset(16)] public CBinDatum m_bis;
	[FieldOffset(28)] public int m_dat3;
	[FieldOffset(32)] public int m_datSchulbeginnLux;
	[FieldOffset(36)] public int m_nSchultage;
	[FieldOffset(40)] public CPtrArray m_arFerien;
	[FieldOffset(144)] public CDatumsBereich m_schuljahr;
}

internal partial class Module1
{
	internal static unsafe CDatum* pDatum = (CDatum*)Fenmelor.NativeCore.NativeHeap.Alloc((uint)sizeof(CDatum));

	internal static unsafe int IndexOf(CByteArray* array, byte value)
	{
		for (int i = 0; i < array->Leng; i++)
		{
			if (((byte*)array->m_pData)[i] == value)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>Inserts the value at the index (CByteArray::InsertAt).</summary>
	internal static unsafe void InsertByteAt(CByteArray* array, int index, byte value)
	{
		if (array->Leng == array->m_nMaxSize)
		{
			byte* data = (byte*)Fenmelor.NativeCore.NativeHeap.Alloc((uint)array->m_nMaxSize * 2 + 8);
			Buffer.MemoryCopy((void*)array->m_pData, data, array->Leng, array->Leng);
			Fenmelor.NativeCore.NativeHeap.Free((void*)array->m_pData);
			array->m_pData = (int)data;
			array->m_nMaxSize = array->m_nMaxSize * 2 + 8;
		}
		byte* bytes = (byte*)array->m_pData;
		for (int i = array->Leng; i > index; i--)
		{
			bytes[i] = bytes[i - 1];
		}
		bytes[index] = value;
		array->Leng++;
	}

	/// <summary>Removes the value's first occurrence.</summary>
	internal static unsafe void RemoveByteValue(CByteArray* array, byte value)
	{
		int index = IndexOf(array, value);
		if (index >= 0)
		{
			byte* bytes = (byte*)array->m_pData;
			for (int i = index + 1; i < array->Leng; i++)
			{
				bytes[i - 1] = bytes[i];
			}
			array->Leng--;
		}
	}

	internal static unsafe void avgn(CByteArray* array, int index, byte value) => InsertByteAt(array, index, value);
	internal static unsafe void stk_ins(CByteArray* array, int index, byte value) => InsertByteAt(array, index, value);
	internal static unsafe void avgo(CByteArray* array, byte value) => RemoveByteValue(array, value);
	internal static unsafe void stk_del(CByteArray* array, byte value) => RemoveByteValue(array, value);

	/// <summary>CByteArray::RemoveAll.</summary>
	internal static unsafe void avca(CByteArray* array)
	{
		Fenmelor.NativeCore.NativeHeap.Free((void*)array->m_pData);
		array->m_pData = array->Leng = array->m_nMaxSize = 0;
	}

	/// <summary>The destructors of classes that own nothing on the stand-in's heap.</summary>
	internal static unsafe void wky(CKoppZeile* pKoppZeile) { }
	internal static unsafe void xgm(LBef* pBef) { }
	internal static unsafe void aapr(void* pInfo) { }

	/// <summary>The question-mark teacher: the placeholder whose short name starts with '?'.</summary>
	internal static unsafe int avny(NativeTeacher* pTeacher) => NetUtils.ConvertCStringToManaged(&((CElement*)pTeacher)->m_atlKurz).StartsWith("?") ? 1 : 0;

	internal static unsafe int IsTeacherHidden(NativeTeacher* pTeacher) => pTeacher->m_bVerborgen;

	/// <summary>The element of the kind with the number in the data source, or null.</summary>
	internal static unsafe CElement* FindElement(char typ, int number, int DatenArt)
	{
		CElementDaten* pDaten = GetElementDaten(typ, DatenArt);
		for (int i = 0; i < pDaten->nAnzElemente; i++)
		{
			if (((CElement*)pDaten->m_arElemente[i])->m_iIndexSchl == number)
			{
				return (CElement*)pDaten->m_arElemente[i];
			}
		}
		return null;
	}

	internal static unsafe ITTRoom xcx(CRaum* pRoom, int DatenArt) => pRoom == null ? null : new TTRoomWrapper(pRoom, DatenArt);
	internal static unsafe ITTRoom xcx(int number, int DatenArt) => xcx((CRaum*)FindElement('R', number, DatenArt), DatenArt);
	internal static unsafe ITTRoom GetRoom(int number, int DatenArt) => xcx(number, DatenArt);
	internal static unsafe ITTRoomGroup xcy(CRaumGruppe* pGroup, int DatenArt) => pGroup == null ? null : new TTRoomGroupWrapper(pGroup, DatenArt);
	internal static unsafe ITTRoomGroup xcy(int number, int DatenArt) => xcy((CRaumGruppe*)FindElement('r', number, DatenArt), DatenArt);
	internal static unsafe ITTClass xcu(int number, int DatenArt) { CElement* p = FindElement('K', number, DatenArt); return p == null ? null : new TTClassWrapper((ClassRecord*)p, DatenArt); }
	internal static unsafe Fenmelor.Model.Administration.IClass xcv(int number, int DatenArt) { CElement* p = FindElement('K', number, DatenArt); return p == null ? null : new ClassWrapper((ClassRecord*)p, DatenArt); }
	internal static unsafe ITTDepartment GetDepartment(int number, int DatenArt) { CElement* p = FindElement('M', number, DatenArt); return p == null ? null : new TTDepartmentWrapper((NativeDepartment*)p, DatenArt); }
	internal static unsafe IEnumerable<ITTDepartment> GetDepartments(int number, int DatenArt) => GetDepartment(number, DatenArt) is ITTDepartment department ? new[] { department } : new ITTDepartment[0];
	internal static unsafe ITTLessonsTable GetLessonsTable(int number, int DatenArt) { CElement* p = FindElement('S', number, DatenArt); return p == null ? null : new TTLessonsTableWrapper((CStTafel*)p, DatenArt); }

	/// <summary>The lesson group's own date range, or null when it has none.</summary>
	internal static unsafe CDatumsBereich* avfm(NativeGroup* pGroup, int index) => pGroup->m_bEigenerZeitraum != 0 ? &pGroup->m_zeitraum : null;

	/// <summary>The first student group of a list of them, or null.</summary>
	internal static unsafe CSulergruppe* avmf(CSulergruppeContainer* pGroups) => pGroups->m_nSize > 0 ? (CSulergruppe*)(*pGroups)[0] : null;

	/// <summary>A horizon's first and last day.</summary>
	internal static unsafe int avmb(CPeriode* pPeriode) => pPeriode->m_datVon;
	internal static unsafe int avma(CPeriode* pPeriode) => pPeriode->m_datBis;

	/// <summary>An event's start and end time (hhmm).</summary>
	internal static unsafe int avmg(CVeranstaltung* pEvent, int index) => pEvent->m_nVonZeit;
	internal static unsafe int avmh(CVeranstaltung* pEvent, int index) => pEvent->m_nBisZeit;
}
