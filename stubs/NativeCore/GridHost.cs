// Stand-in for the native grid side of the program's native MFC core (not in the repository): the native
// grid windows that host the managed grid controls (their state words, control site, timer and event
// router in the 32-bit layout), the grids' context menus, and the functions the grid glue calls on them.
// Managed objects a native block holds are kept as handles in 4-byte slots (msclr's gcroot).
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ATL;
using C1.Win.C1FlexGrid;
using Fenmelor.Forms.UntisGrid;
using Fenmelor.NativeCore;
using Microsoft.VisualC.MFC;
using Fenmelor.MFC.Services;

public enum UntisGridMouseButtonType { MouseButtonNone, MouseButtonLeft, MouseButtonRight }
public enum UntisGridKeyType { KeyTypeNone, KeyTypeShift, KeyTypeControl }
public enum UntisGridDragDropEffects { DragDropEffectsNone, DragDropEffectsCopy, DragDropEffectsMove, DragDropEffectsLink, DragDropEffectsScroll, DragDropEffectsAll }
public enum UntisGridAlignmentSettings { AlignmentSettingsLeft, AlignmentSettingsCenter, AlignmentSettingsRight }

/// <summary>
/// The native window of a simple grid: its mode (1544), whether mouse moves are held back (1568), the host
/// of the managed grid (1656), its control site (1772), the flags its timer works on (1784 to 1792), whether
/// its events are wired (1800), its timer (1820) and its event router (1856).
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 1860)]
public struct CUntisSimpleGridC1Flex
{
	[FieldOffset(1544)] public int m_nMode; [FieldOffset(1568)] public int m_bNoMouseMove; [FieldOffset(1656)] public ManagedGridHost m_host; [FieldOffset(1772)] public int m_pSite;
	[FieldOffset(1784)] public int m_bTimerArmed; [FieldOffset(1788)] public int m_bTimerFired; [FieldOffset(1792)] public int m_bTimerHeld; [FieldOffset(1800)] public int m_bEventsWired;
	[FieldOffset(1820)] public GridTimer m_timer; [FieldOffset(1856)] public GridEventRouter m_router;
}

/// <summary>The native grid view of a mask: its mask (8), its managed grid (a handle, 12) and its columns (the CUntisGrid at 1528).</summary>
[StructLayout(LayoutKind.Explicit, Size = 1556)]
public unsafe struct CUntisGridC1Flex
{
	[FieldOffset(8)] public int m_pMaske; [FieldOffset(12)] public int m_hGrid; [FieldOffset(1528)] public CUntisGrid m_grid;

	public CMaske* pMaske => (CMaske*)m_pMaske;
	public C1FlexGridBase pc1FlexGridCell => (C1FlexGridBase)NativeHandles.Target(m_hGrid);
}

/// <summary>A native grid's columns.</summary>
public struct CUntisGrid { public ARRAY_GridColumnArr m_arColumns; }

/// <summary>An array of grid columns (a CTypedPtrArray of CUntisGridColumn, laid out as CPtrArray).</summary>
[StructLayout(LayoutKind.Explicit, Size = 20)]
public unsafe struct ARRAY_GridColumnArr { [FieldOffset(4)] public int m_pData; [FieldOffset(8)] public int m_nSize; }

public struct CUntisGridColumn { }

/// <summary>The host of a managed grid in a native window: the grid's handle.</summary>
public struct ManagedGridHost { public int m_hGrid; }

/// <summary>A native window's timer: the timer's handle.</summary>
public struct GridTimer { public int m_hTimer; }

/// <summary>
/// The event router of a native grid window (msclr's delegate map): the handle of its proxy, whose handlers
/// call the window's own handlers. Those of the native window itself are not there, but for its sorting on a header
/// click; the grid glue's own (paint, mouse move, drag, timer) are called.
/// </summary>
public struct GridEventRouter
{
	public int m_hProxy;

	public unsafe class delegate_proxy_type
	{
		private readonly CUntisSimpleGridC1Flex* m_pGrid;

		public delegate_proxy_type(CUntisSimpleGridC1Flex* pGrid) { m_pGrid = pGrid; }

