using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Fenmelor.DataModel;
using Fenmelor.Forms;
using Fenmelor.Forms.FlagsEditor;
using Fenmelor.FrameworkExtensions.Configuration;
using Fenmelor.Lingua;
using Fenmelor.MFC.Configuration;
using Fenmelor.MFC.DataModel;
using Fenmelor.MFC.Services;
using Fenmelor.MFC.Window;
using Fenmelor.MFC.UntisSettings;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Administration.Flags;
using Fenmelor.Model.Timetabling;
using Fenmelor.Model.Xml;
using Fenmelor.NativeCore;
using Fenmelor.Notification;
using Fenmelor.Services.Administration;
using Fenmelor.Services.Environment;
using Fenmelor.Services.Timetabling;
using Fenmelor.Util;
using Fenmelor.Window;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Fenmelor.Tests")]

namespace Fenmelor
{
	/// <summary>
	/// The program's start: sets up logging, texts and settings, opens the school data, then shows
	/// the main frame and runs the message loop.
	/// </summary>
	public static class Program
	{
		/// <summary>The owners of the options in the settings file.</summary>
		public const int GlobalSettingsOwner = 0, UserSettingsOwner = 1, ProgramSettingsOwner = 2;

		/// <summary>
		/// The user's option naming the window arrangement restored at the start and saved at the exit
		/// ("Standard" until one is saved).
		/// </summary>
		public const string WindowManagerSection = "WindowManager", CurrentArrangementOption = "CurrentArrangement";

		[STAThread]
		public static int Main(string[] args)
		{
			string settingsFile = Path.Combine(UntisSettings.ApplicationFolder, "Fenmelor.settings");
			OpenSettings(settingsFile);
			LoggingService.LogInformation("Program started with {Arguments}", string.Join(" ", args));
			EnvironmentService.Instance = new CEnvironmentService();
			try
			{
				OpenSchoolData(args);
			}
			catch (InvalidDataException e)
			{
				LoggingService.LogError("The school data {SchoolData} cannot be opened: {Reason}", args[0], e.Message);
				MessageBox.Show(e.Message, "Fenmelor", MessageBoxButtons.OK, MessageBoxIcon.Error);
				LoggingService.CloseAndFlush();
				return 1;
			}
			ConnectServices();
			Application.EnableVisualStyles();
			RegisterWindows();
			using (var mainFrame = CreateMainFrame())
			{
				mainFrame.Shown += (sender, e) => RestoreWindowArrangement();
				mainFrame.FormClosing += (sender, e) => SaveWindowArrangement();
				Application.Run(mainFrame);
			}
			SaveSettings(settingsFile);
			LoggingService.CloseAndFlush();
			return 0;
		}

		/// <summary>The options of the settings file (the native core's option store).</summary>
		public static unsafe Options* SettingsOptions { get; private set; }

		/// <summary>
		/// Reads the settings file and sets the stores over its options: the user's and the global
		/// settings, and those of the program's own part.
		/// </summary>
		public static unsafe void OpenSettings(string settingsFile)
		{
			SettingsOptions = NativeOptions.Load(settingsFile);
			var userSettings = new UntisSettingsAdapter(SettingsOptions, UserSettingsOwner);
			var globalSettings = new UntisSettingsAdapter(SettingsOptions, GlobalSettingsOwner);
			UntisSettings.Profile = GlobalData.UserSettings = SettingsService.Instance.UserSettings = userSettings;
			GlobalData.GlobalSettings = SettingsService.Instance.GlobalSettings = globalSettings;
			PelratroSettings.Profile = new UntisSettingsGpn(SettingsOptions, ProgramSettingsOwner);
		}

		public static unsafe void SaveSettings(string settingsFile)
		{
			NativeOptions.Save(SettingsOptions, settingsFile);
		}

		/// <summary>The school data the program works on.</summary>
		public static XmlDataSource DataSource { get; private set; }

