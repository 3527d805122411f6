/*
 * Shows every lesson in a tree grid, one lesson row followed by its teacher-assignment rows, and
 * keeps that grid in step with entity notifications. The constructor subscribes to up to three
 * notification streams. Their handlers ignore everything until Grid is set, and also while
 * NotificationsEnabled is false; they send changes to UpdateLesson and selections to SelectLesson.
 * Populate builds the whole grid from the lesson service, while UpdateLesson patches single
 * lessons by finding their rows through the row data each row carries. Toolbar buttons act on the
 * selected lesson through the service, and Dispose ends every subscription.
 */
using Fenmelor.Forms.UntisGrid;
using Fenmelor.FrameworkExtensions.Collections.Generic;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Notification;
using Fenmelor.Services.Administration;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Forms;
using FontAwesome.Sharp;
using System.Reactive;

namespace Fenmelor.Forms
{
	/// <summary>
	/// Every member is optional except LessonService, which the constructor demands; a null stream
	/// simply gets no subscription.
	/// </summary>
	public class LessonWindowControllerParams
	{
		public IObservable<EntityNotification> LessonUpdates {
			get; set;
		} = null;

		public IObservable<EntityNotification> TeacherAssignmentUpdates {
			get; set;
		} = null;

		public IObservable<EntityNotification> TimetableLessonUpdates {
			get; set;
		} = null;

		public LessonService LessonService {
			get; set;
		} = null;
	}

	public class LessonWindowController :ISimpleGridWindowController, IDisposable
    {
		private LessonService MyLessonService {
			get; set;
		}

		/// <summary>
		/// Each stream subscription is kept here so that Dispose can end it.
		/// </summary>
		private HashSet<IDisposable> _subscriptions = new HashSet<IDisposable>();

		/// <summary>
		/// Set to false only while DeleteAllLessonsToolStripIcon_Click runs, so that the per-lesson
		/// notifications its deletions cause don't patch a grid that was already cleared.
		/// </summary>
		private bool NotificationsEnabled
		{
			get; set;
		} = true;

        public LessonWindowController(LessonWindowControllerParams windowParams)
		{
			if (windowParams.LessonUpdates != null)
			{
				SubscribeLessonUpdates(windowParams.LessonUpdates);
			}
			if (windowParams.TeacherAssignmentUpdates != null)
			{
				SubscribeTeacherAssignmentUpdates(windowParams.TeacherAssignmentUpdates);
			}
			if (windowParams.TimetableLessonUpdates != null)
			{
				SubscribeTimetableLessonUpdates(windowParams.TimetableLessonUpdates);
			}
			// Checked after the subscriptions are made, so a missing service throws only once they
			// exist.
			MyLessonService = windowParams.LessonService ?? throw new ArgumentException("I need a lesson service to function.");
		}

		private void SubscribeLessonUpdates(IObservable<EntityNotification> eventSource)
		{
			IDisposable s = eventSource.WithoutSender(this).Subscribe(n =>
			{
				// Grid is assigned after construction, so notifications that arrive before it is
				// set are dropped rather than applied later.
				if (Grid == null || NotificationsEnabled == false)
				{
					return;
				}
				if (n.Action == CausingAction.Deleted || n.Action == CausingAction.Altered || n.Action == CausingAction.New)
				{
					var lessons = n.Entities.Cast<Lesson>();
					UpdateLesson(lessons, n.Action);
				}
				else if (n.Action == CausingAction.Selected)
				{
					SelectLesson((Lesson) n.Entity);
				}
			});
			_subscriptions.Add(s);
		}

		private void SubscribeTeacherAssignmentUpdates(IObservable<EntityNotification> eventSource)
		{
			IDisposable s = eventSource.WithoutSender(this).Subscribe(n =>
			{
				if (Grid == null || NotificationsEnabled == false)
				{
					return;
				}
				if (n.Action == CausingAction.Deleted || n.Action == CausingAction.Altered || n.Action == CausingAction.New)
				{
					// Notification occurred, because an assignment was attached or detached to a lesson => update
					// -> action on lesson level.
					var lessons = n.Entities.Cast<LessonTeacherAssignment>()
						.Select(asmt => asmt.Lesson).Distinct();
					// Any change to an assignment is handled as an alteration of its lesson, which
					// rebuilds that lesson's assignment rows.
					UpdateLesson(lessons, CausingAction.Altered);
				}
				else if (n.Action == CausingAction.Selected)
				{
					// Only the first assignment's lesson is selected; the null check covers an
					// assignment without a lesson.
					var lesson = n.Entities.Cast<LessonTeacherAssignment>()
						.Select(asmt => asmt.Lesson).First();
					if (lesson != null)
					{
						SelectLesson(lesson);
					}
				}
			});
			_subscriptions.Add(s);
		}

