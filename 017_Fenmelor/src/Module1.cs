/*
 * Connects a native grid object, reached only through a raw pointer, to the managed C1FlexGrid
 * control it hosts. Every helper reads native state as int or pointer fields at fixed byte offsets
 * from pGrid, or reaches the managed control through GetManagedGrid and its ClassicGrid.
 * WireGridEvents subscribes the router's handlers to the grid and timer events once, guarded by
 * the int at offset 1800. The remaining methods translate between the program's Untis enums and
 * the C1 and WinForms enums, and answer row, column and selection queries as 0/1 ints for native
 * callers.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Microsoft.VisualC.MFC;

using Fenmelor.Forms.UntisGrid;
using C1.Win.C1FlexGrid;


internal partial class Module1
{
    /// <summary>
    /// Reads the site pointer stored at byte offset 1772 of the native object and asks
    /// GetSiteControl for its control. A null site gives a null result, and the cast of null also
    /// yields null. A non-null control of another type makes the cast throw InvalidCastException.
    /// Callers dereference ClassicGrid directly, so they require the site to be set.
    /// </summary>
    private static unsafe UntisSimpleGridC1Flex GetManagedGrid(CUntisSimpleGridC1Flex* pGrid)
    {
        CWinFormsControlSite* site = *((CWinFormsControlSite**)((IntPtr)pGrid + 1772));
        Control control = null;
        if (site != null)
        {
            control = GetSiteControl(site);
        }
        return (UntisSimpleGridC1Flex)control;
    }

    /// <summary>
    /// The int at offset 1800 acts as a done flag. It is set to 1 only after every subscription
    /// below, so repeated calls do not add duplicate handlers that would make each event reach the
    /// router twice. If one subscription throws, the flag stays 0 and a later call re-adds the
    /// handlers already attached.
    /// </summary>
    internal static unsafe void WireGridEvents(CUntisSimpleGridC1Flex* pGrid)
    {
        if (*((int*)((IntPtr)pGrid + 1800)) == 0)
        {
            // The host at offset 1656 and the router at offset 1856 are addresses inside the
            // native object itself, not pointers read from it.
            ManagedGridHost* host = (ManagedGridHost*)((IntPtr)pGrid + 1656);
            GridEventRouter* router = (GridEventRouter*)((IntPtr)pGrid + 1856);
            // The first group of events is reached through GetHostedGrid(host). The later group is
            // reached through GetManagedGrid(pGrid) and casts to C1FlexGridBase or Control,
            // depending on which type declares each event.
            GetHostedGrid(host).ClassicGrid.AfterEdit += new RowColEventHandler(GetEventRouter(router, pGrid).OnAfterEdit);
            GetHostedGrid(host).ClassicGrid.BeforeMouseDown += new BeforeMouseDownEventHandler(GetEventRouter(router, pGrid).OnBeforeMouseDown);
            GetHostedGrid(host).ClassicGrid.BeforeEdit += new RowColEventHandler(GetEventRouter(router, pGrid).OnBeforeEdit);
            GetHostedGrid(host).ClassicGrid.Click += new EventHandler(GetEventRouter(router, pGrid).OnClick);
            GetHostedGrid(host).ClassicGrid.DoubleClick += new EventHandler(GetEventRouter(router, pGrid).OnDoubleClick);
            GetHostedGrid(host).ClassicGrid.BeforeDragColumn += new DragRowColEventHandler(GetEventRouter(router, pGrid).OnBeforeDragColumn);
            GetHostedGrid(host).ClassicGrid.AfterDragColumn += new DragRowColEventHandler(GetEventRouter(router, pGrid).OnAfterDragColumn);
            GetHostedGrid(host).ClassicGrid.BeforeDragRow += new DragRowColEventHandler(GetEventRouter(router, pGrid).OnBeforeDragRow);
            GetHostedGrid(host).ClassicGrid.AfterDragRow += new DragRowColEventHandler(GetEventRouter(router, pGrid).OnAfterDragRow);
            GetHostedGrid(host).ClassicGrid.SetupEditor += new RowColEventHandler(GetEventRouter(router, pGrid).OnSetupEditWindow);
            GetHostedGrid(host).ClassicGrid.DragDrop += new DragEventHandler(GetEventRouter(router, pGrid).OnOLEDragDrop);
            GetHostedGrid(host).ClassicGrid.DragEnter += new DragEventHandler(GetEventRouter(router, pGrid).OnOLEDragEnter);
            GetHostedGrid(host).ClassicGrid.DragLeave += new EventHandler(GetEventRouter(router, pGrid).OnOLEDragLeave);
            GetHostedGrid(host).ClassicGrid.DragOver += new DragEventHandler(GetEventRouter(router, pGrid).OnOLEDragOver);
            GetHostedGrid(host).ClassicGrid.QueryContinueDrag += new QueryContinueDragEventHandler(GetEventRouter(router, pGrid).OnOLEQueryContinueDrag);
            GetHostedGrid(host).ClassicGrid.StartDrag += new DragEventHandler(GetEventRouter(router, pGrid).OnOLEStartDrag);
            GetHostedGrid(host).ClassicGrid.LeaveCell += new EventHandler(GetEventRouter(router, pGrid).OnLeaveCell);
            GetHostedGrid(host).ClassicGrid.EnterCell += new EventHandler(GetEventRouter(router, pGrid).OnEnterCell);
            GetHostedGrid(host).ClassicGrid.GiveFeedback += new GiveFeedbackEventHandler(GetEventRouter(router, pGrid).OnOLEGiveFeedback);
            GetHostedGrid(host).ClassicGrid.MouseEnterCell += new RowColEventHandler(GetEventRouter(router, pGrid).OnMouseEnterCell);
            GetHostedGrid(host).ClassicGrid.MouseLeaveCell += new RowColEventHandler(GetEventRouter(router, pGrid).OnMouseLeaveCell);
            GetHostedGrid(host).ClassicGrid.MouseMove += new System.Windows.Forms.MouseEventHandler(GetEventRouter(router, pGrid).OnMouseMove);
            GetHostedGrid(host).ClassicGrid.BeforeCollapse += new RowColEventHandler(GetEventRouter(router, pGrid).OnBeforeCollapse);
            GetHostedGrid(host).ClassicGrid.AfterCollapse += new RowColEventHandler(GetEventRouter(router, pGrid).OnAfterCollapse);
            GetHostedGrid(host).ClassicGrid.KeyDown += new KeyEventHandler(GetEventRouter(router, pGrid).OnKeyDown);
            GetHostedGrid(host).ClassicGrid.KeyPress += new KeyPressEventHandler(GetEventRouter(router, pGrid).OnKeyPress);
            GetHostedGrid(host).ClassicGrid.KeyUp += new KeyEventHandler(GetEventRouter(router, pGrid).OnKeyUp);
            GetHostedGrid(host).ClassicGrid.KeyUpEdit += new KeyEditEventHandler(GetEventRouter(router, pGrid).OnKeyUpEdit);
            GetHostedGrid(host).ClassicGrid.AfterSelChange += new RangeEventHandler(GetEventRouter(router, pGrid).OnAfterSelChange);
            GetHostedGrid(host).ClassicGrid.BeforeSelChange += new RangeEventHandler(GetEventRouter(router, pGrid).OnBeforeSelChange);
            ((C1FlexGridBase)GetManagedGrid(pGrid).ClassicGrid).AfterResizeColumn += new RowColEventHandler(GetEventRouter(router, pGrid).OnAfterResizeColumn);
            ((C1FlexGridBase)GetManagedGrid(pGrid).ClassicGrid).BeforeResizeColumn += new RowColEventHandler(GetEventRouter(router, pGrid).OnBeforeResizeColumn);
            ((C1FlexGridBase)GetManagedGrid(pGrid).ClassicGrid).AfterResizeRow += new RowColEventHandler(GetEventRouter(router, pGrid).OnAfterResizeRow);
            ((C1FlexGridBase)GetManagedGrid(pGrid).ClassicGrid).BeforeResizeRow += new RowColEventHandler(GetEventRouter(router, pGrid).OnBeforeResizeRow);
            ((C1FlexGridBase)GetManagedGrid(pGrid).ClassicGrid).BeforeSort += new SortColEventHandler(GetEventRouter(router, pGrid).OnBeforeSort);
            ((C1FlexGridBase)GetManagedGrid(pGrid).ClassicGrid).AfterSort += new SortColEventHandler(GetEventRouter(router, pGrid).OnAfterSort);
            ((C1FlexGridBase)GetManagedGrid(pGrid).ClassicGrid).BeforeScroll += new RangeEventHandler(GetEventRouter(router, pGrid).OnBeforeScroll);
            ((C1FlexGridBase)GetManagedGrid(pGrid).ClassicGrid).AfterScroll += new RangeEventHandler(GetEventRouter(router, pGrid).OnAfterScroll);
            ((C1FlexGridBase)GetManagedGrid(pGrid).ClassicGrid).CellButtonClick += new RowColEventHandler(GetEventRouter(router, pGrid).OnCellButtonClick);
            ((C1FlexGridBase)GetManagedGrid(pGrid).ClassicGrid).StartEdit += new RowColEventHandler(GetEventRouter(router, pGrid).OnStartEdit);
            ((C1FlexGridBase)GetManagedGrid(pGrid).ClassicGrid).ValidateEdit += new ValidateEditEventHandler(GetEventRouter(router, pGrid).OnValidateEdit);
            ((C1FlexGridBase)GetManagedGrid(pGrid).ClassicGrid).LeaveEdit += new RowColEventHandler(GetEventRouter(router, pGrid).OnLeaveEdit);
            ((C1FlexGridBase)GetManagedGrid(pGrid).ClassicGrid).SelChange += new EventHandler(GetEventRouter(router, pGrid).OnSelChanged);
            ((Control)GetManagedGrid(pGrid).ClassicGrid).MouseDown += new System.Windows.Forms.MouseEventHandler(GetEventRouter(router, pGrid).OnMouseDown);
            ((Control)GetManagedGrid(pGrid).ClassicGrid).MouseUp += new System.Windows.Forms.MouseEventHandler(GetEventRouter(router, pGrid).OnMouseUp);
            ((C1FlexGridBase)GetManagedGrid(pGrid).ClassicGrid).ComboCloseUp += new RowColEventHandler(GetEventRouter(router, pGrid).OnComboCloseUp);
            ((Control)GetManagedGrid(pGrid).ClassicGrid).Paint += new PaintEventHandler(GetEventRouter(router, pGrid).OnGridPaint);
            ((C1FlexGridBase)GetManagedGrid(pGrid).ClassicGrid).CellChecked += new RowColEventHandler(GetEventRouter(router, pGrid).OnCellChecked);
            // The timer at offset 1820 is the same one HandleTimerTick stops. Its Tick is routed
            // to the router's OnTimer.
            GetTimer((GridTimer*)((IntPtr)pGrid + 1820)).Tick += new EventHandler(GetEventRouter(router, pGrid).OnTimer);
            *((int*)((IntPtr)pGrid + 1800)) = 1;
        }
    }

    /// <summary>
    /// Ignores the sender and the paint arguments and always calls UpdateGridDisplay with both
    /// extra arguments 0.
    /// </summary>
    internal static unsafe void RefreshGridOnPaint(CUntisSimpleGridC1Flex* pGrid, object o, PaintEventArgs e)
    {
        UpdateGridDisplay(pGrid, 0, 0);
    }

    /// <summary>
    /// Only an exact Right value maps to MouseButtonRight. Left, Middle, None, or a combination
    /// such as Right|Left is not equal to Right, so each yields enum value 0.
    /// </summary>
    internal static unsafe UntisGridMouseButtonType GetMouseButtonType(CUntisSimpleGridC1Flex* pGrid, MouseButtons Button)
    {
        UntisGridMouseButtonType untisGridMouseButtonType = 0;
        UntisGridMouseButtonType result;
        if (Button != MouseButtons.Right)
        {
            result = untisGridMouseButtonType;
        }
        else
        {
            result = UntisGridMouseButtonType.MouseButtonRight;
        }
        untisGridMouseButtonType = result;
        return untisGridMouseButtonType;
    }

    /// <summary>
    /// Any nonzero int counts as pressed, and Shift wins over Ctrl. For example, bCtrl=1 and
    /// bShift=1 gives KeyTypeShift, bCtrl=5 and bShift=0 gives KeyTypeControl, and 0/0 gives
    /// KeyTypeNone.
    /// </summary>
    internal static unsafe UntisGridKeyType GetKeyType(CUntisSimpleGridC1Flex* pGrid, int bCtrl, int bShift)
    {
        UntisGridKeyType untisGridKeyType = UntisGridKeyType.KeyTypeNone;
        if (bShift != 0)
        {
            untisGridKeyType = UntisGridKeyType.KeyTypeShift;
        }
        else
        {
            UntisGridKeyType result;
            if (bCtrl == 0)
            {
                result = untisGridKeyType;
            }
            else
            {
                result = UntisGridKeyType.KeyTypeControl;
            }
            untisGridKeyType = result;
        }
        return untisGridKeyType;
    }

    /// <summary>
    /// Matching is by exact equality, so a value that combines Ascending or Descending with another
    /// flag falls through to 0, as does None.
    /// </summary>
    internal static unsafe UntisGridColumnSortSettings ToSortSettings(CUntisSimpleGridC1Flex* pGrid, C1.Win.C1FlexGrid.SortFlags flags)
    {
        if (flags == C1.Win.C1FlexGrid.SortFlags.Ascending)
        {
            return UntisGridColumnSortSettings.SortSettingsAscending;
        }
        UntisGridColumnSortSettings result;
        if (flags != C1.Win.C1FlexGrid.SortFlags.Descending)
        {
            result = 0;
        }
        else
        {
            result = UntisGridColumnSortSettings.SortSettingsDescending;
        }
        return result;
    }

    /// <summary>
    /// Inverse of ToSortSettings. Any setting other than ascending or descending, including 0,
    /// becomes SortFlags.None.
    /// </summary>
    internal static unsafe C1.Win.C1FlexGrid.SortFlags ToSortFlags(CUntisSimpleGridC1Flex* pGrid, UntisGridColumnSortSettings SortSettings)
    {
        if (SortSettings == UntisGridColumnSortSettings.SortSettingsAscending)
        {
            return C1.Win.C1FlexGrid.SortFlags.Ascending;
        }
        C1.Win.C1FlexGrid.SortFlags result;
        if (SortSettings != UntisGridColumnSortSettings.SortSettingsDescending)
        {
            result = C1.Win.C1FlexGrid.SortFlags.None;
        }
        else
        {
            result = C1.Win.C1FlexGrid.SortFlags.Descending;
        }
        return result;
    }

    /// <summary>
    /// Mouse events reach ProcessMouseMove only while the int at offset 1568 is 0. Otherwise they
    /// are dropped without effect.
    /// </summary>
    internal static unsafe void ForwardMouseEvent(CUntisSimpleGridC1Flex* pGrid, object o, MouseEventArgs e)
    {
        if (*((int*)((IntPtr)pGrid + 1568)) == 0)
        {
            ProcessMouseMove(pGrid, o, e);
        }
    }

    /// <summary>
    /// All three native fields must match at once. The int at 1544 must equal 3, the int at 1792
    /// must be 0, and the int at 1784 must be nonzero. Only then is 1788 set to 1 and the timer
    /// stopped. In any other state the tick does nothing and the timer keeps firing.
    /// </summary>
    internal static unsafe void HandleTimerTick(CUntisSimpleGridC1Flex* pGrid, object o, EventArgs e)
    {
        if (*((int*)((IntPtr)pGrid + 1544)) == 3 && *((int*)((IntPtr)pGrid + 1792)) == 0 && *((int*)((IntPtr)pGrid + 1784)) != 0)
        {
            *((int*)((IntPtr)pGrid + 1788)) = 1;
            GetTimer((GridTimer*)((IntPtr)pGrid + 1820)).Stop();
        }
    }

    internal static unsafe void HandleOwnerDrawCell(CUntisSimpleGridC1Flex* pGrid, object o, OwnerDrawCellEventArgs e)
    {
    }

    internal static unsafe void HandleOleQueryContinueDrag(CUntisSimpleGridC1Flex* pGrid, object o, QueryContinueDragEventArgs e)
    {
    }

    internal static unsafe void HandleBeforeRowColChange(CUntisSimpleGridC1Flex* pGrid, object o, RowColEventArgs e)
    {
    }

    internal static unsafe void HandleAfterRowColChange(CUntisSimpleGridC1Flex* pGrid, object o, RowColEventArgs e)
    {
    }

    /// <summary>
    /// Each check is an exact match against one member. Any value that equals none of the five
    /// listed members, including a combined value, falls through to DragDropEffects.All rather than
    /// None.
    /// </summary>
    internal static unsafe System.Windows.Forms.DragDropEffects ToDragDropEffects(CUntisSimpleGridC1Flex* pGrid, UntisGridDragDropEffects DragEffects)
    {
        if (DragEffects == UntisGridDragDropEffects.DragDropEffectsNone)
        {
            return System.Windows.Forms.DragDropEffects.None;
        }
        if (DragEffects == UntisGridDragDropEffects.DragDropEffectsCopy)
        {
            return System.Windows.Forms.DragDropEffects.Copy;
        }
        if (DragEffects == UntisGridDragDropEffects.DragDropEffectsMove)
        {
            return System.Windows.Forms.DragDropEffects.Move;
        }
        if (DragEffects == UntisGridDragDropEffects.DragDropEffectsLink)
        {
            return System.Windows.Forms.DragDropEffects.Link;
        }
        if (DragEffects == UntisGridDragDropEffects.DragDropEffectsScroll)
        {
            return System.Windows.Forms.DragDropEffects.Scroll;
        }
        return System.Windows.Forms.DragDropEffects.All;
    }

    /// <summary>
    /// Reports the managed grid's Row property directly, with no translation into native numbering.
    /// </summary>
    internal static unsafe int GetCurrentRow(CUntisSimpleGridC1Flex* pGrid)
    {
        return ((C1FlexGridBase)GetManagedGrid(pGrid).ClassicGrid).Row;
    }

    internal static unsafe int GetCurrentCol(CUntisSimpleGridC1Flex* pGrid)
    {
        return ((C1FlexGridBase)GetManagedGrid(pGrid).ClassicGrid).Col;
    }

    /// <summary>
    /// A negative row returns null without calling GetRowData. The false argument differs from the
    /// setters, which pass true, and a null row-data result is also turned into a null pointer.
    /// </summary>
    internal static unsafe void* GetRowNativeObject(CUntisSimpleGridC1Flex* pGrid, int Row)
    {
        if (Row < 0)
        {
            return null;
        }
        CManagedRowData rowData = GetRowData(pGrid, Row, false);
        if (rowData == null)
        {
            return null;
        }
        return rowData.NativeObject;
    }

    /// <summary>
    /// Returns 1 only when the row index is non-negative, row data exists and its FilterRowData is
    /// true. Rows without data count as unfiltered.
    /// </summary>
    internal static unsafe int IsRowFiltered(CUntisSimpleGridC1Flex* pGrid, int Row)
    {
        int result;
        CManagedRowData rowData = Row < 0 ? null : GetRowData(pGrid, Row, false);
        if (rowData == null || !rowData.FilterRowData)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Column counterpart of GetRowNativeObject, with the same handling of negative indexes and
    /// missing column data.
    /// </summary>
    internal static unsafe void* GetColNativeObject(CUntisSimpleGridC1Flex* pGrid, int Col)
    {
        if (Col < 0)
        {
            return null;
        }
        CManagedColData colData = GetColData(pGrid, Col, false);
        if (colData == null)
        {
            return null;
        }
        return colData.NativeObject;
    }

    /// <summary>
    /// Returns the handle stored at offset 1688 of the native object without touching the managed
    /// control.
    /// </summary>
    internal static unsafe HWND__* GetWindowHandle(CUntisSimpleGridC1Flex* pGrid)
    {
        return *((HWND__**)((IntPtr)pGrid + 1688));
    }

    /// <summary>
    /// Forwards Row unchanged to the classic grid's SelectedRow, so its meaning as an index follows
    /// that call.
    /// </summary>
    internal static unsafe int GetSelectedRow(CUntisSimpleGridC1Flex* pGrid, int Row)
    {
        return ((C1.Win.C1FlexGrid.Classic.C1FlexGridClassic)GetManagedGrid(pGrid).ClassicGrid).SelectedRow(Row);
    }

    /// <summary>
    /// Walks every entry in the Rows collection and counts those whose Selected is true. For
    /// example, 3 selected rows out of 10 return 3. The cost grows with the total row count, not
    /// with the selection size.
    /// </summary>
    internal static unsafe int CountSelectedRows(CUntisSimpleGridC1Flex* pGrid)
    {
        UntisSimpleGridC1Flex pUntisSimpleGridC1Flex = GetManagedGrid(pGrid);
        C1FlexGridEx classicGrid = pUntisSimpleGridC1Flex.ClassicGrid;
        int num = 0;
        IEnumerator enumerator = ((IEnumerable)((C1FlexGridBase)classicGrid).Rows).GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                if (((C1.Win.C1FlexGrid.Row)enumerator.Current).Selected)
                {
                    num++;
                }
            }
        }
        finally
        {
            // Disposes the enumerator when it supports IDisposable, matching what a foreach loop
            // would do.
            IDisposable disposable = enumerator as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
        return num;
    }

    /// <summary>
    /// The bool arrives from native code as a single byte (U1). Only the Always and Never modes are
    /// ever set here.
    /// </summary>
    internal static unsafe void SetRowButtonsVisible(CUntisSimpleGridC1Flex* pGrid, [MarshalAs(UnmanagedType.U1)] bool bShow)
    {
        if (bShow)
        {
            ((C1FlexGridBase)GetManagedGrid(pGrid).ClassicGrid).ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
        }
        else
        {
            ((C1FlexGridBase)GetManagedGrid(pGrid).ClassicGrid).ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Never;
        }
    }

    /// <summary>
    /// Inverts ColHidden into the 0/1 int convention, so 1 means the column is shown.
    /// </summary>
    internal static unsafe int IsColVisible(CUntisSimpleGridC1Flex* pGrid, int Col)
    {
        return !((C1.Win.C1FlexGrid.Classic.C1FlexGridClassic)GetManagedGrid(pGrid).ClassicGrid).get_ColHidden(Col) ? 1 : 0;
    }

    /// <summary>
    /// Converts the classic grid's AllowEditing flag into the 0/1 int convention, so 1 means
    /// editing is allowed.
    /// </summary>
    internal static unsafe int IsEditingAllowed(CUntisSimpleGridC1Flex* pGrid)
    {
        UntisSimpleGridC1Flex pUntisSimpleGridC1Flex = GetManagedGrid(pGrid);
        int result;
        if (!((C1.Win.C1FlexGrid.Classic.C1FlexGridClassic)pUntisSimpleGridC1Flex.ClassicGrid).AllowEditing)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Indexes the row collection directly with Row, with no negative check as in the data getters.
    /// </summary>
    internal static unsafe int IsRowNode(CUntisSimpleGridC1Flex* pGrid, int Row)
    {
        return !GetManagedGrid(pGrid).ClassicGrid.GetRowCollection()[Row].IsNode ? 0 : 1;
    }

    /// <summary>
    /// Uses the classic grid's IsSelected accessor, while SetRowSelected writes through the row
    /// collection's Selected property.
    /// </summary>
    internal static unsafe int IsRowSelected(CUntisSimpleGridC1Flex* pGrid, int Row)
    {
        return ((C1.Win.C1FlexGrid.Classic.C1FlexGridClassic)GetManagedGrid(pGrid).ClassicGrid).get_IsSelected(Row) ? 1 : 0;
    }

    /// <summary>
    /// Inverts RowHidden, so 1 means the row is shown.
    /// </summary>
    internal static unsafe int IsRowVisible(CUntisSimpleGridC1Flex* pGrid, int Row)
    {
        return !((C1.Win.C1FlexGrid.Classic.C1FlexGridClassic)GetManagedGrid(pGrid).ClassicGrid).get_RowHidden(Row) ? 1 : 0;
    }

    /// <summary>
    /// Any nonzero value selects the row, so for example -1 or 2 both set Selected to true. Only 0
    /// clears it.
    /// </summary>
    internal static unsafe void SetRowSelected(CUntisSimpleGridC1Flex* pGrid, int Row, int bNewValue)
    {
        byte b;
        if (bNewValue == 0)
        {
            b = 0;
        }
        else
        {
            b = 1;
        }
        bool selected = b != 0;
        GetManagedGrid(pGrid).ClassicGrid.GetRowCollection()[Row].Selected = selected;
    }

    /// <summary>
    /// Passes true to GetRowData and assigns to the result without a null check, unlike the
    /// getters, which tolerate missing row data.
    /// </summary>
    internal static unsafe void SetRowIndex(CUntisSimpleGridC1Flex* pGrid, int Row, int Index)
    {
        GetRowData(pGrid, Row, true).Index = Index;
    }

    /// <summary>
    /// Stores the raw address only. Nothing here frees or pins the memory, so the native side must
    /// keep it valid for as long as the row refers to it.
    /// </summary>
    internal static unsafe void SetRowNativeObject(CUntisSimpleGridC1Flex* pGrid, int Row, void* pData)
    {
        GetRowData(pGrid, Row, true).NativeObject = pData;
    }

    /// <summary>
    /// Left maps to LeftCenter and Center to CenterCenter. Every other value, including unlisted
    /// ones, becomes RightCenter. Vertical alignment is always Center.
    /// </summary>
    internal static unsafe C1.Win.C1FlexGrid.TextAlignEnum ToTextAlign(CUntisSimpleGridC1Flex* pGrid, UntisGridAlignmentSettings Alignment)
    {
        if (Alignment == UntisGridAlignmentSettings.AlignmentSettingsLeft)
        {
            return C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
        }
        C1.Win.C1FlexGrid.TextAlignEnum result;
        if (Alignment != UntisGridAlignmentSettings.AlignmentSettingsCenter)
        {
            result = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
        }
        else
        {
            result = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
        }
        return result;
    }

    /// <summary>
    /// Uses the same mapping as ToTextAlign for image alignment: Left, Center, and all other values
    /// become RightCenter.
    /// </summary>
    internal static unsafe C1.Win.C1FlexGrid.ImageAlignEnum ToImageAlign(CUntisSimpleGridC1Flex* pGrid, UntisGridAlignmentSettings Alignment)
    {
        if (Alignment == UntisGridAlignmentSettings.AlignmentSettingsLeft)
        {
            return C1.Win.C1FlexGrid.ImageAlignEnum.LeftCenter;
        }
        C1.Win.C1FlexGrid.ImageAlignEnum result;
        if (Alignment != UntisGridAlignmentSettings.AlignmentSettingsCenter)
        {
            result = C1.Win.C1FlexGrid.ImageAlignEnum.RightCenter;
        }
        else
        {
            result = C1.Win.C1FlexGrid.ImageAlignEnum.CenterCenter;
        }
        return result;
    }
}