		/// <summary>
		/// Opens the school document named first on the command line, or the demo sample when none
		/// is named, and hands it to the native core.
		/// </summary>
		public static XmlDataSource OpenSchoolData(string[] args)
		{
			if (args.Length == 0)
			{
				DataSource = XmlDataSource.OpenSampleFile(SampleFile.Demo);
			}
			else
			{
				var document = ReadSchoolDocument(args[0]);
				DataSource = new XmlDataSource(new[] { document }, document);
			}
			SchoolDocumentLoader.Load(DataSource);
			NativeSubstitutions.Load(DataSource.AdminDataDocument, args.Length == 0 ? null : args[0]);
			CEnvironmentService.OpenDataSource(CEnvironmentService.MainDatenArt, DataSourceType.GPNFile, args.Length == 0 ? new Uri("sample:" + SampleFile.Demo) : new Uri(Path.GetFullPath(args[0])));
			LoggingService.LogInformation("Opened {SchoolData} with the horizons {Horizons}", args.Length == 0 ? "the demo sample" : args[0], string.Join(", ", DataSource.Horizons));
			return DataSource;
		}

		/// <summary>
		/// Reads the school document in the file. A file that cannot be read or opened throws
		/// InvalidDataException with the reason: what the document's schema refuses in it, if anything,
		/// else the failure's own message.
		/// </summary>
		private static XmlUntisDocument ReadSchoolDocument(string file)
		{
			var errors = new List<string>();
			try
			{
				XmlUtils.ValidateUntisXmlDocument(File.ReadAllText(file), errors);
				using (var stream = File.OpenRead(file))
				{
					return XmlDataSource.OpenDocument(stream);
				}
			}
			catch (Exception e)
			{
				throw new InvalidDataException(errors.Count > 0 ? string.Join(Environment.NewLine, errors.Distinct()) : e.Message, e);
			}
		}

