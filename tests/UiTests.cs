using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fenmelor.DataModel;
using Fenmelor.Forms;
using Fenmelor.Forms.Controls;
using Fenmelor.Lingua;
using Fenmelor.Notification;
using Xunit;

namespace Fenmelor.Tests
{
	/// <summary>Part 007: the search combo boxes, the notification centre through them, the dialogs, the print-settings panels.</summary>
	[Collection("MainFrame")] // starts the program on a document, as DataTests do
	public class UiTests
	{
		// In the program 017's wrappers are both 011 elements and 008 entities, which the centre posts.
		private class Reason : DataModelTests.Fake, IAbsenceReason, Model.Administration.IEntity
		{
			public bool Valid => true;
		}

		internal class Klass : DataModelTests.Fake, IClass
		{
			public ILessonsTable LessonsTable => null;
			public string Level { get; set; }
		}

		private static Reason[] Reasons() => new[]
		{
			new Reason { Name = "FB", LongName = "Fortbildung", SortKey = 1 },
			new Reason { Name = "DR", LongName = "Dienstreise", SortKey = 3 },
			new Reason { Name = "KR", LongName = "Krank", SortKey = 2 },
			new Reason { Name = "KUR", LongName = "Kur", SortKey = 4 },
		};

		[Fact]
		public void SearchBoxListsMatchesByPositionThenSortKeyAndEnterTakesTheFirst()
		{
			var box = new CooleComboBox(ComboBoxItemProviderFactory.CreateProvider(Reasons()));
			using (var form = new Form { Controls = { box } })
			{
				form.Show();
				IComboBoxItem[] finished = null;
				box.FinishedEdit += (s, e) => finished = e.SelectedElements;
				box.DropDown(); // as the first key typed does
				box.ComboBoxText = "r";
				Assert.Equal(new[] { "KR", "DR", "KUR", "FB" }, box.Controller.QueryItems.Select(i => i.Name));
				box.ComboBoxText = "kRa";
				Assert.Equal(new[] { "KR" }, box.Controller.QueryItems.Select(i => i.Name));
				box.PressKeyEnter();
				Assert.Equal(new[] { "KR" }, finished.Select(i => i.Name));
			}
		}

		[Fact]
		public void SearchBoxesFollowEntitiesPostedToTheCentre()
		{
			var reasons = Reasons();
			using (var coole = new CooleComboBox(ComboBoxItemProviderFactory.CreateProvider(reasons)))
			using (var jalle = new JalleRia(ComboBoxItemProviderFactory.CreateProvider(reasons)))
			{
				jalle.SetVisibleType(typeof(IAbsenceReason));
				var added = new Reason { Name = "UR", LongName = "Urlaub" };
				NotificationCenter.Instance.EntityNotifications.Post(added, CausingAction.New, null);
				Assert.Contains(coole.Controller.Items, i => i.GetOrigin() == added);
				Assert.NotNull(jalle.FindEntity(added));

				NotificationCenter.Instance.EntityNotifications.Post(reasons[0], CausingAction.Deleted, null);
				Assert.DoesNotContain(coole.Controller.Items, i => i.GetOrigin() == reasons[0]);
				Assert.Null(jalle.FindEntity(reasons[0]));
			}
		}

		// Finds a control by its designer name and, as the user does before typing, focuses it.
		private static T Find<T>(Control parent, string name) where T : Control
		{
			var control = (T)parent.Controls.Find(name, true)[0];
			control.Focus();
			return control;
		}

		// Shows the dialog modally; once it is up, "the user" fills it in and clicks the OK button.
		private static DialogResult Enter(Form dialog, string okButton, Action<Form> fill)
		{
			dialog.Shown += (s, e) =>
			{
				try
				{
					fill(dialog);
					Find<Button>(dialog, okButton).PerformClick();
				}
				finally
				{
					dialog.Close();
				}
			};
			return dialog.ShowDialog();
		}