		private void SubscribeTimetableLessonUpdates(IObservable<EntityNotification> eventSource)
		{
			IDisposable s = eventSource.WithoutSender(this).Subscribe(n =>
			{
				if (Grid == null || NotificationsEnabled == false)
				{
					return;
				}
				if (n.Action == CausingAction.Selected)
				{
					// Timetable lessons without a lesson are skipped, and FirstOrDefault gives
					// null when none is left, so nothing is selected.
					var lesson = n.Entities.Cast<ITTLesson>()
						.Where(ls => ls.Lesson != null)
						.Select(ls => ls.Lesson)
						.FirstOrDefault();
					if (lesson != null)
					{
						SelectLesson(lesson);
					}
				}
			});
			_subscriptions.Add(s);
		}

		private void SelectLesson(Lesson lesson)
		{
			if(Grid == null)
			{
				return;
			}
			// Scans every row, header included; assignment rows give null through the cast and
			// never match, so only a lesson row can be chosen.
			int? selectedRow = Enumerable.Range(0, Grid.Rows)
				.Select(row => Tuple.Create(Grid.GetRowData(row) as Lesson, row))
				.Where(lsRow => lesson.Equals(lsRow.Item1)).FirstOrDefault()?.Item2;
			if (selectedRow.HasValue)
			{
				// Moves the grid cursor to the lesson; when no row matches, the current row stays
				// as it was.
				Grid.Row = selectedRow.Value;
			}
		}

		private Lesson GetSelectedLesson()
		{
			var ranges = Grid.Selection.SelectedRange;
			if (ranges.Count > 0)
			{
				// Only the top row of the first selected range counts. An assignment row resolves
				// to its parent lesson, so the toolbar actions work whether a lesson or one of its
				// teachers is selected.
				int row = ranges[0].Row1;
				Lesson ls = Grid.GetRowData(row) as Lesson;
				if (ls != null)
				{
					return ls;
				}
				var asmt = Grid.GetRowData(row) as LessonTeacherAssignment;
				if (asmt != null)
				{
					return asmt.Lesson;
				}
			}
			return null;
		}

		private void Populate(Dictionary<Lesson, IEnumerable<LessonTeacherAssignment>> lessons)
		{
			Grid.SuspendLayout();
			Grid.Cols = 8;
			// One extra row for the header at row 0; PopulateLesson inserts the assignment rows
			// later, so this count grows.
			Grid.Rows = lessons.Count() + 1;
			Grid.FixedCols = 1;
			Grid.SetTreeColumn(0);
			Grid[0, 1] = "ID";
			Grid[0, 2] = "Sort";
			Grid[0, 3] = "Start";
			Grid[0, 4] = "End";
			Grid[0, 5] = "Subject";
			Grid[0, 6] = "Student Group";
			Grid[0, 7] = "Classes";
			// Lessons are written from the last row up, because PopulateLesson inserts rows below
			// its lesson, and working bottom-up keeps the rows still to be filled at their planned
			// index. For three lessons, idx 0, 1 and 2 give rows 3, 2 and 1.
			lessons.Reverse().ForEach((ls, idx) =>
			{
				int i = lessons.Count - idx;
				PopulateLesson(i, ls.Key, ls.Value);
			});
			Grid.AutoSizeAllColumns(true);
			// Applied after the auto-sizing so the ID column keeps this fixed width.
			Grid.SetColumnWidth(1, 50);
			Grid.ResumeLayout();
		}

