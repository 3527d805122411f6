// Stand-in for the native grid of the program's native core (not in the repository): its rows (the texts
// of their cells), its column lists and its sort setting, as far as the managed comparers reach them.
using System;
using System.Runtime.InteropServices;
using ATL;
using Fenmelor.Util;

public enum UntisGridColumnSortSettings { SortSettingsNone, SortSettingsAscending, SortSettingsDescending }

/// <summary>A native grid row: the texts of its cells (4-byte CString slots), by column.</summary>
[StructLayout(LayoutKind.Explicit, Size = 8)]
public struct CUntisGridRow
{
	[FieldOffset(0)] public int m_arCells;
	[FieldOffset(4)] public int m_nCells;
}

/// <summary>A list of grid columns (a CPtrArray of column numbers).</summary>
[StructLayout(LayoutKind.Explicit, Size = 20)]
public struct GridColumnList
{
	[FieldOffset(4)] public int m_pData;
	[FieldOffset(8)] public int m_nSize;
}

internal partial class Module1
{
	/// <summary>The native row a grid row's user data points at.</summary>
	internal static unsafe CUntisGridRow* RowFromUserData(object userData) => userData is IntPtr row ? (CUntisGridRow*)row : null;

	/// <summary>The columns decide in their order: the first whose cell texts differ gives the result.</summary>
	internal static unsafe int CompareGridRows(GridColumnList* columns, CUntisGridRow* x, CUntisGridRow* y)
	{
		for (int i = 0; columns != null && i < columns->m_nSize; i++)
		{
			int column = ((int*)columns->m_pData)[i];
			int result = string.Compare(CellText(x, column), CellText(y, column), StringComparison.CurrentCulture);
			if (result != 0)
			{
				return result;
			}
		}
		return 0;
	}

	private static unsafe string CellText(CUntisGridRow* row, int column)
	{
		return column < row->m_nCells ? NetUtils.ConvertCStringToManaged((CStringW*)row->m_arCells + column) : "";
	}
}
