using System;
using System.Collections.Generic;
using System.Drawing;
using Fenmelor.Services.Environment;
using Fenmelor.Window;

namespace Fenmelor.MFC.Window
{
	/// <summary>
	/// A program window for the window manager over a native window (CFenster): showing it opens the
	/// native window in its MDI child frame, and its bounds, focus and closing are those of that frame.
	/// The native window is created on first use (CreateFenster) and the window does not open in the
	/// run modes forbidden for it.
	/// </summary>
	public class CFensterWindow : IWindow
	{
		/// <summary>
		/// The multi-user right the window requires; -1 when it requires none.
		/// </summary>
		protected long m_multiUserAction = -1;

		private char[] m_forbiddenRunModes;

		private int m_fensterOpenOptions;

		private unsafe CFenster* m_pFenster;

		/// <summary>
		/// The bounds set while the frame was closed, which the frame opens with; empty when none were set.
		/// </summary>
		private Rectangle m_closedBounds;

		public string Name { get; set; }

		public event EventHandler BoundsChanged;

		/// <summary>
		/// The run modes ('U' periods, 'M' minutes, 'V' substitution planning) in which the window does
		/// not open; null for none.
		/// </summary>
		public void SetForbiddenRunModes(char[] forbiddenRunModes)
		{
			m_forbiddenRunModes = forbiddenRunModes;
		}

		public void SetRequiredMultiUserRight(long multiUserAction)
		{
			m_multiUserAction = multiUserAction;
		}

		/// <summary>
		/// Adds options (FensterOpenOption flags) the native window is opened with.
		/// </summary>
		protected void SetFensterOpenOptions(int options)
		{
			m_fensterOpenOptions |= options;
		}

		/// <summary>
		/// Creates the native window; a plain one unless a window class creates its own.
		/// </summary>
		protected virtual unsafe CFenster* CreateFenster()
		{
			return Module1.NewFenster();
		}

		public unsafe CFenster* GetFenster()
		{
			if (m_pFenster == null)
			{
				m_pFenster = CreateFenster();
			}
			return m_pFenster;
		}

		/// <summary>
		/// The MDI child frame the native window is open in, or null while it is closed.
		/// </summary>
		public unsafe CPelratroMDIChildWnd* GetChildFrame()
		{
			return m_pFenster == null ? null : (CPelratroMDIChildWnd*)m_pFenster->m_pChildFrame;
		}

		public unsafe CPelratroMDIChildWnd* GetChildFramePointer()
		{
			return GetChildFrame();
		}

		protected virtual void OnBeforeShow(IDictionary<string, string> parameters)
		{
		}

		protected virtual void OnAfterShow(IDictionary<string, string> parameters)
		{
		}

		/// <summary>
		/// The program's run mode: 'V' in substitution planning, 'M' when the timetable counts in
		/// minutes, 'U' otherwise.
		/// </summary>
		public static char GetRunMode()
		{
			IEnvironmentService environment = EnvironmentService.Instance;
			if (environment == null)
			{
				return 'U';
			}
			return environment.IsSubstitutionMode() ? 'V' : environment.IsMinutMode() ? 'M' : 'U';
		}

		public void Show()
		{
			Show(null);
		}

		/// <summary>
		/// Opens the native window in its frame (or brings the open one to the front), with the
		/// parameters handed to OnBeforeShow and OnAfterShow; a frame that opens takes the bounds set
		/// while it was closed. Nothing opens in a forbidden run mode.
		/// </summary>
		public unsafe void Show(IDictionary<string, string> parameters)
		{
			if (m_forbiddenRunModes != null && Array.IndexOf(m_forbiddenRunModes, GetRunMode()) >= 0)
			{
				return;
			}
			OnBeforeShow(parameters);
			Module1.OpenFenster(GetFenster(), Name, m_fensterOpenOptions);
			if (!m_closedBounds.IsEmpty)
			{
				Bounds = m_closedBounds;
				m_closedBounds = Rectangle.Empty;
			}
			OnAfterShow(parameters);
		}

		public unsafe void Close()
		{
			if (GetChildFrame() != null)
			{
				Module1.DestroyFrame(GetChildFrame());
			}
		}

		public unsafe void SetFocus()
		{
			if (GetChildFrame() != null)
			{
				Module1.ActivateFrame(GetChildFrame());
			}
		}

		/// <summary>
		/// A native window keeps the size it opened with.
		/// </summary>
		public void ResizeToOptimal()
		{
		}

		public unsafe bool Focus => GetChildFrame() != null && Module1.IsFrameActive(GetChildFrame());

		/// <summary>
		/// The bounds of the frame in the main frame's client area; empty while the window is closed,
		/// when the bounds set are kept for the frame's opening.
		/// </summary>
		public unsafe Rectangle Bounds
		{
			get => GetChildFrame() == null ? Rectangle.Empty : Module1.GetFrameRect(GetChildFrame());
			set
			{
				if (GetChildFrame() != null)
				{
					Module1.MoveFrame(GetChildFrame(), value);
					BoundsChanged?.Invoke(this, EventArgs.Empty);
				}
				else
				{
					m_closedBounds = value;
				}
			}
		}

		public Point Location
		{
			get => Bounds.Location;
			set => Bounds = new Rectangle(value, Bounds.Size);
		}

		public Size Size
		{
			get => Bounds.Size;
			set => Bounds = new Rectangle(Bounds.Location, value);
		}

		/// <summary>
		/// Closes the window's frame and lets go of the native window, which belongs to the native
		/// document.
		/// </summary>
		protected unsafe void FreeNativeResources()
		{
			Close();
			m_pFenster = null;
		}

		protected virtual void Dispose(bool disposing)
		{
			FreeNativeResources();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
