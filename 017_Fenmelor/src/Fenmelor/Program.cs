using System;
using System.IO;
using System.Windows.Forms;
using Fenmelor.Forms;
using Fenmelor.FrameworkExtensions.Configuration;
using Fenmelor.Lingua;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Model.Xml;
using Fenmelor.NativeCore;
using Fenmelor.Notification;
using Fenmelor.Services.Administration;
using Fenmelor.Services.Environment;
using Fenmelor.Window;

namespace Fenmelor
{
	/// <summary>
	/// The program's start: sets up logging, texts and settings, opens the school data, then shows
	/// the main frame and runs the message loop.
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			LoggingService.LogInformation("Program started with {Arguments}", string.Join(" ", args));
			OpenSchoolData(args);
			Application.EnableVisualStyles();
			// The window manager reads its layout templates here, before the program's windows register
			// with it; it saves and restores window arrangements in the settings through the window service.
			WindowService.Instance.Settings = UntisSettings.Profile;
			WindowManager.Default.Service = WindowService.Instance;
			RegisterWindows();
			using (var mainFrame = CreateMainFrame())
			{
				Application.Run(mainFrame);
			}
			LoggingService.CloseAndFlush();
			return 0;
		}

		/// <summary>The school data the program works on.</summary>
		public static XmlDataSource DataSource { get; private set; }

		/// <summary>
		/// Opens the school document named first on the command line, or the demo sample when none
		/// is named.
		/// </summary>
		public static XmlDataSource OpenSchoolData(string[] args)
		{
			if (args.Length == 0)
			{
				DataSource = XmlDataSource.OpenSampleFile(SampleFile.Demo);
			}
			else
			{
				using (var stream = File.OpenRead(args[0]))
				{
					var document = XmlDataSource.OpenDocument(stream);
					DataSource = new XmlDataSource(new[] { document }, document);
				}
			}
			LoggingService.LogInformation("Opened {SchoolData} with the horizons {Horizons}", args.Length == 0 ? "the demo sample" : args[0], string.Join(", ", DataSource.Horizons));
			return DataSource;
		}

		/// <summary>
		/// Registers the program's windows with the window manager, and sets up the stores behind them.
		/// </summary>
		public static void RegisterWindows()
		{
			// The lessons of the administration model live in memory, in the store of the main data (0).
			LessonService.Instance.LessonDao = LessonMemoryDao.GetDao(0);
			LessonService.Instance.LessonTeacherAssignmentDao = LessonTeacherAssignmentMemoryDao.GetDao(0);
			var entities = NotificationCenter.Instance.EntityNotifications;
			WindowManager.Default.RegisterWindow(new LessonWindow(new LessonWindowParams { Name = "AdminLessons", LessonUpdates = entities.WithType(typeof(Lesson)), TeacherAssignmentUpdates = entities.WithType(typeof(LessonTeacherAssignment)), TimetableLessonUpdates = entities.WithType(typeof(ITTLesson)) }));
		}

		public static MainFrame CreateMainFrame()
		{
			var texts = LingNet.Instance;
			return new MainFrame("Fenmelor")
			{
				Status = string.Join(" | ", texts.Txt(1051, 2), texts.Txt(1052, 2), texts.Txt(1053, 2))
			};
		}
	}
}
