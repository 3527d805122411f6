/*
 * Mask window of kind 16738 with multi-user action 241. After it is shown, an optional
 * "SelectElement" parameter is parsed to a character and passed, with the child frame's view, to
 * Module1.wjs.
 */
using System.Collections.Generic;
using Fenmelor.Model.Administration;
using Fenmelor.Util;

namespace Fenmelor.MFC.Window
{
	public class CAbsencesWindow : CMask0Window
	{
		public CAbsencesWindow() : base(16738)
		{
			// flag becomes true only after the body completes; if anything throws first, the
			// finally calls Dispose(true) before the exception leaves the constructor.
			bool flag = false;
			try
			{
				this.m_multiUserAction = 241L;
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					this.Dispose(true);
				}
			}
		}
		
		protected override unsafe void OnAfterShow(IDictionary<string, string> parameters)
		{
			if (parameters != null && parameters.ContainsKey("SelectElement"))
			{
				global::CAbsSingleChildFrm* childFrame = (global::CAbsSingleChildFrm*) this.GetChildFrame();
				if (childFrame != null)
				{
					// The view pointer is read from offset 6192 of the child frame; a null frame
					// or null view skips the selection.
					global::CAbsSplitterFormView* view = (global::CAbsSplitterFormView*)(*(int*)((uint)childFrame + 6192u));
					if (view != null)
					{
						char art = NetUtils.ParseArtString(parameters["SelectElement"]);
						Module1.wjs(view, art);
					}
				}
			}
		}
	}
}
