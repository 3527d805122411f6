// Stand-in for the global data of the program's native core (not in the repository): the document's
// global blocks the managed half reads, allocated on the stand-in's heap at their native sizes, and the
// native functions over them, each doing the least its caller needs.
using System.Runtime.InteropServices;
using ATL;
using Fenmelor.MFC.Notification;
using Fenmelor.NativeCore;
using Fenmelor.Notification;
using Fenmelor.MFC.Services;

/// <summary>The document's global data (pDaten): the planning mode, whether the document changed, the department shown and
/// the lesson sequences.</summary>
[StructLayout(LayoutKind.Explicit, Size = 64)]
public unsafe struct CDaten
{
	[FieldOffset(0)] public int m_bVtrModus; [FieldOffset(4)] public int m_bModified; [FieldOffset(8)] public int nAktEinrichtung; [FieldOffset(12)] public int m_pAbtGlb; [FieldOffset(16)] public CPtrArray m_sStPool;

	/// <summary>The department the program shows (null: all).</summary>
	public CAbt* pAbtGlb { get => (CAbt*)m_pAbtGlb; set => m_pAbtGlb = (int)value; }
}

/// <summary>The elements of one kind: their sort format, type letter, records (nAnzElemente is their number) and whether they changed.</summary>
[StructLayout(LayoutKind.Explicit, Size = 44)]
public unsafe partial struct CElementDaten
{
	[FieldOffset(4)] public NativeFormat m_fxSortierung;
	[FieldOffset(8)] public sbyte m_chTyp;
	[FieldOffset(12)] public int m_nDatenArt;
	[FieldOffset(16)] public CPtrArray m_arElemente;
	[FieldOffset(24)] public int nAnzElemente;
	[FieldOffset(36)] public int m_bModified;
}

/// <summary>The element database: the last id and sort key handed out.</summary>
public struct CDb_Element { public int m_nLastId; public int m_nLastSortKey; }

/// <summary>A progress dialog: its position.</summary>
public struct CProgressDlg { public int m_nPos; }

/// <summary>An exchange record of the data sync: one text per field id.</summary>
[StructLayout(LayoutKind.Sequential, Size = 256)]
public struct CXchgData { }

internal static unsafe partial class NativeModule
{
	public static CDaten* pDaten => Module1.pDaten;
	public static CElementDaten* pMin => Module1.pMin;
	public static CElementDaten* pAbtDat => Module1.GetElementDaten('M', CEnvironmentService.MainDatenArt);
	public static CElementDaten* pGangDat => Module1.GetElementDaten('H', CEnvironmentService.MainDatenArt);
	public static CElementDaten* pStTafelDat => Module1.GetElementDaten('S', CEnvironmentService.MainDatenArt);
	public static CElementDaten* pGruDat => Module1.GetElementDaten('G', CEnvironmentService.MainDatenArt);
	public static CElementDaten* pExElDat => Module1.GetElementDaten('X', CEnvironmentService.MainDatenArt);
	public static CElementDaten* pBeschreibungDat => Module1.GetElementDaten('=', CEnvironmentService.MainDatenArt);

	public static void UpdateNativeElement(CElement* pElement) => Module1.UpdateElement(pElement);
	public static void UpdateNativeData(CElementDaten* pElementDaten) => Module1.SaveElementData(pElementDaten);
	public static int DeleteNativeElement(CElement* pElement, int bConfirm) => Module1.DeleteElement(pElement, bConfirm);
	public static Fenmelor.Model.Timetabling.ITTDepartment DepartmentToManaged(int number, int DatenArt) => Module1.GetDepartment(number, DatenArt);
}

internal partial class Module1
{
	internal static unsafe CDaten* pDaten = (CDaten*)NativeHeap.Alloc((uint)sizeof(CDaten));
	internal static unsafe CElementDaten* pMin = (CElementDaten*)NativeHeap.Alloc((uint)sizeof(CElementDaten));
	internal static unsafe CBildsirm* pBildsirm = (CBildsirm*)NativeHeap.Alloc((uint)sizeof(CBildsirm));
	private static readonly System.Collections.Generic.Dictionary<(char, int), System.IntPtr> s_elementDaten = new System.Collections.Generic.Dictionary<(char, int), System.IntPtr>();

	internal static unsafe CElementDaten* pSulergruppeDat => GetElementDaten('#', CEnvironmentService.MainDatenArt);
	internal static unsafe CElementDaten* pStudentDat => GetElementDaten('T', CEnvironmentService.MainDatenArt);
	internal static unsafe CElementDaten* pExElDat => GetElementDaten('X', CEnvironmentService.MainDatenArt);
	internal static unsafe CElementDaten* pAbsenzGrundDat => GetElementDaten('W', CEnvironmentService.MainDatenArt);
	internal static unsafe CElementDaten* pReduktionsGrundDat => GetElementDaten('E', CEnvironmentService.MainDatenArt);
	internal static unsafe CElementDaten* pLehrerGruppeDat => GetElementDaten('l', CEnvironmentService.MainDatenArt);