		public void OnGridPaint(object sender, PaintEventArgs e) => Module1.RefreshGridOnPaint(m_pGrid, sender, e);
		public void OnMouseMove(object sender, MouseEventArgs e) => Module1.ForwardMouseEvent(m_pGrid, sender, e);
		public void OnOLEQueryContinueDrag(object sender, QueryContinueDragEventArgs e) => Module1.HandleOleQueryContinueDrag(m_pGrid, sender, e);
		public void OnTimer(object sender, System.EventArgs e) => Module1.HandleTimerTick(m_pGrid, sender, e);
		public void OnAfterEdit(object sender, RowColEventArgs e) { } public void OnBeforeEdit(object sender, RowColEventArgs e) { } public void OnSetupEditWindow(object sender, RowColEventArgs e) { }
		public void OnStartEdit(object sender, RowColEventArgs e) { } public void OnLeaveEdit(object sender, RowColEventArgs e) { } public void OnValidateEdit(object sender, ValidateEditEventArgs e) { }
		public void OnKeyUpEdit(object sender, KeyEditEventArgs e) { } public void OnComboCloseUp(object sender, RowColEventArgs e) { } public void OnCellButtonClick(object sender, RowColEventArgs e) { }
		public void OnCellChecked(object sender, RowColEventArgs e) { } public void OnMouseEnterCell(object sender, RowColEventArgs e) { } public void OnMouseLeaveCell(object sender, RowColEventArgs e) { }
		public void OnBeforeCollapse(object sender, RowColEventArgs e) { } public void OnAfterCollapse(object sender, RowColEventArgs e) { }
		public void OnBeforeResizeColumn(object sender, RowColEventArgs e) { } public void OnAfterResizeColumn(object sender, RowColEventArgs e) { }
		public void OnBeforeResizeRow(object sender, RowColEventArgs e) { } public void OnAfterResizeRow(object sender, RowColEventArgs e) { }
		public void OnBeforeDragColumn(object sender, DragRowColEventArgs e) { } public void OnAfterDragColumn(object sender, DragRowColEventArgs e) { }
		public void OnBeforeDragRow(object sender, DragRowColEventArgs e) { } public void OnAfterDragRow(object sender, DragRowColEventArgs e) { }
		public void OnBeforeSelChange(object sender, RangeEventArgs e) { } public void OnAfterSelChange(object sender, RangeEventArgs e) { } public void OnSelChanged(object sender, System.EventArgs e) { }
		public void OnBeforeScroll(object sender, RangeEventArgs e) { } public void OnAfterScroll(object sender, RangeEventArgs e) { }
		public void OnBeforeSort(object sender, SortColEventArgs e) => Module1.SortGridByHeader(m_pGrid, e); public void OnAfterSort(object sender, SortColEventArgs e) { }
		public void OnEnterCell(object sender, System.EventArgs e) { } public void OnLeaveCell(object sender, System.EventArgs e) { }
		public void OnClick(object sender, System.EventArgs e) { } public void OnDoubleClick(object sender, System.EventArgs e) { }
		public void OnBeforeMouseDown(object sender, BeforeMouseDownEventArgs e) { } public void OnMouseDown(object sender, MouseEventArgs e) { } public void OnMouseUp(object sender, MouseEventArgs e) { }
		public void OnKeyDown(object sender, KeyEventArgs e) { } public void OnKeyPress(object sender, KeyPressEventArgs e) { } public void OnKeyUp(object sender, KeyEventArgs e) { }
		public void OnOLEDragDrop(object sender, DragEventArgs e) { } public void OnOLEDragEnter(object sender, DragEventArgs e) { } public void OnOLEDragOver(object sender, DragEventArgs e) { }
		public void OnOLEDragLeave(object sender, System.EventArgs e) { } public void OnOLEStartDrag(object sender, DragEventArgs e) { } public void OnOLEGiveFeedback(object sender, GiveFeedbackEventArgs e) { }
	}
}

/// <summary>The head of an element as the grids read it: short name (4), colours (136, 140) and type letter (144).</summary>
[StructLayout(LayoutKind.Explicit, Size = 148)]
public struct CElementHeader { [FieldOffset(4)] public CStringW text; [FieldOffset(136)] public int color; [FieldOffset(140)] public int backcolor; [FieldOffset(144)] public sbyte cLegart; }

public unsafe partial struct CElement
{
	[FieldOffset(0)] public CElementHeader Header;

	/// <summary>The data of the element's kind.</summary>
	public CElementDaten* pDaten => Module1.GetElementDaten((char)m_chTyp, CEnvironmentService.MainDatenArt);
}

public partial struct CElementDaten
{
	/// <summary>The number of the text naming the kind (classes, teachers, subjects; 0 for the others).</summary>
	public int iTxt => m_chTyp == 'K' ? 1051 : m_chTyp == 'L' ? 1052 : m_chTyp == 'F' ? 1053 : 0;
}

