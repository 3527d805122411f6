// Stand-in for the native lesson synchronisation view of the program's native core (not in the repository): the view
// the lesson synchronisation window (CLessonSyncWindow) shows in its frame, hosting 010's LessonSyncView with its
// LessonSyncController over the program's services, the current horizon's start and the remote lessons of the web
// service (stubs/LessonWebService); the controller lets go of the program's notices when the frame goes.
using System;
using System.Windows.Forms;
using Fenmelor.Forms.LessonSync;
using Fenmelor.Services.Administration;
using Fenmelor.Services.Environment;
using Fenmelor.Services.Timetabling;
using Fenmelor.WebService;

internal partial class Module1
{
	/// <summary>The lesson synchronisation window's frame shows the differences (made with the frame's first showing).</summary>
	internal static unsafe void ShowLessonSyncView(CPelratroMDIChildWnd* pFrame)
	{
		if (pFrame->m_pView == 0)
		{
			var view = new LessonSyncView();
			Form frame = HostInFrame(pFrame, view);
			Uri document = EnvironmentService.Instance.GetMainDataSource()?.URI;
			var controller = new LessonSyncController(new LessonSyncControllerParams
			{
				LessonSyncService = LessonSyncService.Instance,
				LessonService = LessonService.Instance,
				View = view,
				StartDate = TTHorizonService.Instance.GetActiveHorizon().DateRange.Start,
				RemoteLessons = RemoteLessons.Get(document != null && document.IsFile ? document.LocalPath : null)
			});
			view.Controller = controller;
			controller.Init();
			frame.Disposed += (sender, e) => controller.Dispose();
		}
	}
}
