using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Fenmelor.FrameworkExtensions.Configuration;
using Fenmelor.Services.Environment;
using Fenmelor.Window;
using Xunit;

namespace Fenmelor.Tests
{
	[Collection("MainFrame")]
	public class WindowManagerTests
	{
		public class TestWindow : IWindow
		{
			public IDictionary<string, string> Parameters;
			public string Name { get; set; }
			public Rectangle Bounds { get; set; }
			public Point Location { get => Bounds.Location; set => Bounds = new Rectangle(value, Bounds.Size); }
			public Size Size { get => Bounds.Size; set => Bounds = new Rectangle(Bounds.Location, value); }
			public bool Focus => false;
			public event EventHandler BoundsChanged;
			public void Show() { }
			public void Show(IDictionary<string, string> parameters) => Parameters = parameters;
			public void SetFocus() { }
			public void ResizeToOptimal() { }
			public void Close() { }
			public void Dispose() { }
		}

		private static WindowManager ManagerWith(params string[] windowNames)
		{
			WindowManager.Default.FlushWindows();
			foreach (var name in windowNames)
				WindowManager.Default.RegisterWindow(new TestWindow { Name = name });
			return WindowManager.Default;
		}

		[Fact]
		public void RegistryRefusesBlankAndDuplicateNamesAndLinksToMissingWindows()
		{
			var manager = ManagerWith("Classes");
			Assert.Throws<ArgumentException>(() => manager.RegisterWindow(new TestWindow { Name = "" }));
			Assert.Throws<WindowManagerException>(() => manager.RegisterWindow(new TestWindow { Name = "Classes" }));
			Assert.Throws<WindowManagerException>(() => manager.SetLink("MasterDataTeachersStandard", "Teachers"));
			Assert.False(manager.HasWindow("MasterDataTeachersStandard"));
		}

		[Theory]
		[InlineData(1024, 0, 0, 404, 714, 404, 0, 607, 714)] // a 1012 px canvas
		[InlineData(900, 0, 0, 888, 285, 0, 285, 888, 428)] // narrower than 1000px: the stacked fallback
		public void EmbeddedTemplateLaysOutTheProgramsWindowsOnTheMainFrameAtTheirFirstShowing(int frameWidth, params int[] expected)
		{
			WindowManager.Default.FlushWindows();
			Program.RegisterWindows();
			using (var mainFrame = Program.CreateMainFrame())
			{
				mainFrame.Width = frameWidth;
				mainFrame.Show();
				try
				{
					WindowManager.Default.CreateWindowArrangement("Classes").ShowWindows();

					Assert.Equal(new Rectangle(expected[0], expected[1], expected[2], expected[3]), WindowManager.Default.GetWindow("MasterDataClasses").Bounds);
					Assert.Equal(new Rectangle(expected[4], expected[5], expected[6], expected[7]), WindowManager.Default.GetWindow("TimetableClasses").Bounds);
				}
				finally
				{
					WindowManager.Default.FlushWindows();
				}
			}
		}

		[Fact]
		public void ArrangementIsSavedToTheSettingsAndRestoredThroughTheWindowService()
		{
			var settings = UntisSettings.CreateMemorySettings(SettingsScope.User);
			WindowService.Instance.Settings = settings;
			var manager = ManagerWith("MasterDataTeachersStandard", "TimetableTeachersStandard");
			manager.Service = WindowService.Instance;
			WindowCanvas.MainFrame.Region = new Rectangle(0, 0, 1000, 500);
			var arrangement = manager.CreateWindowArrangement("Teachers");
			arrangement.ShowWindows();
			arrangement.WindowCompounds.Last().WindowParameters["Week"] = "2";

			manager.SaveWindowArrangement(arrangement, "Mine").Wait();
			Assert.Equal(400, settings.ReadOption<int>("WindowArrangements.Mine.TimetableTeachersStandard", "Left"));

			manager.FlushWindows(); // restoring creates the windows again from their saved type
			manager.GetWindowArrangement("Mine").Result.ShowWindows();
			var timetable = (TestWindow)manager.GetWindow("TimetableTeachersStandard");
			Assert.Equal(new Rectangle(400, 0, 600, 500), timetable.Bounds);
			Assert.Equal("2", timetable.Parameters["Week"]);
			Assert.True(manager.HasWindowArrangement("Mine").Result);
		}

		[Fact]
		public void ArrangementsMadeFromOneTemplateChangeApart()
		{
			var manager = ManagerWith("MasterDataTeachersStandard", "TimetableTeachersStandard");
			WindowCanvas.MainFrame.Region = new Rectangle(0, 0, 1000, 500);
			var first = (LayoutWindowArrangement)manager.CreateWindowArrangement("Teachers");
			var second = manager.CreateWindowArrangement("Teachers");

			// A change to one arrangement's areas leaves a walk over the other's windows going.
			using (var compounds = second.WindowCompounds.GetEnumerator())
			{
				Assert.True(compounds.MoveNext());
				first.RootArea.ChildAreas.Add(new ChildArea());
				Assert.True(compounds.MoveNext());
			}
		}
	}
}