		/// <summary>
		/// Sets the registries the parts read: each service's stores (017's DAOs over the native
		/// data; the lessons of the administration model get their ids from the native element
		/// database) and the services each service uses, the accounting service, the data model's
		/// object context over the native data (the one before it becomes invalid) and the global
		/// data; then runs the tasks of the flags that are on and take effect when the data are opened,
		/// as switching them on does (AdminModelEnableLessons generates the administration lessons).
		/// </summary>
		public static unsafe void ConnectServices()
		{
			ClassService.Instance.ClassDao = new ClassWrapperDao();
			TeacherService.Instance.TeacherDao = new TeacherWrapperDao();
			SubjectService.Instance.SubjectDao = new SubjectWrapperDao();
			StudentGroupService.Instance.StudentGroupDao = new StudentGroupWrapperDao();
			StudentService.Instance.StudentDao = new StudentWrapperDao();
			RoomService.Instance.RoomDao = new RoomWrapperDao();
			ReductionReasonService.Instance.ReductionReasonDao = new ReductionReasonWrapperDao();
			SchoolService.Instance.SchoolDao = new SchoolDao();
			TimetableService.Instance.PeriodDao = new PeriodWrapperDao();
			TTClassService.Instance.ClassDao = new TTClassWrapperDao();
			TTTeacherService.Instance.TeacherDao = new TTTeacherWrapperDao();
			TTTeacherService.Instance.TeacherQualificationDao = new TTTeacherQualificationWrapperDao();
			TTTeacherService.Instance.TimeRequestDao = new TTTimeRequestWrapperDao();
			TTSubjectService.Instance.SubjectDao = new TTSubjectWrapperDao();
			TTSubjectService.Instance.SubjectGroupDao = new TTSubjectGroupWrapperDao();
			TTRoomService.Instance.RoomDao = new TTRoomWrapperDao();
			TTRoomService.Instance.RoomGroupDao = new TTRoomGroupWrapperDao();
			TTStudentService.Instance.StudentDao = new TTStudentWrapperDao();
			TTStudentService.Instance.StudentGroupDao = new TTStudentGroupWrapperDao();
			TTDepartmentService.Instance.DepartmentDao = new TTDepartmentWrapperDao();
			TTDescriptionService.Instance.DescriptionDao = new TTDescriptionWrapperDao();
			TTHorizonService.Instance.HorizonDao = new TTHorizonWrapperDao();
			TTLessonService.Instance.TTLessonDao = new TTLessonWrapperDao(CEnvironmentService.MainDatenArt);
			TTLessonService.Instance.TTSchedulingUnitDao = new TTSchedulingUnitWrapperDao(CEnvironmentService.MainDatenArt);
			LessonMemoryDao.GetDao(CEnvironmentService.MainDatenArt).CustomIdProvider = new Db_ElementIdProvider(Module1.pDb_Element);
			TTAccountingService.Instance = new CAccountingService();
			if (ObjectContext.NativeWrappers is WrapperObjectContext opened)
				opened.Valid = false;
			// The context is set before it is filled, so the wrappers the filling hands out belong to it.
			ObjectContext.NativeWrappers = new WrapperObjectContext();
			SchoolDocumentLoader.FillObjectContext((WrapperObjectContext)ObjectContext.NativeWrappers);
			GlobalData.CurrentHorizon = DataUtil.GetWrapper(Module1.pPerioden->pPrd);
			GlobalData.TTHorizons.Clear();
			GlobalData.TTHorizons.AddRange(TTHorizonService.Instance.GetAllHorizons().Select(horizon => DataUtil.GetWrapper(Module1.GetPeriode(horizon.Id))));
			var schoolYear = SchoolService.Instance.GetCurrentSchoolYear().DateRange;
			GlobalData.SchoolYear = new FrameworkExtensions.DateTimeRange(schoolYear.Start.ToDateTimeUnspecified(), schoolYear.End.ToDateTimeUnspecified());
			GlobalData.Departments.Clear();
			GlobalData.Departments.AddRange(ObjectContext.NativeWrappers.Departments);
			GlobalData.ReductionReasons.Clear();
			GlobalData.ReductionReasons.AddRange(ObjectContext.NativeWrappers.ReductionReasons);
			GlobalData.AbsenceReasons.Clear();
			GlobalData.AbsenceReasons.AddRange(ObjectContext.NativeWrappers.AbsenceReasons);

			var lessons = LessonService.Instance;
			// The lessons of the administration model live in memory, in the store of the main data.
			lessons.LessonDao = LessonMemoryDao.GetDao(CEnvironmentService.MainDatenArt);
			lessons.LessonTeacherAssignmentDao = LessonTeacherAssignmentMemoryDao.GetDao(CEnvironmentService.MainDatenArt);
			lessons.TeacherService = TeacherService.Instance;
			lessons.ClassService = ClassService.Instance;
			lessons.SubjectService = SubjectService.Instance;
			lessons.StudentGroupService = StudentGroupService.Instance;
			lessons.TTHorizonService = TTHorizonService.Instance;
			lessons.TTLessonService = TTLessonService.Instance;
			var ttLessons = TTLessonService.Instance;
			ttLessons.LessonService = lessons;
			ttLessons.TTClassService = TTClassService.Instance;
			ttLessons.TTTeacherService = TTTeacherService.Instance;
			ttLessons.TTSubjectService = TTSubjectService.Instance;
			ttLessons.TTStudentService = TTStudentService.Instance;
			ttLessons.TTHorizonService = TTHorizonService.Instance;
			TTTimetableService.Instance.LessonService = ttLessons;
			TTTimetableService.Instance.TeacherService = TTTeacherService.Instance;
			var sync = LessonSyncService.Instance;
			sync.LessonService = lessons;
			sync.SettingsService = SettingsService.Instance;
			sync.TimetableService = TimetableService.Instance;
			sync.TTLessonService = ttLessons;
			sync.SchoolService = SchoolService.Instance;
			sync.TTHorizonService = TTHorizonService.Instance;
			sync.TTAccountingService = TTAccountingService.Instance;
			sync.TTHamburgAccountingService = new CHamburgAccountingService();
			LoggingService.LogInformation("Services connected to the school data: {Teachers} teachers, {Classes} classes, {Subjects} subjects, {Rooms} rooms, {Lessons} lessons in {Horizon}",
				TeacherService.Instance.GetAllTeachers().Count(), ClassService.Instance.GetAllClasss().Count(), SubjectService.Instance.GetAllSubjects().Count(),
				RoomService.Instance.GetAllRooms().Count(), ttLessons.GetAllLessons().Count(), GlobalData.CurrentHorizon?.Name);
			foreach (var flag in FlagsEditorWindow.Flags.Where(flag => flag.IsDefined(typeof(DataSourceReloadRequiredAttribute), false) && (bool)flag.GetValue(null)))
				foreach (var task in AsyncTask.ForFlagChange(flag, true))
					Task.Run(() => task.TheTask(null)).Wait();
		}