		private void PopulateLesson(int row, Lesson lesson, IEnumerable<LessonTeacherAssignment> assignments)
		{
			// Lesson rows are tree level 0 and their assignments level 1 directly beneath, and the
			// row data stored here is what every other method uses to map a row back to its
			// entity.
			Grid.SetNode(row, 0);
			Grid.SetRowData(row, lesson);
			Grid[row, 1] = lesson.Id;
			Grid[row, 2] = lesson.SortKey;
			Grid[row, 3] = lesson.DateRange.Start.ToString();
			Grid[row, 4] = lesson.DateRange.End.ToString();
			Grid[row, 5] = lesson.Subject?.Name;
			Grid[row, 6] = lesson.StudentGroup?.Name;
			Grid[row, 7] = string.Join(",", lesson.Classes.Select(c => c.Name));
			Grid.SetCellRangeBackgroundColor(row, 1, row, Grid.Cols - 1, Color.LightSteelBlue);

			assignments.ForEach((asgmt, i) =>
			{
				// Assignment number i goes i + 1 rows below the lesson, so a lesson at row 4 with
				// two assignments gets rows 5 and 6 and pushes the following rows down.
				int r = row + i + 1;
				Grid.InsertRow(r);
				Grid.SetNode(r, 1);
				Grid.SetRowData(r, asgmt);
				string s = $"{asgmt.Teacher.Name}: {asgmt.DateRange.Start.ToString()} --> {asgmt.DateRange.End.ToString()}; Wst: {asgmt.WeeklyPeriods}; Jst: {asgmt.YearlyPeriods}";
				Grid[r, 1] = s;
			});
		}

		private void UpdateLesson(IEnumerable<Lesson> lessons, CausingAction action)
		{
			if (Grid == null)
			{
				return;
			}
			var assignments = lessons.Select(ls => MyLessonService.GetTeacherAssignmentsByLesson(ls)).ToList();
			// Pairs each lesson with its assignments; a lesson given twice would make ToDictionary
			// throw.
			var toUpdate = lessons.Zip(assignments).ToDictionary(x => x.Item1, x => x.Item2);
			foreach (var lesson in toUpdate)
			{
				int row = -1;
				if (action == CausingAction.New)
				{
					// A new lesson is appended as the last row, so the removal loop below finds
					// nothing to remove and PopulateLesson fills the row and inserts its
					// assignments below it.
					row = Grid.Rows;
					Grid.Rows = row + 1;
				}
				else
				{
					// The cast to int? is needed because FirstOrDefault on plain ints would give 0
					// for no match, which is the header row; this way a missing lesson gives -1
					// and is skipped.
					row = Enumerable.Range(0, Grid.Rows)
						.Where(idx => lesson.Key.Equals(Grid.GetRowData(idx)))
						.Cast<int?>().FirstOrDefault() ?? -1;
				}
				if (row >= 0)
				{
					int i = row + 1;
					// Removes the lesson's old assignment rows. RemoveRow shifts the following
					// rows up, so i stays put until a row without data or with a non-assignment
					// entity, such as the next lesson, ends the run.
					while (i < Grid.Rows)
					{
						object assmt = Grid.GetRowData(i);
						if (assmt == null || !typeof(LessonTeacherAssignment).IsAssignableFrom(assmt.GetType()))
						{
							break;
						}
						Grid.RemoveRow(i);
					}
					if (action == CausingAction.Deleted)
					{
						Grid.RemoveRow(row);
					}
					else
					{
						// Fills the lesson row again with fresh values, and its current
						// assignments are inserted after the old ones were removed.
						PopulateLesson(row, lesson.Key, lesson.Value);
					}
				}
			}
		
		}

		/// <summary>
		/// Set from outside; the getter is private, so only this controller reads it. Populate and
		/// the selection and toolbar code use it without a null check, so it must be set before
		/// they run.
		/// </summary>
		public UntisSimpleGrid Grid {
			private get; set;
		}

