// Stand-in for the native grid side of the program's native MFC core (not in the repository): the grid
// windows that host the managed grid controls, their context menus, and the functions the grid glue
// calls on them.
using System.Runtime.InteropServices;
using ATL;

namespace Fenmelor.MFC
{
	/// <summary>A context menu of a grid cell: its entries (a CPtrArray of CContextMenuEntry).</summary>
	[StructLayout(LayoutKind.Explicit, Size = 24)]
	public struct CContextMenu { [FieldOffset(4)] public CPtrArray m_arEntries; }

	/// <summary>An entry of a context menu: its text and whether it is checked.</summary>
	[StructLayout(LayoutKind.Explicit, Size = 28)]
	public struct CContextMenuEntry { [FieldOffset(0)] public ScalarBox m_strText; [FieldOffset(24)] public int m_bChecked; }
}
