// Stand-in for the native lesson assistant form view of the program's native core (CLessonAssistantFormView, not in
// the repository), which the lesson assistant window (CLessonAssistantWindow) shows in its frame: it hosts 007's
// LessonAssistantView with its LessonAssistantController over the data model's object context, and handles the
// controller's events through the view's event proxy: a section's window group opens the windows it names where the
// window manager has them registered; help has no help system here to open.
using System.Collections.Generic;
using System.Windows.Forms;
using Fenmelor.DataModel;
using Fenmelor.Forms.Controls;
using Fenmelor.NativeCore;
using Fenmelor.Window;

internal partial class Module1
{
	/// <summary>The windows each section of the assistant opens.</summary>
	private static readonly Dictionary<LessonAssistantSection, string[]> s_windowGroups = new Dictionary<LessonAssistantSection, string[]>
	{
		{ LessonAssistantSection.UNT_OHNE_LEH, new[] { "LessonsClasses", "LessonMatrix" } },
		{ LessonAssistantSection.SOLL_ERFUELLT, new[] { "MasterDataTeachers", "TeacherValues" } },
		{ LessonAssistantSection.SOLL_UNTER, new[] { "MasterDataTeachers", "TeacherValues" } },
		{ LessonAssistantSection.SOLL_UEBER, new[] { "MasterDataTeachers", "TeacherValues" } },
		{ LessonAssistantSection.ANRECHNUNGEN, new[] { "MasterDataTeachers", "Reductions" } },
		{ LessonAssistantSection.LEHRERVORSCHLAG, new[] { "LessonMatrix" } },
		{ LessonAssistantSection.UNTERRICHTSVORSCHLAG, new[] { "LessonMatrix" } },
		{ LessonAssistantSection.FACHENGPAESSE, new[] { "MasterDataSubjects", "LessonMatrix" } },
	};

	/// <summary>
	/// The lesson assistant window's frame shows the assistant (made with the frame's first showing): the controller's
	/// lists hold the context's teachers, classes, subjects, lessons and lesson tables, and it keeps them and the view's
	/// figures in step with the notifications until the view goes.
	/// </summary>
	internal static unsafe void ShowLessonAssistantView(CPelratroMDIChildWnd* pFrame)
	{
		if (pFrame->m_pView != 0)
		{
			return;
		}
		var pView = (CLessonAssistantFormView*)NativeHeap.Alloc((uint)sizeof(CLessonAssistantFormView));
		var view = new LessonAssistantView { Dock = DockStyle.Fill };
		IObjectContext context = ObjectContext.NativeWrappers;
		var controller = new LessonAssistantController(new LessonAssistantCalculationEngine(context)) { View = view };
		controller.Teachers.AddRange(context.GetSchedulableResources<ITeacher>());
		controller.Classes.AddRange(context.GetSchedulableResources<IClass>());
		controller.Subjects.AddRange(context.Subjects);
		controller.Lessons.AddRange(context.GetLessons());
		controller.LessonTables.AddRange(context.LessonsTables);
		var proxy = new CLessonAssistantFormView.delegate_proxy_type(pView);
		controller.Help += proxy.OnHelp;
		controller.OpenWindowGroup += proxy.OnWindowGroup;
		view.SectionClicked += controller.InvokeWindowGroup;
		view.Disposed += (sender, e) =>
		{
			controller.Dispose();
			proxy.detach();
			NativeHeap.Free(pView);
		};
		s_frames[(int)pFrame].Controls.Add(view);
		pFrame->m_pView = (int)pView;
		controller.UpdateView();
	}

	/// <summary>Help on a section of the assistant: the stand-in has no help to show.</summary>
	internal static unsafe void yym(CLessonAssistantFormView* pView, object sender, LessonAssistantController.HelpEventArgs e)
	{
	}

	/// <summary>Opens the windows of the section's window group that the window manager has registered.</summary>
	internal static unsafe void yyn(CLessonAssistantFormView* pView, object sender, LessonAssistantController.OpenWindowGroupEventArgs e)
	{
		foreach (string name in s_windowGroups[e.Section])
		{
			if (WindowManager.Default.HasWindow(name))
			{
				WindowManager.Default.GetWindow(name).Show();
			}
		}
	}
}