/// <summary>MFC's CMapStringToPtr: a map from texts to pointers (held as a handle).</summary>
public unsafe struct CMapStringToPtr
{
	public int m_hMap;

	public static CMapStringToPtr* Create(int hashSize)
	{
		CMapStringToPtr* map = (CMapStringToPtr*)NativeHeap.Alloc((uint)sizeof(CMapStringToPtr));
		map->m_hMap = NativeHandles.Alloc(new Dictionary<string, System.IntPtr>(hashSize));
		return map;
	}

	public static void SetAt(CMapStringToPtr* map, char* key, void* value) => ((Dictionary<string, System.IntPtr>)NativeHandles.Target(map->m_hMap))[new string(key)] = (System.IntPtr)value;

	/// <summary>1 and the value when the key is in the map, otherwise 0.</summary>
	public static int Lookup(CMapStringToPtr* map, char* key, void** value)
	{
		bool found = ((Dictionary<string, System.IntPtr>)NativeHandles.Target(map->m_hMap)).TryGetValue(new string(key), out System.IntPtr pointer);
		*value = (void*)pointer;
		return found ? 1 : 0;
	}

	public static void Delete(CMapStringToPtr* map) => NativeHeap.Free(map);
}

/// <summary>MFC's CDWordArray: here the button styles of a multi-button cell, laid out as CPtrArray.</summary>
public struct CDWordArray { }
public struct WindowHandle { }
public struct CUntisGridAppearance { }
public struct CUntisGridHeader { }

public static class CStringWExtensions
{
	/// <summary>ATL's CString::GetBuffer: the text's characters.</summary>
	public static unsafe char* TmpGetBuffer(this CStringW text) => (char*)text.m_pszData;
}

namespace Fenmelor.NativeCore
{
	/// <summary>Handles to managed objects, kept in the 4-byte slots of native blocks (0 is no object).</summary>
	public static class NativeHandles
	{
		private static readonly List<object> s_objects = new List<object>();

		public static int Alloc(object target)
		{
			lock (s_objects)
			{
				s_objects.Add(target);
				return s_objects.Count;
			}
		}

		public static object Target(int handle)
		{
			lock (s_objects)
			{
				return handle == 0 ? null : s_objects[handle - 1];
			}
		}
	}

	public static unsafe class NativeGrids
	{
		/// <summary>A native grid window hosting the grid: its host and control site hold the grid, and it has its timer.</summary>
		public static CUntisSimpleGridC1Flex* Create(UntisSimpleGridC1Flex grid)
		{
			CUntisSimpleGridC1Flex* pGrid = (CUntisSimpleGridC1Flex*)NativeHeap.Alloc((uint)sizeof(CUntisSimpleGridC1Flex));
			int hGrid = NativeHandles.Alloc(grid);
			int* pSite = (int*)NativeHeap.Alloc(4);
			*pSite = hGrid;
			pGrid->m_pSite = (int)pSite;
			pGrid->m_host.m_hGrid = hGrid;
			pGrid->m_timer.m_hTimer = NativeHandles.Alloc(new Timer());
			return pGrid;
		}
	}
}

internal partial class Module1
{
	/// <summary>The control a control site hosts.</summary>
	internal static unsafe Control GetSiteControl(CWinFormsControlSite* pSite) => (Control)NativeHandles.Target(*(int*)pSite);

	internal static unsafe UntisSimpleGridC1Flex GetHostedGrid(ManagedGridHost* pHost) => (UntisSimpleGridC1Flex)NativeHandles.Target(pHost->m_hGrid);

	internal static unsafe Timer GetTimer(GridTimer* pTimer) => (Timer)NativeHandles.Target(pTimer->m_hTimer);

	/// <summary>The proxy of the grid window's event router (made when first asked for).</summary>
	internal static unsafe GridEventRouter.delegate_proxy_type GetEventRouter(GridEventRouter* pRouter, CUntisSimpleGridC1Flex* pGrid)
	{
		if (pRouter->m_hProxy == 0)
		{
			pRouter->m_hProxy = NativeHandles.Alloc(new GridEventRouter.delegate_proxy_type(pGrid));
		}
		return (GridEventRouter.delegate_proxy_type)NativeHandles.Target(pRouter->m_hProxy);
	}

	/// <summary>The managed data of a grid row (kept as the row's UserData), made for the row when asked to.</summary>
	internal static unsafe CManagedRowData GetRowData(CUntisSimpleGridC1Flex* pGrid, int Row, bool bCreate)
	{
		Row row = GetManagedGrid(pGrid).ClassicGrid.GetRowCollection()[Row];
		if (row.UserData == null && bCreate)
		{
			row.UserData = new CManagedRowData();
		}
		return (CManagedRowData)row.UserData;
	}

