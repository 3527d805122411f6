/*
 * Wraps native window objects in managed CFensterWindow subclasses and helps register, find and
 * link them through WindowManager.Default. Each subclass constructor sets open options, forbidden
 * run modes and a required multi-user action, and disposes the window before rethrowing if any of
 * that throws. Some subclasses override CreateFenster to build their native object. WindowUtil
 * finds windows by native pointer or by type by walking WindowManager.Default.Windows, and its
 * Register methods name a window and add it, with most of them first checking that its native
 * object exists. SetStandardFormatLinks links only windows that are already registered, mapping
 * each standard timetable or mask window to a fixed name read from fields of its native object,
 * while a grid cell control keeps the check states of its context menu items in step with native
 * menu entries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Fenmelor.Window;
using System.Collections;
using Fenmelor.MFC;
using Fenmelor.Util;

namespace Fenmelor.MFC.Window
{
    public partial class CReportSelectionWindow : CFensterWindow
    {
        /// <summary>
        /// Allows on-top opening and sets the required multi-user action; if either step throws,
        /// the base is disposed with true before the exception is rethrown, so cleanup runs before
        /// the exception leaves the constructor.
        /// </summary>
        public unsafe CReportSelectionWindow()
        {
            try
            {
                SetFensterOpenOptions(1); // FensterOpenOptionAllowOnTop

                m_multiUserAction = 238;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Managed-side disposal step used by Dispose(true); here it only frees the native
        /// resources, the same call the non-disposing path makes directly.
        /// </summary>
        private void DisposeWindow()
        {
            FreeNativeResources();
        }

        /// <summary>
        /// Expands all tree items in the child frame's list selection form when the parameters
        /// contain the key TreeExpandAll; the key's value is ignored, and null or missing
        /// parameters leave the tree as it is.
        /// </summary>
        protected unsafe override void OnAfterShow(IDictionary<string, string> parameters)
        {
            if (parameters != null && parameters.ContainsKey("TreeExpandAll"))
	        {
		        Module1.ExpandAllTreeItems((CListenAuswahlForm*)Module1.GetListenAuswahlForm((CFrameWnd*)GetChildFrame()));
	        }
        }

        /// <summary>
        /// Allocates a 192-byte native block and constructs the list selection object in it; a null
        /// allocation returns null without constructing anything.
        /// </summary>
        protected unsafe override CFenster* CreateFenster()
        {
            CListenAuswahl* lpCFenster = (CListenAuswahl*)Module1.@new(192u);
            try
            {
                if (lpCFenster != null)
                {
                    return (CFenster*)Module1.ConstructListenAuswahl(lpCFenster);
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                // If construction throws, the block and OperatorDelete are handed to the unwind
                // helper so the allocation is released before the exception is rethrown.
                Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)(&Module1.OperatorDelete), (void*)lpCFenster);
                throw;
            }
        }

        /// <summary>
        /// Both paths free native resources first and call the base Dispose in a finally block, so
        /// base cleanup runs even when freeing throws; the disposing path goes through
        /// DisposeWindow and passes true, the other passes false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeWindow();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    FreeNativeResources();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }

    public class COptimizationResultsWindow : CFensterWindow
    {
        /// <summary>
        /// Only sets the required multi-user action; a failure disposes the window before
        /// rethrowing, the same pattern the constructors below use.
        /// </summary>
        public unsafe COptimizationResultsWindow()
        {
            try
            {
                m_multiUserAction = 233;
            }
            catch
            {
                Dispose();
                throw;
            }
        }
    }

    public class CCriticalChainConflictsWindow : CFensterWindow
    {
        public unsafe CCriticalChainConflictsWindow()
        {
            try
            {
                SetForbiddenRunModes(new char[] { 'V' });
                m_multiUserAction = 234;
            }
            catch
            {
                Dispose();
                throw;
            }
        }
    }

    public class CTotalDiagnosisWindow : CFensterWindow
    {
        /// <summary>
        /// Same run-mode ban and multi-user action as the critical chain conflicts window.
        /// </summary>
        public unsafe CTotalDiagnosisWindow()
        {
            try
            {
                SetForbiddenRunModes(new char[] { 'V' });
                m_multiUserAction = 234;
            }
            catch
            {
                Dispose();
                throw;
            }
        }
    }

    public class CLockedIgnoredLessonsWindow : CFensterWindow
    {
        public unsafe CLockedIgnoredLessonsWindow()
        {
            try
            {
                m_multiUserAction = 231;
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// Gets its native object from a factory call instead of allocating and constructing one
        /// itself.
        /// </summary>
        protected unsafe override CFenster* CreateFenster()
        {
            return (CFenster*)Module1.CreateLockedIgnoredLessonsFenster();
        }
    }

    public class CFinishTermsPlanningWindow : CFensterWindow
    {
        public unsafe CFinishTermsPlanningWindow()
        {
            try
            {
                SetForbiddenRunModes(new char[] { 'V' });
                m_multiUserAction = 9;
            }
            catch
            {
                Dispose();
                throw;
            }
        }
    }

    public class CTermsPlanningWindow : CFensterWindow
    {
        public unsafe CTermsPlanningWindow()
        {
            try
            {
                m_multiUserAction = 33;
            }
            catch
            {
                Dispose();
                throw;
            }
        }
    }

    public class CTermsValueComparison : CFensterWindow
    {
        /// <summary>
        /// Empty constructor: no options, run modes or multi-user action are set, so base defaults
        /// apply.
        /// </summary>
        public unsafe CTermsValueComparison() { }
    }

    public class CSubjectBottlenecksWindow : CFensterWindow
    {
        public unsafe CSubjectBottlenecksWindow()
        {
            try
            {
                m_multiUserAction = 231;
            }
            catch
            {
                Dispose();
                throw;
            }
        }
    }

    public class CMultiUserMessagesWindow : CFensterWindow
    {
        /// <summary>
        /// Likewise keeps all base defaults.
        /// </summary>
        public unsafe CMultiUserMessagesWindow() { }
    }

    public class CSchedulingDialogWindow : CFensterWindow
    {
        /// <summary>
        /// The three scheduling dialog variants each set their open option before their forbidden
        /// run modes and share action 235, differing in the option value and the modes they forbid.
        /// </summary>
        public unsafe CSchedulingDialogWindow()
        {
            try
            {
                SetFensterOpenOptions(65536); //FensterOpenOptionCheckForRefresh
                SetForbiddenRunModes(new char[] { 'V' });

                m_multiUserAction = 235;
            }
            catch
            {
                Dispose();
                throw;
            }
        }
    }

    public class CSchedulingDialogMinutWindow : CFensterWindow
    {
        public unsafe CSchedulingDialogMinutWindow()
        {
            try
            {
                SetFensterOpenOptions(8388608); //FensterOpenOptionCheckForRefreshWithOrigNames
                // Forbids both U and V, where the plain scheduling dialog forbids only V.
                SetForbiddenRunModes(new char[] { 'U', 'V' });

                m_multiUserAction = 235;
            }
            catch
            {
                Dispose();
                throw;
            }
        }
    }

    public class CSchedulingDialogTimetableWindow : CFensterWindow
    {
        public unsafe CSchedulingDialogTimetableWindow()
        {
            try
            {
                SetFensterOpenOptions(131072); //FensterOpenOptionCheckForRefreshWithTimetableView
                SetForbiddenRunModes(new char[] { 'M', 'V' });

                m_multiUserAction = 235;
            }
            catch
            {
                Dispose();
                throw;
            }
        }
    }

    internal partial class WindowUtil
    {
        /// <summary>
        /// Delegates to the two-argument overload with -1 as the format.
        /// </summary>
        public static List<CTimetableWindow> GetTimetableWindowsForMenu(sbyte art)
        {
            return GetTimetableWindowsForMenu(art, -1);
        }

        /// <summary>
        /// Delegates to the two-argument overload with a space character as the art value.
        /// </summary>
        public static List<CTimetableWindow> GetTimetableWindowsForMenu(int nFormat)
        {
            return GetTimetableWindowsForMenu((sbyte)' ', nFormat);
        }

        /// <summary>
        /// Reads the CFenster pointer held by the child frame at a fixed offset and resolves it
        /// through GetWindowByFenster, returning null when no registered window owns that object.
        /// </summary>
        public unsafe static IWindow GetWindowByChildFrame(CPelratroMDIChildWnd* pChildFrame)
        {
            return GetWindowByFenster(*((CFenster**)((sbyte*)pChildFrame + 0x179C)));
        }

        /// <summary>
        /// Compares each registered window's child frame pointer and returns the first match, or
        /// null. IsSubclassOf is false for the type itself, so an object whose runtime type is
        /// exactly CFensterWindow is never compared.
        /// </summary>
        public unsafe static IWindow GetWindowByChildFramePointer(CPelratroMDIChildWnd* pChildFrame)
        {
            foreach (IWindow window in WindowManager.Default.Windows)
            {
                if (!window.GetType().IsSubclassOf(typeof(CFensterWindow)))
                    continue;

                CFensterWindow fensterWindow = (CFensterWindow)window;
                if (pChildFrame == fensterWindow.GetChildFramePointer())
                {
                    return window;
                }
            }
            return null;
        }

        /// <summary>
        /// Same linear scan as above, but matching on the native CFenster pointer and returning the
        /// first hit or null.
        /// </summary>
        public unsafe static IWindow GetWindowByFenster(CFenster* pFenster)
        {
            foreach (IWindow window in WindowManager.Default.Windows)
            {
                if (!window.GetType().IsSubclassOf(typeof(CFensterWindow)))
                    continue;

                CFensterWindow fensterWindow = (CFensterWindow)window;
                if (pFenster == fensterWindow.GetFenster())
                {
                    return window;
                }
            }
            return null;
        }

        /// <summary>
        /// Collects every registered window whose runtime type equals type or derives from it, in
        /// the manager's enumeration order; an empty list means none matched.
        /// </summary>
        public static List<IWindow> GetWindowsByType(Type type)
        {
            List<IWindow> windowList = new List<IWindow>();

            using (IEnumerator<IWindow> windowEnum = WindowManager.Default.Windows.GetEnumerator())
            {
                while (windowEnum.MoveNext())
                {
                    IWindow window = (IWindow)windowEnum.Current;
                    if (window.GetType() == type || window.GetType().IsSubclassOf(type))
                    {
                        windowList.Add(window);
                    }
                }
            }
            return windowList;
        }

        /// <summary>
        /// Picks a standard link name from two native fields: the 16-bit value at 0x18 selects the
        /// family and the signed byte at 0xE selects the entity, e.g. 0x506C with 'T' gives
        /// PeriodListStudentsStandard. Any unlisted combination returns an empty string, which
        /// callers treat as no link.
        /// </summary>
        public unsafe static String GetStandardLinkNameForMask0(CMask0* pMask0)
        {
            String standardFormatLink = "";
            ushort c1 = *((ushort*)((sbyte*)pMask0 + 0x18));

            if (c1 == 0x5364)
            {
                sbyte c2 = *((sbyte*)pMask0 + 0xE);
                switch (c2)
                {
                    case (sbyte)'K':
                        standardFormatLink = "MasterDataClassesStandard";
                        break;
                    case (sbyte)'L':
                        standardFormatLink = "MasterDataTeachersStandard";
                        break;
                    case (sbyte)'R':
                        standardFormatLink = "MasterDataRoomsStandard";
                        break;
                    case (sbyte)'F':
                        standardFormatLink = "MasterDataSubjectsStandard";
                        break;
                    case (sbyte)'T':
                        standardFormatLink = "MasterDataStudentsStandard";
                        break;
                    case (sbyte)'H':
                        standardFormatLink = "MasterDataCorridorsStandard";
                        break;
                    case (sbyte)'M':
                        standardFormatLink = "MasterDataDepartmentsStandard";
                        break;
                    case (sbyte)'G':
                        standardFormatLink = "MasterDataLessonGroupsStandard";
                        break;
                }
            }
            else if (c1 == 0x556E)
            {
                sbyte c2 = *((sbyte*)pMask0 + 0xE);
                switch (c2)
                {
                    case (sbyte)'K':
                        standardFormatLink = "LessonsClassesStandard";
                        break;
                    case (sbyte)'R':
                        standardFormatLink = "LessonsRoomsStandard";
                        break;
                    case (sbyte)'F':
                        standardFormatLink = "LessonsSubjectsStandard";
                        break;
                    case (sbyte)'L':
                        standardFormatLink = "LessonsTeachersStandard";
                        break;
                }
            }
            else if (c1 == 0x5674)
            {
                // In this family the high bit of the byte at 0x263 chooses between the older
                // period list names and the substitution names: with the bit set, 'L' gives
                // PeriodListTeachersOld, with it clear, SubstitutionsTeachersStandard.
                if ((*((byte*)pMask0 + 0x263) & 0x80) != 0)
                {
                    sbyte c2 = *((sbyte*)pMask0 + 0xE);
                    switch (c2)
                    {
                        case (sbyte)'K':
                            standardFormatLink = "PeriodListClassesOld";
                            break;
                        case (sbyte)'L':
                            standardFormatLink = "PeriodListTeachersOld";
                            break;
                        case (sbyte)'T':
                            standardFormatLink = "PeriodListStudentsOld";
                            break;
                    }
                }
                else
                {
                    sbyte c2 = *((sbyte*)pMask0 + 0xE);
                    switch (c2)
                    {
                        case (sbyte)'K':
                            standardFormatLink = "SubstitutionsClassesStandard";
                            break;
                        case (sbyte)'L':
                            standardFormatLink = "SubstitutionsTeachersStandard";
                            break;
                    }
                }
            }
            else if (c1 == 0x4162)
            {
                // This family has a single name and ignores the entity byte.
                standardFormatLink = "AbsencesStandard";
            }
            else if (c1 == 0x506C)
            {
                sbyte c2 = *((sbyte*)pMask0 + 0xE);
                switch (c2)
                {
                    case (sbyte)'K':
                        standardFormatLink = "PeriodListClassesStandard";
                        break;
                    case (sbyte)'L':
                        standardFormatLink = "PeriodListTeachersStandard";
                        break;
                    case (sbyte)'T':
                        standardFormatLink = "PeriodListStudentsStandard";
                        break;
                }
            }
            return standardFormatLink;
        }

        /// <summary>
        /// Maps the entity byte at 0xE of a timetable object to its standard link name; null or an
        /// unlisted byte gives an empty string, as with masks.
        /// </summary>
        public unsafe static String GetStandardLinkNameForSp(CSp* pSp)
        {
            if (pSp == null)
            {
                return "";
            }
            sbyte c2 = *((sbyte*)pSp + 0xE);
            switch (c2)
            {
                case (sbyte)'K':
                    return "TimetableClassesStandard";
                case (sbyte)'L':
                    return "TimetableTeachersStandard";
                case (sbyte)'R':
                    return "TimetableRoomsStandard";
                case (sbyte)'F':
                    return "TimetableSubjectsStandard";
                case (sbyte)'T':
                    return "TimetableStudentsStandard";
            }
            return "";
        }

        /// <summary>
        /// Reports through NetUtils.Fail and leaves the window unnamed and unregistered when it has
        /// no native object; otherwise names it and hands it to the window manager.
        /// </summary>
        public unsafe static void RegisterMask0Window(String name, CMask0Window window)
        {
            if (window.GetFenster() == null)
            {
                Fenmelor.Util.NetUtils.Fail(String.Format("CMask0 for window {0} does not exist!", name));
                return;
            }
            window.Name = name;
            WindowManager.Default.RegisterWindow(window);
        }

        public static void RegisterMask0Window(String name, sbyte art, ushort maskArt, int variation, char[] forbiddenRunModes, long multiUserAction)
        {
            // Run modes and the multi-user right are set before registration, so the window
            // already carries them when it is registered.
            CMask0Window window = new CMask0Window(maskArt, art, variation);
            window.SetForbiddenRunModes(forbiddenRunModes);
            window.SetRequiredMultiUserRight(multiUserAction);

            RegisterMask0Window(name, window);
        }

        /// <summary>
        /// The shorter overloads pass null for forbidden run modes, -1 for the multi-user action
        /// and 0 for the variation wherever these are omitted.
        /// </summary>
        public static void RegisterMask0Window(String name, sbyte art, ushort maskArt, int variation, long multiUserAction)
        {
            RegisterMask0Window(name, art, maskArt, variation, null, multiUserAction);
        }

        public static void RegisterMask0Window(String name, sbyte art, ushort maskArt, int variation, char[] forbiddenRunModes)
        {
            RegisterMask0Window(name, art, maskArt, variation, forbiddenRunModes, -1);
        }

        public static void RegisterMask0Window(String name, sbyte art, ushort maskArt, int variation)
        {
            RegisterMask0Window(name, art, maskArt, variation, null, -1);
        }

        public static void RegisterMask0Window(String name, sbyte art, ushort maskArt)
        {
            RegisterMask0Window(name, art, maskArt, 0, null, -1);
        }

        /// <summary>
        /// Skips registration silently, with no Fail report, when the timetable has no native
        /// object or the int at offset 0x788 exceeds 40; a value of 40 still registers, 41 does
        /// not.
        /// </summary>
        public unsafe static void RegisterTimetableWindow(String name, CTimetableWindow window)
        {
            CSp* pSp = (CSp*)window.GetFenster();
            if (pSp == null || *((int*)((sbyte*)pSp + 0x788)) > 40)
            {
                return;
            }

            window.Name = name;
            WindowManager.Default.RegisterWindow(window);
        }

        public unsafe static void RegisterFensterWindow(String name, CFensterWindow window)
        {
            if (window.GetFenster() == null)
            {
                Fenmelor.Util.NetUtils.Fail(String.Format("CFenster for window {0} does not exist!", name));
                return;
            }

            window.Name = name;
            WindowManager.Default.RegisterWindow(window);
        }

        /// <summary>
        /// CFormatsWindow is passed on as a CMask0Window, so it goes through the same existence
        /// check; here the multi-user right is set before the run modes.
        /// </summary>
        public static void RegisterFormatsWindow(String name, ushort maskArt, char[] forbiddenRunModes, long multiUserAction)
        {
            CFormatsWindow window = new CFormatsWindow(maskArt);
            window.SetRequiredMultiUserRight(multiUserAction);
            window.SetForbiddenRunModes(forbiddenRunModes);
            RegisterMask0Window(name, window);
        }

        /// <summary>
        /// This overload leaves the forbidden run modes unset.
        /// </summary>
        public static void RegisterFormatsWindow(String name, ushort maskArt, long multiUserAction)
        {
            CFormatsWindow window = new CFormatsWindow(maskArt);
            window.SetRequiredMultiUserRight(multiUserAction);
            RegisterMask0Window(name, window);
        }

        /// <summary>
        /// Dialog windows are named and registered without any native object check.
        /// </summary>
        public static void RegisterCPelratroDialogWindows(String name, CPelratroDialogWindow window)
        {
            window.Name = name;
            WindowManager.Default.RegisterWindow(window);
        }

        /// <summary>
        /// The standard masks are initialized first, then each registered timetable or mask window
        /// flagged as standard is linked under the name derived from its native object.
        /// </summary>
        public unsafe static void SetStandardFormatLinks()
        {
            Module1.InitStandardMasks(Module1.pMasken);

            foreach (IWindow window in WindowManager.Default.Windows)
            {
                // A timetable window is handled only by this branch, so it never reaches the mask
                // lookup.
                CTimetableWindow tWindow = window as CTimetableWindow;
                if (tWindow != null)
                {
                    if (tWindow.IsStandardTimetable() != 0)
                    {

                        CSp* pSp = (CSp*)tWindow.GetFenster();
                        // Passing null when the int at 0x788 exceeds 40 forces an empty name, the
                        // same limit RegisterTimetableWindow applies, so such timetables get no
                        // link.
                        String standardFormatLink = WindowUtil.GetStandardLinkNameForSp(pSp != null && *((int*)((sbyte*)pSp + 0x788)) > 40 ? null : pSp);
                        // An empty name means no standard link applies, so nothing is set.
                        if (standardFormatLink.Length > 0)
                        {
                            WindowManager.Default.SetLink(standardFormatLink, window.Name);
                        }
                    }
                }
                else
                {
                    CMask0Window mask0Window = window as CMask0Window;
                    if (mask0Window != null && mask0Window.IsStandardMask() != 0)
                    {
                        String standardFormatLink = WindowUtil.GetStandardLinkNameForMask0((CMask0*)mask0Window.GetFenster());
                        if (standardFormatLink.Length > 0)
                        {
                            WindowManager.Default.SetLink(standardFormatLink, window.Name);
                        }
                    }
                }
            }
        }
    }
}

public partial class CPelratroGridC1FlexCellControl : Fenmelor.Forms.UntisGrid.CellControlContainer
{
    /// <summary>
    /// Native context menu pointer; starts null and is returned as is by PelratroGridContextMenu.
    /// </summary>
    protected unsafe CContextMenu* m_pPelratroGridContextMenu;

    public unsafe CPelratroGridC1FlexCellControl(Control pControl) : base(pControl)
    {
        m_pPelratroGridContextMenu = null;
    }


    /// <summary>
    /// Mirrors a menu item's Checked state into its native entry by writing 1 or 0 to the int at
    /// offset 24; the sender must be a ToolStripMenuItem whose Tag is a ContextMenuEntryWrapper, or
    /// the casts throw.
    /// </summary>
    public unsafe void OnContextMenuItemCheckedChange(object o, EventArgs e)
    {
        ToolStripMenuItem item = (ToolStripMenuItem)o;
        CContextMenuEntry* p = ((Fenmelor.Util.ContextMenuEntryWrapper)item.Tag).NativeObject;
        *((int*)((sbyte*)p + 24)) = (!item.Checked) ? 0 : 1;
    }

    public unsafe CContextMenu* PelratroGridContextMenu
    {
        get
        {
            return m_pPelratroGridContextMenu;
        }
        // Forwards value to CreateContextMenu only when a cell control exists; this body does not
        // write the field.
        set
        {
            if (base.CellControl != null)
            {
                CreateContextMenu(value);
            }
        }
    }

    /// <summary>
    /// Attaches the handler only to items whose exact type is ToolStripMenuItem, so separators and
    /// derived item types are skipped; calling it twice attaches the handler twice. CellControl
    /// must be set, and a missing strip leaves everything unchanged.
    /// </summary>
    public void SetContextMenuDelegateClick(EventHandler pHandler)
    {
        if (base.CellControl.ContextMenuStrip != null)
        {
            foreach (ToolStripItem item in base.CellControl.ContextMenuStrip.Items)
            {
                if (item.GetType() == typeof(ToolStripMenuItem))
                {
                    item.Click += pHandler;
                }
            }
        }
    }
}
