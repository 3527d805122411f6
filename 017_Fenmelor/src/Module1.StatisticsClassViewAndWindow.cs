/*
 * Static helpers link a native statistics view and its child frame to a managed
 * VtrStatistikTotalWindow. Most view helpers read the int at offset 1764 of the view. If it is
 * zero they get null; otherwise they pass it to wmc and cast the result to the window. Through
 * that window they set texts, fill the weekday grid, edit the report tree and raise a report
 * request. The GCHandle helpers store a handle as an int in a native slot: Alloc must run before
 * Set or Get, and Free zeroes the slot.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using C1.Win.C1FlexGrid;
using Fenmelor.FrameworkExtensions;
using Fenmelor.Forms;
using Fenmelor.Forms.UntisGrid;
using Fenmelor.Lingua;
using Fenmelor.Model.Timetabling;
using Fenmelor.Reports;
using Fenmelor.VtrStatistik;
using Fenmelor.Engine;
using Microsoft.VisualC.MFC;

internal partial class Module1
{
    /// <summary>
    /// Every statement re-reads the window slot at offset 1764, so if the slot is zero the cast
    /// gives null and the member access throws NullReferenceException; call this only after the
    /// window exists. Texts come from LingNet.Instance.Txt, with either a text ID alone or an ID
    /// plus a second number. Both substitution grids get headers for columns 0 to 7 and 9 only, so
    /// column 8 keeps whatever header it already had. The pie chart uses the literals "#" and "%"
    /// and leaves columns 3 and 5 blank. The two tool strip names reuse the texts given to
    /// timeChart1 menu items 3 and 2.
    /// </summary>
    internal static unsafe void SetStatisticsViewTexts(CVtrStatistikMainWinFormView* a)
    {
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.setComboBoxLabelText(Fenmelor.Lingua.LingNet.Instance.Txt(6030));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.setLinkLabelText(Fenmelor.Lingua.LingNet.Instance.Txt(19940));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.setTimeChartButtonText(Fenmelor.Lingua.LingNet.Instance.Txt(22125, 6));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.timeChart1.setVonDatumText(Fenmelor.Lingua.LingNet.Instance.Txt(6054, 1));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.timeChart1.setBisDatumText(Fenmelor.Lingua.LingNet.Instance.Txt(6054, 2));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.timeChart1.setMenuItem1Text(Fenmelor.Lingua.LingNet.Instance.Txt(22284));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.timeChart1.setMenuItem2Text(Fenmelor.Lingua.LingNet.Instance.Txt(22270, 4));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.timeChart1.setMenuItem3Text(Fenmelor.Lingua.LingNet.Instance.Txt(22272, 2));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.timeChart1.setMenuItem4Text(Fenmelor.Lingua.LingNet.Instance.Txt(70100));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.setFachvertretungenButtonText(Fenmelor.Lingua.LingNet.Instance.Txt(19934));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.SetFachvertretungenGridColumnName(0, Fenmelor.Lingua.LingNet.Instance.Txt(1053, 2));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.SetFachvertretungenGridColumnName(1, Fenmelor.Lingua.LingNet.Instance.Txt(6021, 1));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.SetFachvertretungenGridColumnName(2, Fenmelor.Lingua.LingNet.Instance.Txt(19934));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.setWochentagsverteilungButtonText(Fenmelor.Lingua.LingNet.Instance.Txt(19935));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.SetWochentagsverteilungGridColumnName(0, Fenmelor.Lingua.LingNet.Instance.Txt(9035, 2));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.setVertretungenButtonText(Fenmelor.Lingua.LingNet.Instance.Txt(19939, 2));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.setPieChartButtonText(Fenmelor.Lingua.LingNet.Instance.Txt(22102, 2));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.pieChart1.setColumn1Header("#");
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.pieChart1.setColumn2Header("%");
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.pieChart1.setColumn3Header("");
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.pieChart1.setColumn4Header(Fenmelor.Lingua.LingNet.Instance.Txt(22102, 1));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.pieChart1.setColumn5Header("");
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.pieChart1.setColumn6Header(Fenmelor.Lingua.LingNet.Instance.Txt(21066, 2));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.pieChart1.setColumn7Header(Fenmelor.Lingua.LingNet.Instance.Txt(21069, 2));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.SetVerursachteVertretungenGridColumnName(0, Fenmelor.Lingua.LingNet.Instance.Txt(6056, 1));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.SetVerursachteVertretungenGridColumnName(1, Fenmelor.Lingua.LingNet.Instance.Txt(9035, 2));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.SetVerursachteVertretungenGridColumnName(2, Fenmelor.Lingua.LingNet.Instance.Txt(6504));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.SetVerursachteVertretungenGridColumnName(3, Fenmelor.Lingua.LingNet.Instance.Txt(1003, 2));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.SetVerursachteVertretungenGridColumnName(4, Fenmelor.Lingua.LingNet.Instance.Txt(19250, 2));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.SetVerursachteVertretungenGridColumnName(5, Fenmelor.Lingua.LingNet.Instance.Txt(6030));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.SetVerursachteVertretungenGridColumnName(6, Fenmelor.Lingua.LingNet.Instance.Txt(1053, 2));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.SetVerursachteVertretungenGridColumnName(7, Fenmelor.Lingua.LingNet.Instance.Txt(1054, 2));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.SetVerursachteVertretungenGridColumnName(9, Fenmelor.Lingua.LingNet.Instance.Txt(26103, 1));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.SetGehalteneVertretungenGridColumnName(0, Fenmelor.Lingua.LingNet.Instance.Txt(6056, 1));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.SetGehalteneVertretungenGridColumnName(1, Fenmelor.Lingua.LingNet.Instance.Txt(9035, 2));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.SetGehalteneVertretungenGridColumnName(2, Fenmelor.Lingua.LingNet.Instance.Txt(6504));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.SetGehalteneVertretungenGridColumnName(3, Fenmelor.Lingua.LingNet.Instance.Txt(1003, 2));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.SetGehalteneVertretungenGridColumnName(4, Fenmelor.Lingua.LingNet.Instance.Txt(1052, 3));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.SetGehalteneVertretungenGridColumnName(5, Fenmelor.Lingua.LingNet.Instance.Txt(6030));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.SetGehalteneVertretungenGridColumnName(6, Fenmelor.Lingua.LingNet.Instance.Txt(1053, 2));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.SetGehalteneVertretungenGridColumnName(7, Fenmelor.Lingua.LingNet.Instance.Txt(1054, 2));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.SetGehalteneVertretungenGridColumnName(9, Fenmelor.Lingua.LingNet.Instance.Txt(26103, 1));
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).SetToolStripMenuItemColor(System.Drawing.Color.Brown, System.Drawing.Color.Brown);
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).SetToolStripMenuItemNames(Fenmelor.Lingua.LingNet.Instance.Txt(22272, 2), Fenmelor.Lingua.LingNet.Instance.Txt(22270, 4));
    }

    /// <summary>
    /// Adds a count suffix to the substitutions and weekday buttons, or restores their plain texts,
    /// depending on the pointer array at offset 1556.
    /// </summary>
    internal static unsafe void UpdateButtonTextsWithCount(CVtrStatistikMainWinFormView* a)
    {
        System.String text;

        // If asdg returns 12, the suffix is " (12)", and a button shows its text followed by "
        // (12)". The suffix is built on both branches but is used only in the else branch.
        text = " (" + asdg(a, (CPtrArray*)((IntPtr)a + 1556)) + ")";
        // Offset 1564 is 8 bytes past the array at 1556, and offset 8 is the element count that
        // GetElementAt and AddElement use. So the suffix appears only when that array holds at
        // least one element.
        if (*(int*)((IntPtr)a + 1564) == 0)
        {
            ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.setVertretungenButtonText(Fenmelor.Lingua.LingNet.Instance.Txt(19939, 2));
            ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.setWochentagsverteilungButtonText(Fenmelor.Lingua.LingNet.Instance.Txt(19935));
        }
        else
        {
            ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.setVertretungenButtonText(Fenmelor.Lingua.LingNet.Instance.Txt(19939, 2) + text);
            ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).vtrStatistikKlassenView1.setWochentagsverteilungButtonText(Fenmelor.Lingua.LingNet.Instance.Txt(19935) + text);
        }
    }

    /// <summary>
    /// Computes a Percentage matrix for class pKla over the range DateVon to DateBis with
    /// CalculateWochenVtrVerteilung, then copies it cell by cell into the weekday distribution
    /// grid. Afterwards the two option flags are shown as tool strip checkmarks. The row count
    /// comes from the int at pZeiten + 100 and the column count from pZeiten + 92. The matrix must
    /// be at least that large, or indexing it throws IndexOutOfRangeException.
    /// </summary>
    internal static unsafe void FillWeekdayDistribution(CVtrStatistikMainWinFormView* a, ClassRecord* pKla, DateTime DateVon, DateTime DateBis)
    {
        int num;
        int nEntfallenKz;
        Fenmelor.VtrStatistik.VtrStatistikTotalWindow form;
        bool flag;
        Percentage[,] array;
        bool flag2;
        // The flag from offset 1600 is passed as the last argument of the calculation and later
        // drives the Entfall checkmark.
        bool flag3 = *(int*)((IntPtr)a + 1600) != 0;
        // The flag from offset 1596 is passed as the fifth argument and later drives the Vtr
        // checkmark.
        bool flag6 = *(int*)((IntPtr)a + 1596) != 0;
        // The class record is passed as a StepElement pointer, together with the same array at
        // offset 1556 that UpdateButtonTextsWithCount counts.
        array = VtrStatistikCalcEngine.CalculateWochenVtrVerteilung((StepElement*)pKla, DateVon, DateBis, (CPtrArray*)((IntPtr)a + 1556), flag6, flag3);
        num = 0;
        // The do-while loops are guarded by these ifs, so a count of zero or less writes no cells
        // at all.
        if (0 < *(int*)((IntPtr)pZeiten + 100))
        {
            do
            {
                nEntfallenKz = 0;
                if (0 < *(int*)((IntPtr)pZeiten + 92))
                {
                    // ptr addresses the window slot at offset 1764. It is read again for every
                    // cell, so the window is looked up once per cell.
                    CVtrStatistikMainWinFormView* ptr = (CVtrStatistikMainWinFormView*)((IntPtr)a + 1764);
                    do
                    {
                        form = (Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)ptr == 0 ? null : wmc(*(int*)ptr));
                        // Matrix cell [r, c] goes to grid cell [r + 1, c + 2], which leaves grid
                        // row 0 and columns 0 and 1 untouched. For example, array[0,0] lands in
                        // [1,2] and array[2,3] in [3,5].
                        form.vtrStatistikKlassenView1.wochentagsverteilungGrid.c1FlexGridClassic1[num + 1, nEntfallenKz + 2] = array[num, nEntfallenKz];
                        nEntfallenKz = nEntfallenKz + 1;
                    }
                    while (nEntfallenKz < *(int*)((IntPtr)pZeiten + 92));
                }
                num = num + 1;
            }
            while (num < *(int*)((IntPtr)pZeiten + 100));
        }
        // The flags are read again here rather than reusing flag6 and flag3. The values are the
        // same unless the calculation changed those fields.
        flag = (*(int*)((IntPtr)a + 1596) != 0);
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).setToolStripMenuItemCheckmarkVtr(flag);
        flag2 = (*(int*)((IntPtr)a + 1600) != 0);
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).setToolStripMenuItemCheckmarkEntfall(flag2);
    }

    /// <summary>
    /// Returns what avky returns and takes no view argument.
    /// </summary>
    internal static unsafe CRuntimeClass* GetRuntimeClass()
    {
        return avky();
    }

    /// <summary>
    /// The frame pointer is ignored; the message map comes from asep alone.
    /// </summary>
    internal static unsafe AFX_MSGMAP* GetMessageMap(CVtrStatistikMainWinFormChildFrm* a)
    {
        return asep();
    }

    /// <summary>
    /// Forwards the frame to avkt as a CUntisMDIChildWnd.
    /// </summary>
    internal static unsafe void OnChildFrameClosed(CVtrStatistikMainWinFormChildFrm* a)
    {
        avkt((CUntisMDIChildWnd*)a);
    }

    /// <summary>
    /// Does nothing, so this frame does no idle processing of its own.
    /// </summary>
    internal static unsafe void OnChildFrameIdle(CVtrStatistikMainWinFormChildFrm* a)
    {
    }

    /// <summary>
    /// Returns axeg's result for the frame taken as a CMDIChildWnd.
    /// </summary>
    internal static unsafe int GetChildFrameFlags(CVtrStatistikMainWinFormChildFrm* a)
    {
        return axeg((CMDIChildWnd*)a);
    }

    /// <summary>
    /// Calls axej for the frame taken as a CFrameWnd, ignores its result and always returns 1.
    /// </summary>
    internal static unsafe int OnChildFrameCreate(CVtrStatistikMainWinFormChildFrm* a, tagCREATESTRUCTW* lpcs, CCreateContext* pContext)
    {
        axej((CFrameWnd*)a, lpcs, pContext);
        return 1;
    }

    /// <summary>
    /// Creates the proxy for pNativeTarget the first time and returns that same proxy on later
    /// calls. The handle in the slot must already come from AllocDelegateProxyHandle, because its
    /// target is read before anything is stored.
    /// </summary>
    internal static unsafe CVtrStatistikMainWinFormView.delegate_proxy_type GetOrCreateDelegateProxy(DelegateMap* a, CVtrStatistikMainWinFormView* pNativeTarget)
    {
        // The proxy handle lives 4 bytes into the DelegateMap.
        DelegateMap* ptr = (DelegateMap*)((IntPtr)a + 4);
        // A freshly allocated handle has a null target, and that null is what triggers creation.
        if (GetDelegateProxy((DelegateProxyHandle*)ptr) == null)
        {
            SetDelegateProxy((DelegateProxyHandle*)ptr, new CVtrStatistikMainWinFormView.delegate_proxy_type(pNativeTarget));
        }
        return GetDelegateProxy((DelegateProxyHandle*)ptr);
    }

    [SecuritySafeCritical]
    internal static unsafe DateTime GetDateTimeFromHandle(GcHandleRef* a)
    {
        // Unboxes the handle target. Between AllocDateTimeHandle and the first SetDateTimeHandle
        // the target is null, and the unboxing cast throws NullReferenceException.
        return (DateTime)((GCHandle)new IntPtr(*(int*)a)).Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe GcHandleRef* SetDateTimeHandle(GcHandleRef* a, DateTime t)
    {
        // The GCHandle struct is rebuilt from the stored int. Setting Target changes the handle
        // itself, so later reads through the same int see the new value.
        GCHandle handle = (GCHandle)new IntPtr(*(int*)a);
        // The DateTime is boxed into a new object on each set.
        handle.Target = t;
        return a;
    }

    /// <summary>
    /// Releases the handle and zeroes the slot, so the stored int no longer refers to a handle that
    /// has been freed.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeDateTimeHandle(GcHandleRef* a)
    {
        ((GCHandle)new IntPtr(*(int*)a)).Free();
        *(int*)a = 0;
    }

    /// <summary>
    /// Allocates a normal handle with a null target and stores it as an int. The target stays null
    /// until SetDateTimeHandle runs.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe GcHandleRef* AllocDateTimeHandle(GcHandleRef* a)
    {
        *(int*)a = (int)GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return a;
    }

    /// <summary>
    /// Returns the address of element nIndex. Offset 4 holds the data pointer, offset 8 the count,
    /// and each slot is 4 bytes. With data at 0x1000, index 3 gives 0x100C. An index below 0 or at
    /// or past the count goes to AfxThrowInvalidArgException.
    /// </summary>
    internal static unsafe CAbsenzGrund** GetElementAt(CPtrArray* a, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((IntPtr)a + 8))
        {
            return (CAbsenzGrund**)(nIndex * 4 + *(int*)((IntPtr)a + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }

    /// <summary>
    /// Uses the current count as the index. With 5 elements, the new element is passed to auzy for
    /// index 5, and 5 is returned.
    /// </summary>
    internal static unsafe int AddElement(CPtrArray* a, CAbsenzGrund* newElement)
    {
        int nUpperBound = *(int*)((IntPtr)a + 8);
        auzy(a, nUpperBound, (void*)newElement);
        return nUpperBound;
    }

    /// <summary>
    /// Has the same body as GetDelegateProxy: it reads the handle target and casts it, giving null
    /// while no proxy has been set.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe CVtrStatistikMainWinFormView.delegate_proxy_type GetDelegateProxyFromHandle(DelegateProxyHandle* a)
    {
        return (CVtrStatistikMainWinFormView.delegate_proxy_type)((GCHandle)new IntPtr(*(int*)a)).Target;
    }

    [SecuritySafeCritical]
    internal static unsafe CVtrStatistikMainWinFormView.delegate_proxy_type GetDelegateProxy(DelegateProxyHandle* a)
    {
        // GetOrCreateDelegateProxy relies on this returning null for an empty handle.
        return (CVtrStatistikMainWinFormView.delegate_proxy_type)((GCHandle)new IntPtr(*(int*)a)).Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe DelegateProxyHandle* SetDelegateProxy(DelegateProxyHandle* a, CVtrStatistikMainWinFormView.delegate_proxy_type t)
    {
        // As with the DateTime slot, setting Target on this copy updates the handle that the
        // stored int refers to.
        GCHandle handle = (GCHandle)new IntPtr(*(int*)a);
        handle.Target = t;
        return a;
    }

    /// <summary>
    /// Frees the proxy handle and zeroes the slot. A later Get call would then have no valid handle
    /// to read.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeDelegateProxyHandle(DelegateProxyHandle* a)
    {
        ((GCHandle)new IntPtr(*(int*)a)).Free();
        *(int*)a = 0;
    }

    /// <summary>
    /// Allocates the proxy handle with a null target, so that GetOrCreateDelegateProxy creates the
    /// proxy on first use.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe DelegateProxyHandle* AllocDelegateProxyHandle(DelegateProxyHandle* a)
    {
        *(int*)a = (int)GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return a;
    }

    /// <summary>
    /// Reads the window from offset 116 of the cic. A zero value gives null instead of calling wmc.
    /// </summary>
    internal static unsafe VtrStatistikTotalWindow GetStatisticsWindow(cic* a)
    {
        return (VtrStatistikTotalWindow)(*(int*)((IntPtr)a + 116) == 0 ? null : wmc(*(int*)((IntPtr)a + 116)));
    }

    /// <summary>
    /// Throws NotSupportedException only when all three checks fail. Because of short-circuiting,
    /// avdl is called only if the int at offset 32 is zero, and asgi only if avdl also returns
    /// null.
    /// </summary>
    internal static unsafe void ValidateControlExchange(CDataExchange* pDX, int nIDC, cic* control)
    {
        if (*(int*)((IntPtr)control + 32) == 0 
            && avdl((CWnd*)control) == null 
            && asgi(control, 0U, nIDC, *(int*)((IntPtr)pDX + 4)) == 0)
        {
            AfxThrowNotSupportedException();
        }
    }

    /// <summary>
    /// Has the same body as GetStatisticsWindow.
    /// </summary>
    internal static unsafe VtrStatistikTotalWindow GetStatisticsWindowForSite(cic* a)
    {
        return (VtrStatistikTotalWindow)(*(int*)((IntPtr)a + 116) == 0 ? null : wmc(*(int*)((IntPtr)a + 116)));
    }

    internal static unsafe HWND__* GetControlHandle(cic* a)
    {
        // There is no null guard here: if the slot at offset 116 is zero, reading Handle throws
        // NullReferenceException.
        return (HWND__*)((*(int*)((IntPtr)a + 116) == 0 ? null : wmc(*(int*)((IntPtr)a + 116))).Handle).ToPointer();
    }

    /// <summary>
    /// Passes the managed window type to asgi with the given style, rectangle, parent and control
    /// ID, and returns its int result.
    /// </summary>
    internal static unsafe int CreateStatisticsWindow(cic* a, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, int nID)
    {
        return asgi(a, typeof(VtrStatistikTotalWindow), dwStyle, rect, pParentWnd, nID);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareBinDatumSize(CBinDatum* BD1, CBinDatum* BD2)
    {
        // Compares the ints at offset 8 and returns true when the first is less than or equal to
        // the second. Equal values count as true, for example 3 and 3.
        return *(int*)((IntPtr)BD1 + 8) <= *(int*)((IntPtr)BD2 + 8);
    }

    /// <summary>
    /// Selects lesson sorting and turns detail printing on in the report settings panel.
    /// </summary>
    internal static unsafe void ApplySortAndPrintSettings(CVtrStatistikMainWinFormView* a)
    {
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).reportSettingsPanel1.setSortLesson();
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).reportSettingsPanel1.setDetailDruck(true);
    }

    /// <summary>
    /// Adds a top-level node for nReportId to the report tree.
    /// </summary>
    internal static unsafe void AddReportNode(CVtrStatistikMainWinFormView* a, int nReportId, System.String sText)
    {
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).reportSettingsPanel1.reportTree1.addNode(nReportId, sText);
    }

    /// <summary>
    /// Adds a node for nReportId under the node with ID nParentNodeId.
    /// </summary>
    internal static unsafe void AddChildReportNode(CVtrStatistikMainWinFormView* a, int nReportId, System.String sText, int nParentNodeId)
    {
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).reportSettingsPanel1.reportTree1.addNode(nReportId, sText, nParentNodeId);
    }

    /// <summary>
    /// Removes the node for nReportId from the report tree.
    /// </summary>
    internal static unsafe void RemoveReportNode(CVtrStatistikMainWinFormView* a, int nReportId)
    {
        ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).reportSettingsPanel1.reportTree1.removeNode(nReportId);
    }

    internal static unsafe void RaiseReportRequired(CVtrStatistikMainWinFormView* a)
    {
        // Builds the event arguments from the settings panel, using request kind 1.
        Fenmelor.Reports.ReportRequiredEventArgs e = ((Fenmelor.VtrStatistik.VtrStatistikTotalWindow)(*(int*)((nint)a + 1764) == 0 ? null : wmc(*(int*)((nint)a + 1764)))).reportSettingsPanel1.GetReportRequiredEventArgs((Fenmelor.Reports.ReportRequiredEventArgs.KindOfRequest)1);
        // Hands the arguments to asgt with a null sender. Anything asgt keeps from e is disposed
        // once it returns.
        asgt(a, null, e);

        // Disposes e only when its type implements IDisposable.
        System.IDisposable disposable = ((System.IDisposable)((System.Object)e as System.IDisposable));
        if (disposable != null)
        {
            disposable.Dispose();
        }
    }

    /// <summary>
    /// Passes the three groupings to asgv one by one, in the order grouping1, grouping2, grouping3,
    /// each with the same statistics object.
    /// </summary>
    internal static unsafe void ProcessReportGroupings(CVtrStatistikMainWinFormView* a, Fenmelor.Reports.ReportRequiredEventArgs e, CVtrStatistik* pVtrStatistik)
    {
        asgv(a, e.grouping1, pVtrStatistik);
        asgv(a, e.grouping2, pVtrStatistik);
        asgv(a, e.grouping3, pVtrStatistik);
    }
}