	/// <summary>The elements of the kind (type letter) in the data source (DatenArt).</summary>
	internal static unsafe CElementDaten* GetElementDaten(char typ, int DatenArt)
	{
		lock (s_elementDaten)
		{
			if (!s_elementDaten.TryGetValue((typ, DatenArt), out System.IntPtr daten))
			{
				CElementDaten* pDaten = (CElementDaten*)NativeHeap.Alloc((uint)sizeof(CElementDaten));
				pDaten->m_chTyp = (sbyte)typ;
				pDaten->m_nDatenArt = DatenArt;
				s_elementDaten[(typ, DatenArt)] = daten = (System.IntPtr)pDaten;
			}
			return (CElementDaten*)daten;
		}
	}

	/// <summary>The elements' data an element belongs to (of its type letter), or null.</summary>
	private static unsafe CElementDaten* DatenOf(CElement* pElement, out int index)
	{
		lock (s_elementDaten)
		{
			foreach (var entry in s_elementDaten)
			{
				CElementDaten* pDaten = (CElementDaten*)entry.Value;
				if (pDaten->m_chTyp == pElement->m_chTyp && (index = IndexOf(&pDaten->m_arElemente, pElement)) >= 0)
				{
					return pDaten;
				}
			}
		}
		index = -1;
		return null;
	}

	internal static unsafe int IndexOf(CPtrArray* array, void* element)
	{
		for (int i = 0; i < array->m_nSize; i++)
		{
			if ((*array)[i] == element)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>Adds the element at the end of its kind's data (as a document is read: no change is posted).</summary>
	internal static unsafe void AppendElement(CElementDaten* pElementDaten, CElement* pElement)
	{
		pElement->m_chTyp = pElementDaten->m_chTyp;
		auzy(&pElementDaten->m_arElemente, pElementDaten->m_arElemente.m_nSize, pElement);
		SaveElementData(pElementDaten);
	}

	/// <summary>Adds a new element at the end of its kind's data and posts it as new (the element changes below are
	/// posted through NotificationUtil, as the native core did).</summary>
	internal static unsafe void AddElement(CElementDaten* pElementDaten, CElement* pElement)
	{
		AppendElement(pElementDaten, pElement);
		NotificationUtil.NotifyElementChanged(null, pElement, CausingAction.New);
	}

	/// <summary>Removes the element from its data, posts it as deleted and frees it; -1 when it belongs to none.</summary>
	internal static unsafe int DeleteElement(CElement* pElement, int bConfirm)
	{
		CElementDaten* pDaten = DatenOf(pElement, out int index);
		if (pDaten == null)
		{
			return -1;
		}
		int* data = (int*)pDaten->m_arElemente.m_pData;
		for (int i = index + 1; i < pDaten->m_arElemente.m_nSize; i++)
		{
			data[i - 1] = data[i];
		}
		pDaten->m_arElemente.m_nSize--;
		SaveElementData(pDaten);
		NotificationUtil.NotifyElementChanged(null, pElement, CausingAction.Deleted);
		NativeHeap.Free(pElement);
		return 0;
	}

	internal static unsafe void UpdateElement(CElement* pElement)
	{
		pDaten->m_bModified = 1;
		NotificationUtil.NotifyElementChanged(null, pElement, CausingAction.Altered);
	}

	internal static unsafe void SaveElementData(CElementDaten* pElementDaten)
	{
		pElementDaten->m_bModified = 1;
		pDaten->m_bModified = 1;
	}

	internal static unsafe void SetElementModified(CElement* pElement) => UpdateElement(pElement);

	internal static unsafe void SetDataModified(CElementDaten* pElementDaten) => SaveElementData(pElementDaten);

	internal static unsafe int avge(CElement* pElement, int bConfirm) => DeleteElement(pElement, bConfirm);

	internal static unsafe void avgd(CElement* pElement) => UpdateElement(pElement);

	internal static unsafe void avgc(CElementDaten* pElementDaten) => SaveElementData(pElementDaten);

	/// <summary>The sort key of an element: its place among the elements of its kind.</summary>
	internal static unsafe int GetSortKey(NativeFormat* fpSortierung, CElement* pElement)
	{
		DatenOf(pElement, out int index);
		return index;
	}

	internal static unsafe int wrz(NativeFormat* fpSortierung, CElement* pElement) => GetSortKey(fpSortierung, pElement);

	internal static unsafe void GetNewPair(CDb_Element* pDbElement, int* id, int* sortKey)
	{
		*id = ++pDbElement->m_nLastId;
		*sortKey = ++pDbElement->m_nLastSortKey;
	}

	internal static unsafe void StepIt(CProgressDlg* pProgressDlg) => pProgressDlg->m_nPos++;

	internal static unsafe CStringW* GetXchgField(CXchgData* pXchgData, int id) => (CStringW*)pXchgData + id;

	/// <summary>Copy and destruction of the native value types k::sKoppZeil (24 bytes) and std's 12-byte value.</summary>
	internal static unsafe void amqx(void* destination, void* source) => System.Buffer.MemoryCopy(source, destination, 24, 24);
	internal static unsafe void amqy(void* instance) { }
	internal static unsafe void xoh(void* destination, void* source) => System.Buffer.MemoryCopy(source, destination, 12, 12);
	internal static unsafe void xox(void* instance) { }
}