		[Fact]
		public void DialogsReturnWhatTheUserEntered()
		{
			using (var dialog = new DlgEditBox())
			{
				dialog.SetValue("5a");
				Assert.Equal(DialogResult.OK, Enter(dialog, "BtnOK", d => Find<TextBox>(d, "EditField").Text = "5b"));
				Assert.Equal("5b", dialog.GetValue());
			}

			using (var dialog = new AddPrefixForm())
			{
				Assert.Equal(DialogResult.OK, Enter(dialog, "okButton", d =>
				{
					Find<TextBox>(d, "prefixEdit").Text = "X-";
					Find<TextBox>(d, "suffixEdit").Text = "-2";
					Find<ComboBox>(d, "elArtComboBox").SelectedIndex = 1;
					Find<CheckBox>(d, "markiertCheckBox").Checked = true;
				}));
				Assert.Equal(new object[] { "X-", "-2", 'L', true }, new object[] { dialog.Prefix, dialog.Suffix, dialog.ElementType, dialog.OnlyMarked });
			}

			using (var dialog = new DlgDatumAbStatusNeu { StatusComboActive = true })
			{
				dialog.AddToStatusCombo("A");
				dialog.AddToStatusCombo("T");
				Assert.Equal(DialogResult.OK, Enter(dialog, "Button_OK", d =>
				{
					Find<ComboBox>(d, "comboBox_StatusNeu").SelectedIndex = 1;
					Find<TextBox>(d, "textBox_SollNeu").Text = "12";
					Find<DateTimePicker>(d, "dateTimePicker_DatumNeu").Value = new DateTime(2024, 3, 4);
				}));
				Assert.Equal(new object[] { "T", "12", new DateTime(2024, 3, 4) }, new object[] { dialog.StatusNeu, dialog.SollNeu, dialog.DatumNeu.Date });
			}

			var classes = new[] { new Klass { Name = "5a", Level = "5" }, new Klass { Name = "6a", Level = "6" }, new Klass { Name = "5b", Level = "5" } };
			using (var dialog = new ClassFilterForm(classes, new Klass { Name = "Alle" }))
			{
				Assert.Equal(classes, dialog.SelectedClasses);
				Assert.Equal(DialogResult.OK, Enter(dialog, "Button_OK", d => Find<ComboBox>(d, "classLevelComboBox1").SelectedItem = "5"));
				Assert.Equal(new[] { "5a", "5b" }, dialog.SelectedClasses.Select(c => c.Name));
			}

			// The element dialogs over the document's teachers; Ann alone is qualified for MA.
			DataTests.Start(DataTests.Document.Replace(@"<teacher id=""TR_Ann""/>", @"<teacher id=""TR_Ann""><teacher_qualifications><teacher_qualification subject=""SU_MA""/></teacher_qualifications></teacher>"));
			List<ITeacher> teachers = ObjectContext.NativeWrappers.GetOrderedElements<ITeacher>().ToList();
			var slot = new ScheduleSlot(null, 1, 0);
			foreach (var (typed, handedBack) in new[] { ("Bob", "Bob"), ("", "Ann") }) // an empty field keeps the element itself
			{
				using (var dialog = new ElementChangeDialog(teachers.Take(1), teachers, slot))
				{
					Assert.Equal(DialogResult.OK, Enter(dialog, "Button_OK", d =>
					{
						var box = Find<JalleRia>(d, "newElement_comboBox1");
						box.ComboBoxText = typed;
						box.PressKeyEnter();
					}));
					Assert.Equal(new[] { "Ann", handedBack }, new[] { dialog.ElementToChange.Name, dialog.SelectedElement.Name });
				}
			}

			using (var dialog = new LessonElementChangeDialog(slot, new[] { slot }, false) { Teachers = teachers, Subject = ObjectContext.NativeWrappers.GetOrderedElements<ISubject>().Single(s => s.Name == "MA") })
			{
				dialog.AddElementSelection<ITeacher>("TeacherNew", "Lehrer", slot, false);
				dialog.AddElementSelection<IClass>("Classes", "Klassen", false);
				Assert.Equal(DialogResult.OK, Enter(dialog, "Button_OK", d =>
				{
					Find<CheckBox>(d, "LBef_checkBox1").Checked = true;
					var box = Find<CooleComboBox>(d, "TeacherNew");
					Assert.Equal(new[] { "Ann" }, box.Controller.Items.Select(i => i.Name));
					box.DropDown();
					box.ComboBoxText = "a";
					box.PressKeyEnter();
				}));
				Assert.Equal("Ann", dialog.GetSelectedElement("TeacherNew").Name);
				Assert.Null(dialog.GetSelectedElement("Classes"));
			}

			using (var dialog = new ProgressBarDlg(true))
			{
				dialog.Show();
				Assert.Equal("", Find<Label>(dialog, "ProgressDlgCaption").Text);
				dialog.SetPosition(150);
				Assert.Equal(100, Find<ProgressBar>(dialog, "ProgressDlgBar").Value);
				Assert.False(dialog.IsCancelled());
				Find<Button>(dialog, "btnCancel").PerformClick();
				Assert.True(dialog.IsCancelled());
			}
		}

		[Fact]
		public void PrintSettingsPanelsShowTheSelectionRaiseTheirClickAndLandscapeEventsAndStackTheirIcons()
		{
			DataTests.Start(DataTests.Document);
			using (var form = new Form { ClientSize = new Size(900, 700) })
			{
				var preview = new DragDropCanvasPreview { Dock = DockStyle.Fill };
				form.Controls.Add(preview);
				PrintSettingsSPOverview overview = preview.AddPrintSettingsOverview();
				PrintSettingsSP0110 timetable = preview.AddPrintSettings0110();
				form.Show();
				var clicks = new List<object>();
				overview.ClickSelection += (s, e) => clicks.Add(s);
				preview.ClickLandscape += (s, e) => clicks.Add(s);
				overview.TextSelection = string.Join(", ", ObjectContext.NativeWrappers.GetOrderedElements<IClass>().Select(c => c.Name));
				Assert.Equal(new[] { "1a, 1b", LingNet.Instance.Txt(12906, 2) }, new[] { overview.GroupBoxSelection.Text, overview.BtnSelection.Text });
				overview.BtnSelection.PerformClick();
				var orientation = (ToolStripDropDownItem)((ToolStrip)preview.Controls.Find("m_ToolStripPageChange", true)[0]).Items["dropDownPortraitLandscape"];
				ToolStripItem landscape = orientation.DropDownItems["itemLandscape"];
				landscape.PerformClick();
				Assert.Equal(new object[] { overview.BtnSelection, landscape }, clicks);
				Assert.Same(landscape.Image, orientation.Image);

				// Hidden items leave no gap: each visible one starts 5 px below the one before.
				timetable.LessonVisible = timetable.DayTextButtonVisible = false;
				timetable.InitPositions();
				Control[] stacked = { timetable.GetDraggableIconLegend(), timetable.GetDraggableIconAbbrev(), timetable.GetDraggableIconClaTeaSub(), timetable.GetDraggableIconAdditionalTT(), timetable.GetToggleButtonQRCode() };
				Assert.Equal(stacked.Prepend(timetable.GroupBoxSelection).Take(stacked.Length).Select(c => c.Bottom + 5), stacked.Select(c => c.Top));
			}
		}
	}
}
