using System.Drawing;
using System.IO;
using System.Linq;
using Fenmelor.Forms.UntisGrid;
using Fenmelor.FrameworkExtensions.Configuration;
using Fenmelor.MFC.Window;
using Fenmelor.Util;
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

		[Fact]
		public unsafe void MasterDataWindowsListTheDocumentsElementsWithTheirNativeRecordsAndSortOnAHeaderClick()
		{
			string document = Path.GetTempFileName(), settings = Path.GetTempFileName(), arrangement = "1\tWindowArrangements.Start.";
			File.WriteAllText(document, DataTests.Document);
			string Window(string name, int left) => arrangement + name + "\tType\tFenmelor.MFC.Window.CMask0Window\n" + arrangement + name + "\tLeft\t" + left + "\n" + arrangement + name + "\tTop\t0\n" +
				arrangement + name + "\tWidth\t300\n" + arrangement + name + "\tHeight\t200\n";
			File.WriteAllText(settings, "1\tWindowManager\tCurrentArrangement\tStart\n" + arrangement + "ArrangementProperties\tWindows\tMasterDataSubjects,MasterDataRooms\n" + Window("MasterDataSubjects", 0) + Window("MasterDataRooms", 300));
			try
			{
				Program.OpenSettings(settings);
				Program.OpenSchoolData(new[] { document });
				WindowManager.Default.FlushWindows();
				Program.RegisterWindows();
				using (var mainFrame = Program.CreateMainFrame())
				{
					mainFrame.Show();
					Program.RestoreWindowArrangement();
					UntisSimpleGridC1Flex Grid(string name) => mainFrame.MdiChildren.Single(frame => frame.Text == name).Controls.OfType<UntisSimpleGridC1Flex>().Single();
					Assert.Equal(new object[] { "Name", "Langname", "R1", "Room 1" }, new[] { Grid("MasterDataRooms")[0, 0], Grid("MasterDataRooms")[0, 1], Grid("MasterDataRooms")[1, 0], Grid("MasterDataRooms")[1, 1] });

					CUntisSimpleGridC1Flex* pGrid = ((CMask0Window)WindowManager.Default.GetWindow("MasterDataSubjectsStandard")).GetMaske()->pGrid;
					string Record(int row) => NetUtils.ConvertCStringToManaged(&((CElement*)Module1.GetRowNativeObject(pGrid, row))->m_atlKurz);
					Assert.Equal(new[] { "MA", "DE" }, new[] { Record(1), Record(2) });
					UntisGridTests.ClickHeader(Grid("MasterDataSubjects"), 0);
					Assert.Equal(new object[] { "DE", "MA" }, new[] { Grid("MasterDataSubjects")[1, 0], Grid("MasterDataSubjects")[2, 0] });
					Assert.Equal(new[] { "DE", "MA" }, new[] { Record(1), Record(2) });
					Assert.Equal(1, Module1.CountSelectedRows(pGrid));
					Assert.Equal(2, Module1.GetSelectedRow(pGrid, 0)); // the first element, selected on opening, moved with its row
					UntisGridTests.ClickHeader(Grid("MasterDataSubjects"), 0);
					Assert.Equal(new[] { "MA", "DE" }, new[] { Record(1), Record(2) });
				}
			}
			finally
			{
				WindowManager.Default.FlushWindows();
				File.Delete(document);
				File.Delete(settings);
			}
		}
	}
}
