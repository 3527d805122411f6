using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Fenmelor.Forms.UntisGrid;
using Fenmelor.FrameworkExtensions.Configuration;
using Fenmelor.NativeCore;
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
			File.WriteAllText(file, "1\tWindowManager\tCurrentArrangement\tStart\n" + arrangement + "ArrangementProperties\tWindows\tMasterDataClasses,Unknown,AdminLessons\n" +
				arrangement + "MasterDataClasses\tType\tFenmelor.MFC.Window.CMask0Window\n" + arrangement + "MasterDataClasses\tLeft\t0\n" + arrangement + "MasterDataClasses\tTop\t0\n" + arrangement + "MasterDataClasses\tWidth\t400\n" + arrangement + "MasterDataClasses\tHeight\t300\n" +
				arrangement + "Unknown\tType\tFenmelor.MFC.Window.CUnknownWindow\n" + arrangement + "Unknown\tLeft\t0\n" + arrangement + "Unknown\tTop\t0\n" + arrangement + "Unknown\tWidth\t9\n" + arrangement + "Unknown\tHeight\t9\n" +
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

					Assert.Equal(2, mainFrame.MdiChildren.Length); // the window not registered is left out
					Assert.False(WindowManager.Default.HasWindow("Unknown"));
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

		[Fact]
		public unsafe void GridGlueSelectsRowsAndKeepsTheirNativeRecordsInTheManagedGrid()
		{
			using (var grid = new UntisSimpleGridC1Flex { Rows = 4 })
			{
				CUntisSimpleGridC1Flex* pGrid = NativeGrids.Create(grid);
				int record;
				Module1.WireGridEvents(pGrid);
				Module1.SetRowSelected(pGrid, 2, -1);
				Module1.SetRowNativeObject(pGrid, 3, &record);

				Assert.Equal(1, Module1.IsRowSelected(pGrid, 2));
				Assert.Equal(1, Module1.CountSelectedRows(pGrid));
				Assert.True(Module1.GetRowNativeObject(pGrid, 3) == &record);
				Assert.True(Module1.GetRowNativeObject(pGrid, 1) == null && Module1.GetRowNativeObject(pGrid, -1) == null);
				Assert.Equal(0, Module1.IsRowFiltered(pGrid, 3));
			}
		}
	}
}
