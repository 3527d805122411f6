// Stand-in for the native windows of the program's native MFC core (not in the repository): the window
// objects (CFenster, and the masks, timetables and views built on it), the document's list of them, and the
// MDI child frames they open in. A frame is a plain child window of the main frame stand-in with the title
// and bounds the window code gives it; the native views inside the frames are not there.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Fenmelor.NativeCore;

/// <summary>A native window: the child frame it is open in, its element kind (Art) and its kind of mask.</summary>
[StructLayout(LayoutKind.Explicit, Size = 192)]
public struct CFenster { [FieldOffset(4)] public int m_pChildFrame; [FieldOffset(14)] public sbyte m_chArt; [FieldOffset(24)] public ushort m_nMaskArt; }

/// <summary>A mask: a native window listing the elements of its kind in a format, and its view (a CMaske) while it is open.</summary>
[StructLayout(LayoutKind.Explicit, Size = 2696)]
public struct CMask0 { [FieldOffset(0)] public CFenster m_fenster; [FieldOffset(2692)] public int m_pMaske; }

/// <summary>A timetable: a native window with its element kind and format number (at 0x788).</summary>
[StructLayout(LayoutKind.Explicit, Size = 1932)]
public struct CSp { [FieldOffset(0)] public CFenster m_fenster; [FieldOffset(0x788)] public int m_nFormat; }

/// <summary>An MDI child frame: the native window it shows at 0x179C (frames with a view pane hold it at 6192).</summary>
[StructLayout(LayoutKind.Explicit, Size = 6196)]
public struct CPelratroMDIChildWnd { [FieldOffset(0x179C)] public int m_pFenster; [FieldOffset(6192)] public int m_pView; }

public struct CMasken { }
public struct CAnsicht { }
public struct CListenAuswahl { }
public struct CListenAuswahlForm { }
public struct CKursSuler { }
public struct CUFolge { }
public struct CFrameWnd { }
public struct CAbsSingleChildFrm { }
public struct CAbsSplitterFormView { }
public struct CElementlisteDlg { }
public struct CCalendarButton { }

internal partial class Module1
{
	/// <summary>The document's masks, timetables and views (their native records are held by kind below).</summary>
	internal static unsafe CMasken* pMasken = (CMasken*)NativeHeap.Alloc(4);
	internal static unsafe CKursSuler* pKursSuler = (CKursSuler*)NewFenster();
	private static readonly Dictionary<(sbyte, ushort, int), IntPtr> s_masks = new Dictionary<(sbyte, ushort, int), IntPtr>();
	private static readonly Dictionary<(sbyte, int), IntPtr> s_timetables = new Dictionary<(sbyte, int), IntPtr>();
	private static readonly Dictionary<ushort, IntPtr> s_views = new Dictionary<ushort, IntPtr>();
	private static readonly Dictionary<int, Form> s_frames = new Dictionary<int, Form>();

	internal static unsafe CFenster* NewFenster() => (CFenster*)NativeHeap.Alloc((uint)sizeof(CFenster));

	/// <summary>A native window of the element kind and mask kind, in a block of the given size.</summary>
	private static unsafe IntPtr NewFenster(uint size, sbyte art, ushort maskArt)
	{
		CFenster* pFenster = (CFenster*)NativeHeap.Alloc(size);
		pFenster->m_chArt = art;
		pFenster->m_nMaskArt = maskArt;
		return (IntPtr)pFenster;
	}

	/// <summary>The document's mask of the element kind, mask kind and variation (made when first asked for).</summary>
	internal static unsafe CMask0* GetMask0(CMasken* pMasken, sbyte art, ushort maskArt, int variation)
	{
		if (!s_masks.TryGetValue((art, maskArt, variation), out IntPtr mask))
		{
			s_masks[(art, maskArt, variation)] = mask = NewFenster((uint)sizeof(CMask0), art, maskArt);
		}
		return (CMask0*)mask;
	}

	/// <summary>The standard mask of the element kind and mask kind: its first variation, when there is one.</summary>
	internal static unsafe CMask0* axep(CMasken* pMasken, sbyte art, ushort maskArt, int old)
	{
		return s_masks.TryGetValue((art, maskArt, 0), out IntPtr mask) ? (CMask0*)mask : null;
	}

	/// <summary>The standard masks are the first variations; there is nothing to work out beforehand.</summary>
	internal static unsafe void InitStandardMasks(CMasken* pMasken)
	{
	}

	/// <summary>The view of the mask kind (made when first asked for).</summary>
	internal static unsafe CAnsicht* avld(CMasken* pMasken, ushort maskArt)
	{
		if (!s_views.TryGetValue(maskArt, out IntPtr view))
		{
			s_views[maskArt] = view = NewFenster(180, 0, maskArt);
		}
		return (CAnsicht*)view;
	}