		/// <summary>
		/// Registers the program's windows with the window manager, and sets up the stores behind them.
		/// </summary>
		public static void RegisterWindows()
		{
			// The window manager reads its layout templates here, before the program's windows register
			// with it; it saves and restores window arrangements in the settings through the window service.
			WindowService.Instance.Settings = UntisSettings.Profile;
			WindowManager.Default.Service = WindowService.Instance;
			var entities = NotificationCenter.Instance.EntityNotifications;
			WindowManager.Default.RegisterWindow(new LessonWindow(new LessonWindowParams { Name = "AdminLessons", LessonUpdates = entities.WithType(typeof(Lesson)),
				TeacherAssignmentUpdates = entities.WithType(typeof(LessonTeacherAssignment)), TimetableLessonUpdates = entities.WithType(typeof(ITTLesson)) }));
			WindowManager.Default.RegisterWindow(new FlagsEditorWindow("FlagsEditor"));
			// The windows over native windows: master data (mask kind 'Sd') and lessons ('Un') per element
			// kind, timetables, and windows of their own; then the links of the standard formats.
			WindowUtil.RegisterMask0Window("MasterDataClasses", (sbyte)'K', 0x5364);
			WindowUtil.RegisterMask0Window("MasterDataTeachers", (sbyte)'L', 0x5364);
			WindowUtil.RegisterMask0Window("MasterDataRooms", (sbyte)'R', 0x5364);
			WindowUtil.RegisterMask0Window("MasterDataSubjects", (sbyte)'F', 0x5364);
			WindowUtil.RegisterMask0Window("LessonsClasses", (sbyte)'K', 0x556E);
			WindowUtil.RegisterTimetableWindow("TimetableClasses", new CTimetableWindow((sbyte)'K', 0));
			WindowUtil.RegisterTimetableWindow("TimetableTeachers", new CTimetableWindow((sbyte)'L', 0));
			WindowUtil.RegisterMask0Window("Absences", new CAbsencesWindow());
			WindowUtil.RegisterFensterWindow("Holidays", new CHolidaysWindow());
			WindowUtil.RegisterFensterWindow("SchoolData", new CSchoolDataWindow());
			WindowUtil.RegisterFensterWindow("LessonSync", new CLessonSyncWindow());
			WindowUtil.RegisterFensterWindow("CoverSchedulingStatistics", new CCoverSchedulingStatistics());
			WindowUtil.RegisterFensterWindow("LessonMatrix", new CLessonMatrixWindow());
			WindowUtil.RegisterFensterWindow("LessonAssistant", new CLessonAssistantWindow());
			WindowUtil.RegisterFensterWindow("Reductions", new CReductionsWindow());
			WindowUtil.RegisterFensterWindow("TeacherValues", new CTeacherValuesWindow());
			// The lesson matrix paints with the grid colours.
			ColorStore.Init();
			WindowUtil.SetStandardFormatLinks();
		}

		/// <summary>
		/// Opens the windows of the current arrangement as saved in the settings, with their bounds and
		/// parameters; a window it names that the program does not register is left out, with a warning.
		/// </summary>
		public static void RestoreWindowArrangement()
		{
			string name = UntisSettings.Profile.ReadOption(WindowManagerSection, CurrentArrangementOption, "Standard");
			var info = WindowManager.Default.Service.GetWindowArrangement(name);
			if (info == null)
			{
				return;
			}
			foreach (var unknown in info.WindowInfos.Where(window => !WindowManager.Default.HasWindow(window.Name)).ToList())
			{
				LoggingService.LogWarning("The window arrangement {Arrangement} names the window {Window}, which is not registered", name, unknown.Name);
				info.WindowInfos.Remove(unknown);
			}
			IWindowArrangement arrangement = SimpleWindowArrangement.CreateFrom(info, WindowManager.Default);
			arrangement.ShowWindows();
		}

		/// <summary>
		/// Saves the windows open now (those with bounds) as the current arrangement.
		/// </summary>
		public static void SaveWindowArrangement()
		{
			string name = UntisSettings.Profile.ReadOption(WindowManagerSection, CurrentArrangementOption, "Standard");
			var openWindows = WindowManager.Default.Windows.Where(window => !window.Bounds.IsEmpty).ToList();
			WindowManager.Default.SaveWindowArrangement(new SavableWindowArrangement(openWindows), name).Wait();
			UntisSettings.Profile.WriteOption(WindowManagerSection, CurrentArrangementOption, name);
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
