using System.Collections.Generic;
using Fenmelor.Window;

namespace Fenmelor.MFC.Window
{
	/// <summary>
	/// A timetable window over a native timetable (CSp) of one element kind (Art) in one format.
	/// </summary>
	public class CTimetableWindow : CFensterWindow
	{
		protected internal sbyte m_Art;
		protected internal int m_Format;

		public CTimetableWindow(sbyte Art, int format)
		{
			this.m_Art = Art;
			this.m_Format = format;
		}

		protected override unsafe CFenster* CreateFenster()
		{
			return (CFenster*)Module1.GetTimetable(Module1.pMasken, this.m_Art, this.m_Format);
		}

		/// <summary>
		/// Returns 1 when this timetable is the standard one of its element kind, otherwise 0.
		/// </summary>
		public unsafe int IsStandardTimetable()
		{
			return this.GetFenster() == (CFenster*)Module1.GetStandardTimetable(Module1.pMasken, this.m_Art) ? 1 : 0;
		}
	}

	internal partial class WindowUtil
	{
		/// <summary>
		/// The registered timetable windows of the element kind in the format; a space as the kind
		/// takes every kind, -1 as the format every format.
		/// </summary>
		public unsafe static List<CTimetableWindow> GetTimetableWindowsForMenu(sbyte art, int nFormat)
		{
			List<CTimetableWindow> windows = new List<CTimetableWindow>();
			foreach (IWindow window in WindowManager.Default.Windows)
			{
				CTimetableWindow timetableWindow = window as CTimetableWindow;
				if (timetableWindow != null && (art == (sbyte)' ' || timetableWindow.m_Art == art) && (nFormat == -1 || timetableWindow.m_Format == nFormat))
				{
					windows.Add(timetableWindow);
				}
			}
			return windows;
		}
	}
}
