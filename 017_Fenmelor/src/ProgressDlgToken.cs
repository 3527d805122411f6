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

	/// <summary>
	/// Each report advances the native dialog's progress bar by one step.
	/// </summary>
	public void Report(TaskProgress value)
	{
		if (m_pProgressDlg != null)
		{
			Module1.StepIt(m_pProgressDlg);
		}
	}
}
