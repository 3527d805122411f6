using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Fenmelor.FrameworkExtensions.Configuration;
using Fenmelor.Window;
using Xunit;

namespace Fenmelor.Tests
{
	/// <summary>The program's windows as the start registers them, and the grid glue.</summary>
	[Collection("MainFrame")]
	public class WindowsTests
	{
		[Fact]
		public void StartOpensTheSavedArrangementInTheMainFrameAndSavesTheOpenWindows()
		{
			string file = Path.GetTempFileName();
			string arrangement = "1\tWindowArrangements.Start.";
			File.WriteAllText(file, "1\tWindowManager\tCurrentArrangement\tStart\n" + arrangement + "ArrangementProperties\tWindows\tMasterDataClasses,AdminLessons\n" +
				arrangement + "MasterDataClasses\tType\tFenmelor.MFC.Window.CMask0Window\n" + arrangement + "MasterDataClasses\tLeft\t0\n" + arrangement + "MasterDataClasses\tTop\t0\n" + arrangement + "MasterDataClasses\tWidth\t400\n" + arrangement + "MasterDataClasses\tHeight\t300\n" +
				arrangement + "AdminLessons\tType\tFenmelor.Forms.LessonWindow\n" + arrangement + "AdminLessons\tLeft\t400\n" + arrangement + "AdminLessons\tTop\t0\n" + arrangement + "AdminLessons\tWidth\t500\n" + arrangement + "AdminLessons\tHeight\t300\n");
			try
			{
				Program.OpenSettings(file);
				WindowManager.Default.FlushWindows();
				Program.RegisterWindows();
				using (var mainFrame = Program.CreateMainFrame())
				{
					mainFrame.Show();
					Program.RestoreWindowArrangement();

					Assert.Equal(2, mainFrame.MdiChildren.Length);
					IWindow classes = WindowManager.Default.GetWindow("MasterDataClassesStandard");
					Assert.Equal("MasterDataClasses", classes.Name);
					Assert.Equal(new Rectangle(0, 0, 400, 300), classes.Bounds);
					Assert.Equal(new Rectangle(400, 0, 500, 300), WindowManager.Default.GetWindow("AdminLessons").Bounds);

					classes.Close();
					WindowManager.Default.GetWindow("TimetableClassesStandard").Show();
					Program.SaveWindowArrangement();
					Assert.Equal(new[] { "AdminLessons", "TimetableClasses" }, UntisSettings.Profile.ReadArrayOption<string>("WindowArrangements.Start.ArrangementProperties", "Windows"));
				}
			}
			finally
			{
				WindowManager.Default.FlushWindows();
				File.Delete(file);
			}
		}
	}
}