	/// <summary>The managed data of a grid column (kept as the column's UserData), made for the column when asked to.</summary>
	internal static unsafe CManagedColData GetColData(CUntisSimpleGridC1Flex* pGrid, int Col, bool bCreate)
	{
		Column column = GetManagedGrid(pGrid).ClassicGrid.ColumnCollection[Col];
		if (column.UserData == null && bCreate)
		{
			column.UserData = new CManagedColData();
		}
		return (CManagedColData)column.UserData;
	}

	/// <summary>The native row a grid view shows in the grid row (the row's UserData).</summary>
	internal static unsafe CUntisGridRow* aiew(CUntisGridC1Flex* pView, int row) => RowFromUserData(pView->pc1FlexGridCell.Rows[row].UserData);

	internal static unsafe ARRAY_GridColumnArr* avyn(CUntisGrid* pGrid) => &pGrid->m_arColumns;

	/// <summary>The column at the index, or null past the end.</summary>
	internal static unsafe CUntisGridColumn* avyl(ARRAY_GridColumnArr* pColumns, int col) => col < pColumns->m_nSize ? (CUntisGridColumn*)((int*)pColumns->m_pData)[col] : null;

	/// <summary>Adds a style at the end of the style store.</summary>
	internal static unsafe void whk(CDWordArray* pStyles, int style) => auzy((CPtrArray*)pStyles, ((CPtrArray*)pStyles)->m_nSize, (void*)style);

	/// <summary>Removes count styles from the index on (CArray::RemoveAt).</summary>
	internal static unsafe void ackw(CDWordArray* pStyles, int index, int count)
	{
		CPtrArray* pArray = (CPtrArray*)pStyles;
		int* data = (int*)pArray->m_pData;
		for (int i = index + count; i < pArray->m_nSize; i++)
		{
			data[i - count] = data[i];
		}
		pArray->m_nSize -= count;
	}

	/// <summary>Win32 GetSystemMetrics: only SM_SWAPBUTTON (23), whether the mouse buttons are swapped.</summary>
	internal static int GetSystemMetrics(int index) => index == 23 && SystemInformation.MouseButtonsSwapped ? 1 : 0;

	/// <summary>Win32 GetAsyncKeyState for the mouse buttons (1 left, 2 right): the high bit while the button is down.</summary>
	internal static short GetAsyncKeyState(int key) => (short)((key == 1 && (Control.MouseButtons & MouseButtons.Left) != 0) || (key == 2 && (Control.MouseButtons & MouseButtons.Right) != 0) ? 0x8000 : 0);

	/// <summary>The grid view working out its rows in the background: the native view is not there.</summary>
	internal static unsafe void PrecalculateGridRows(CUntisGridC1Flex* pView)
	{
	}

	/// <summary>The native window's own drawing over the grid, and its tooltips on mouse moves: not in the stand-in.</summary>
	internal static unsafe void UpdateGridDisplay(CUntisSimpleGridC1Flex* pGrid, int bForce, int bRows)
	{
	}

	internal static unsafe void ProcessMouseMove(CUntisSimpleGridC1Flex* pGrid, object sender, MouseEventArgs e)
	{
	}

	/// <summary>
	/// A header click: the native window sorts the rows itself, by the column in its sort setting for the order the
	/// grid asks for (the grid's own sort does not run).
	/// </summary>
	internal static unsafe void SortGridByHeader(CUntisSimpleGridC1Flex* pGrid, SortColEventArgs e)
	{
		e.Cancel = true;
		UntisGridColumnSortSettings sort = ToSortSettings(pGrid, e.Order);
		GetManagedGrid(pGrid).ClassicGrid.Sort(ToSortFlags(pGrid, sort), e.Col);
	}
}

namespace Fenmelor.MFC
{
	/// <summary>A context menu of a grid cell: its entries (a CPtrArray of CContextMenuEntry).</summary>
	[StructLayout(LayoutKind.Explicit, Size = 24)]
	public struct CContextMenu { [FieldOffset(4)] public CPtrArray m_arEntries; }

	/// <summary>An entry of a context menu: its text and whether it is checked.</summary>
	[StructLayout(LayoutKind.Explicit, Size = 28)]
	public struct CContextMenuEntry { [FieldOffset(0)] public CStringW m_strText; [FieldOffset(24)] public int m_bChecked; }
}
