// Stand-in for the global data of the program's native core (not in the repository): the document's
// global blocks the managed half reads, allocated on the stand-in's heap at their native sizes, and the
// native functions over them, each doing the least its caller needs.
using System.Runtime.InteropServices;
using ATL;
using Fenmelor.NativeCore;

/// <summary>The document's global data (pDaten).</summary>
[StructLayout(LayoutKind.Explicit, Size = 64)]
public unsafe struct CDaten
{
	[FieldOffset(0)] public int m_bVtrModus;
}

/// <summary>The elements of one kind: their number and the array of their records.</summary>
[StructLayout(LayoutKind.Explicit, Size = 64)]
public unsafe struct CElementDaten
{
	[FieldOffset(0)] public int nAnzElemente;
}

/// <summary>The element database: the last id and sort key handed out.</summary>
public struct CDb_Element
{
	public int m_nLastId;
	public int m_nLastSortKey;
}

/// <summary>A progress dialog: its position.</summary>
public struct CProgressDlg
{
	public int m_nPos;
}

/// <summary>An exchange record of the data sync: one text per field id.</summary>
[StructLayout(LayoutKind.Sequential, Size = 256)]
public struct CXchgData { }

internal static unsafe class NativeModule
{
	public static CDaten* pDaten => Module1.pDaten;
	public static CElementDaten* pMin => Module1.pMin;
}

internal partial class Module1
{
	internal static unsafe CDaten* pDaten = (CDaten*)NativeHeap.Alloc((uint)sizeof(CDaten));
	internal static unsafe CElementDaten* pMin = (CElementDaten*)NativeHeap.Alloc((uint)sizeof(CElementDaten));

	internal static unsafe void GetNewPair(CDb_Element* pDbElement, int* id, int* sortKey)
	{
		*id = ++pDbElement->m_nLastId;
		*sortKey = ++pDbElement->m_nLastSortKey;
	}

	internal static unsafe void StepIt(CProgressDlg* pProgressDlg) => pProgressDlg->m_nPos++;

	internal static unsafe ScalarBox* GetXchgField(CXchgData* pXchgData, int id) => (ScalarBox*)pXchgData + id;

	/// <summary>Copy and destruction of the native value types k::sKoppZeil (24 bytes) and std's 12-byte value.</summary>
	internal static unsafe void amqx(void* destination, void* source) => System.Buffer.MemoryCopy(source, destination, 24, 24);
	internal static unsafe void amqy(void* instance) { }
	internal static unsafe void xoh(void* destination, void* source) => System.Buffer.MemoryCopy(source, destination, 12, 12);
	internal static unsafe void xox(void* instance) { }
}