	/// <summary>The document's timetable of the element kind in the format (made when first asked for).</summary>
	internal static unsafe CSp* GetTimetable(CMasken* pMasken, sbyte art, int format)
	{
		if (!s_timetables.TryGetValue((art, format), out IntPtr timetable))
		{
			s_timetables[(art, format)] = timetable = NewFenster((uint)sizeof(CSp), art, 0);
			((CSp*)timetable)->m_nFormat = format;
		}
		return (CSp*)timetable;
	}

	/// <summary>The standard timetable of the element kind: the one in the first format, when there is one.</summary>
	internal static unsafe CSp* GetStandardTimetable(CMasken* pMasken, sbyte art)
	{
		return s_timetables.TryGetValue((art, 0), out IntPtr timetable) ? (CSp*)timetable : null;
	}

	internal static unsafe CListenAuswahl* ConstructListenAuswahl(CListenAuswahl* pListenAuswahl) => pListenAuswahl;

	internal static unsafe CFenster* CreateLockedIgnoredLessonsFenster() => NewFenster();

	internal static unsafe void OperatorDelete(void* block) => NativeHeap.Free(block);

	internal static unsafe void ___CxxCallUnwindDelDtor(delegate*<void*, void> deleter, void* block) => deleter(block);

	/// <summary>The list view of a frame: the stand-in's frames hold no view.</summary>
	internal static unsafe CListenAuswahlForm* GetListenAuswahlForm(CFrameWnd* pFrame) => null;

	internal static unsafe void ExpandAllTreeItems(CListenAuswahlForm* pForm)
	{
	}

	/// <summary>Selects the element kind in the absences view (not in the stand-in's frames, which hold no view).</summary>
	internal static unsafe void wjs(CAbsSplitterFormView* pView, char art)
	{
	}

	/// <summary>The element list dialog's handler of its search box's finished edit: the native dialog is not there.</summary>
	internal static unsafe void adez(CElementlisteDlg* pDialog)
	{
	}

	/// <summary>
	/// Opens the native window in an MDI child frame of the main frame (or brings its open frame to the front).
	/// </summary>
	internal static unsafe CPelratroMDIChildWnd* OpenFenster(CFenster* pFenster, string title, int openOptions)
	{
		if (pFenster->m_pChildFrame == 0)
		{
			int frame = (int)NativeHeap.Alloc((uint)sizeof(CPelratroMDIChildWnd)), fenster = (int)pFenster;
			((CPelratroMDIChildWnd*)frame)->m_pFenster = fenster;
			var form = new Form { Text = title, MdiParent = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.IsMdiContainer) };
			form.Disposed += (sender, e) =>
			{
				s_frames.Remove(frame);
				((CFenster*)fenster)->m_pChildFrame = 0;
				NativeHeap.Free((void*)frame);
			};
			s_frames[frame] = form;
			pFenster->m_pChildFrame = frame;
			form.Show();
			ShowMaskView(pFenster, form);
		}
		CPelratroMDIChildWnd* pFrame = (CPelratroMDIChildWnd*)pFenster->m_pChildFrame;
		ActivateFrame(pFrame);
		return pFrame;
	}

	/// <summary>The frame's native view hosts the managed control, filling the frame; returns the frame.</summary>
	internal static unsafe Form HostInFrame(CPelratroMDIChildWnd* pFrame, Control view)
	{
		view.Dock = DockStyle.Fill;
		s_frames[(int)pFrame].Controls.Add(view);
		pFrame->m_pView = NativeHandles.Alloc(view);
		return s_frames[(int)pFrame];
	}

	internal static unsafe void DestroyFrame(CPelratroMDIChildWnd* pFrame) => s_frames[(int)pFrame].Close();

	internal static unsafe void ActivateFrame(CPelratroMDIChildWnd* pFrame) => s_frames[(int)pFrame].Activate();

	internal static unsafe bool IsFrameActive(CPelratroMDIChildWnd* pFrame) => s_frames[(int)pFrame].ContainsFocus;

	/// <summary>The frame's bounds in the main frame's client area.</summary>
	internal static unsafe Rectangle GetFrameRect(CPelratroMDIChildWnd* pFrame) => s_frames[(int)pFrame].Bounds;

	internal static unsafe void MoveFrame(CPelratroMDIChildWnd* pFrame, Rectangle bounds) => s_frames[(int)pFrame].Bounds = bounds;
}

namespace Fenmelor.Util
{
	internal static partial class NetUtils
	{
		/// <summary>The element kind a text names: its letter, or the kind's English name (a class is 'K').</summary>
		public static char ParseArtString(string art)
		{
			switch (art)
			{
				case "Class": return 'K';
				case "Teacher": return 'L';
				case "Room": return 'R';
				case "Subject": return 'F';
				case "Student": return 'T';
				default: return art.Length == 1 ? art[0] : ' ';
			}
		}
	}
}
