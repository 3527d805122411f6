// Stand-in for Microsoft's MFC/ATL runtime and the C++ runtime the program's native core is built on (not in
// the repository): the classes the managed half reaches, laid out as in the 32-bit program (pointers are
// 4-byte slots on the stand-in's heap), and the runtime functions it calls.
using System;
using System.Runtime.InteropServices;
using Fenmelor.NativeCore;

/// <summary>MFC's CObject: the base of the native classes; only its address is used.</summary>
public struct CObject { }

/// <summary>MFC's CPtrArray: vtable slot, data (4-byte slots), size, capacity, growth.</summary>
[StructLayout(LayoutKind.Explicit, Size = 20)]
public unsafe struct CPtrArray
{
	[FieldOffset(4)] public int m_pData;
	[FieldOffset(8)] public int m_nSize;
	[FieldOffset(12)] public int m_nMaxSize;

	public void* this[int index] => (void*)((int*)m_pData)[index];
}

internal partial class Module1
{
	internal static unsafe void* @new(uint size) => NativeHeap.Alloc(size);

	internal static unsafe void delete(void* block, uint size) => NativeHeap.Free(block);

	/// <summary>delete on a CObject: its virtual destructor frees it, whatever its class.</summary>
	internal static unsafe void DeleteObject(CObject* pObject) => NativeHeap.Free(pObject);

	internal static void AfxThrowInvalidArgException() => throw new ArgumentException("Invalid argument.");

	/// <summary>CPtrArray::SetAtGrow: sets the slot, growing the array (doubling its capacity) when needed.</summary>
	internal static unsafe void auzy(CPtrArray* array, int index, void* element)
	{
		if (index >= array->m_nMaxSize)
		{
			int capacity = Math.Max(index + 1, array->m_nMaxSize * 2);
			int* data = (int*)NativeHeap.Alloc((uint)capacity * 4);
			for (int i = 0; i < array->m_nSize; i++)
			{
				data[i] = ((int*)array->m_pData)[i];
			}
			NativeHeap.Free((void*)array->m_pData);
			array->m_pData = (int)data;
			array->m_nMaxSize = capacity;
		}
		((int*)array->m_pData)[index] = (int)element;
		array->m_nSize = Math.Max(array->m_nSize, index + 1);
	}
}

namespace ATL
{
	/// <summary>ATL's CStringW: a 4-byte slot holding the zero-terminated UTF-16 text.</summary>
	public struct CStringW { public int m_pszData; }

	/// <summary>ATL's CStringA: a 4-byte slot holding zero-terminated 8-bit text.</summary>
	public struct CStringA { public int m_pszData; }

	public struct CString { }
}

namespace Microsoft.VisualC.MFC
{
	/// <summary>MFC's CWinFormsControlSite (afxwinforms): the host of a managed control in a native window.</summary>
	public struct CWinFormsControlSite { }
}