		/// <summary>
		/// Adds four icon buttons, each wired to one of the click handlers below.
		/// </summary>
		public void BuildToolStrip(ToolStrip toolStrip)
		{
			var deleteAllLessonsButton = toolStrip.Items.Add(IconChar.Trash.ToBitmap(32, Color.Red));
			deleteAllLessonsButton.Click += DeleteAllLessonsToolStripIcon_Click;
			deleteAllLessonsButton.ToolTipText = "Alle Lehrveranstaltungen löschen";
			var deleteLessonButton = toolStrip.Items.Add(IconChar.Minus.ToBitmap(32, Color.Red));
			deleteLessonButton.Click += DeleteLessonToolStripIcon_Click;
			deleteLessonButton.ToolTipText = "Ausgewählte Lehrveranstaltung löschen";
			var deleteLessonAndTimetableLessonsButton = toolStrip.Items.Add(IconChar.MinusSquare.ToBitmap(32, Color.Red));
			deleteLessonAndTimetableLessonsButton.Click += DeleteLessonAndTTLessonsToolStripIcon_Click;
			deleteLessonAndTimetableLessonsButton.ToolTipText = "Ausgewählte Lehrveranstaltung inklusive assoziierter Kopplungszeilen löschen";
			var rebuildTeacherAssignmentsButton = toolStrip.Items.Add(IconChar.Retweet.ToBitmap(32, Color.Blue));
			rebuildTeacherAssignmentsButton.Click += RebuildTeacherAssignments_Click;
			rebuildTeacherAssignmentsButton.ToolTipText = "Lehrerzeilen der ausgewählten Lehrveranstaltung neu generieren";
		}

		public void OnClick(CellEventArgs e)
		{
			// Row 0 is the header and carries no entity.
			if (e.Row > 0)
			{
				object rowData = Grid.GetRowData(e.Row);
				var lesson = rowData as Lesson;
				if (lesson != null)
				{
					// The click is posted as a selection of the clicked entity, with this
					// controller as the sender.
					NotificationCenter.Instance.EntityNotifications.Post(lesson, CausingAction.Selected, this);
					return;
				}
				var assgmt = rowData as LessonTeacherAssignment;
				if (assgmt != null)
				{
					NotificationCenter.Instance.EntityNotifications.Post(assgmt, CausingAction.Selected, this);
					return;
				}
			}
		}

		public void OnDoubleClick(CellEventArgs e)
		{
		}

		/// <summary>
		/// Rebuilds the whole grid from the service, with lessons ordered by SortKey.
		/// </summary>
		public void Populate()
		{
			var ls2Asgmts = GetLessonsAndAssignments();
			Populate(ls2Asgmts);
		}

		private void RebuildTeacherAssignments_Click(object sender, EventArgs e)
		{
			var ls = GetSelectedLesson();
			if (ls != null)
			{
				MyLessonService.RebuildTeacherAssignments(ls);
			}
		}

		private void DeleteAllLessonsToolStripIcon_Click(object sender, EventArgs e)
		{
			// The previous value is restored afterwards rather than forced to true.
			bool n = NotificationsEnabled;
			NotificationsEnabled = false;
			// The grid is cleared in one step, and the deletions that follow can't patch it while
			// notifications are off.
			Grid?.Clear();
			foreach (var ls in MyLessonService.GetAllLessons())
			{
				MyLessonService.DeleteLesson(ls);
			}
			NotificationsEnabled = n;
		}

		private void DeleteLessonToolStripIcon_Click(object sender, EventArgs e)
		{
			var ls = GetSelectedLesson();
			if ( ls != null)
			{
				MyLessonService.DeleteLesson(ls);
			}
		}

		private void DeleteLessonAndTTLessonsToolStripIcon_Click(object sender, EventArgs e)
		{
			var ls = GetSelectedLesson();
			if (ls != null)
			{
				MyLessonService.DeleteLessonAndTimetableLessons(ls);
			}
		}

		private Dictionary<Lesson, IEnumerable<LessonTeacherAssignment>> GetLessonsAndAssignments()
		{
			var lessons = MyLessonService.GetAllLessons().OrderBy(ls => ls.SortKey);
			var assignments = lessons.Select(ls => MyLessonService.GetTeacherAssignmentsByLesson(ls)).ToList();
			// Lesson is the dictionary key, so each lesson must appear only once in the service's
			// list.
			var ls2Asgmts = lessons.Zip(assignments).ToDictionary(x => x.Item1, x => x.Item2);
			return ls2Asgmts;
		}

		public void Dispose()
		{
			// Disposes every subscription made in the constructor.
			_subscriptions?.ForEach(s => s.Dispose());
		}
	}
}
