using System;
using Fenmelor.FrameworkExtensions;

/// <summary>
/// Progress reporter bound to a native progress dialog.
/// </summary>
unsafe public class ProgressDlgToken: IProgress<TaskProgress>
{	
	private CProgressDlg* m_pProgressDlg;
	
	/// <summary>
	/// Only stores the pointer; the dialog is not owned here.
	/// </summary>
	public ProgressDlgToken(CProgressDlg* pProgressDlg)
	{
		m_pProgressDlg = pProgressDlg;
		
	}
}
