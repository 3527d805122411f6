/*
 * Shows all lessons in a tree grid, each lesson row followed by rows for its teacher assignments,
 * and keeps that grid in step with lesson, assignment and timetable-lesson notification streams.
 * The constructor subscribes to the streams, Show builds the form and loads the data, and closing
 * the form detaches it again. Form is the shared state: it is null before Show and after closing,
 * and every handler and property checks it. Toolbar actions hand deletions and rebuilds to
 * LessonService, and the grid changes when the resulting notifications come back.
 * NotificationsEnabled lets a bulk action silence the subscription handlers for a while.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Notification;
using Fenmelor.Window;
using Fenmelor.Services.Administration;
using Fenmelor.FrameworkExtensions.Collections.Generic;
using Fenmelor.Forms.UntisGrid;
using System.Reactive.Linq;
using C1.Win.C1FlexGrid;
using FontAwesome.Sharp;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Text.RegularExpressions;


namespace Fenmelor.Forms
{
    public class LessonWindow: IWindow
    {
        /// <summary>
        /// Null until Show runs and again after the form closes; members that touch it check for
        /// null first.
        /// </summary>
        private SimpleGridForm Form { get; set; }

        /// <summary>
        /// Each stream is optional, and only the streams that are given get a subscription.
        /// Subscriptions start before Show, so notifications that arrive before a form exists are
        /// dropped by the Form null check in each handler.
        /// </summary>
        public LessonWindow(LessonWindowParams lessonWindowParams)
        {
            Name = lessonWindowParams.Name;
            if(lessonWindowParams.LessonUpdates != null)
            {
                SubscribeLessonUpdates(lessonWindowParams.LessonUpdates);
            }
            if (lessonWindowParams.TeacherAssignmentUpdates != null)
            {
                SubscribeTeacherAssignmentUpdates(lessonWindowParams.TeacherAssignmentUpdates);
            }
            if (lessonWindowParams.TimetableLessonUpdates != null)
            {
                SubscribeTimetableLessonUpdates(lessonWindowParams.TimetableLessonUpdates);
            }
        }

        /// <summary>
        /// Holds one handle per subscribed stream, so there are at most three; Dispose ends them
        /// all.
        /// </summary>
        private HashSet<IDisposable> _subscriptions = new HashSet<IDisposable>();
        /// <summary>
        /// While false, every subscription handler returns before touching the grid.
        /// </summary>
        private bool NotificationsEnabled { get; set; } = true;

        /// <summary>
        /// Runs on the form's UI thread. The row index comes back as a nullable int, so a lesson
        /// with no row leaves the current grid row unchanged. Assignment rows hold a
        /// LessonTeacherAssignment as row data, so only lesson rows can match.
        /// </summary>
        private void SelectLesson (Lesson lesson)
        {
            Form.Invoke(new Action(() =>
            {
                var grid = Form?.Grid;
                if (grid == null)
                {
                    return;
                }

                var lessonRow = Enumerable.Range(0, grid.Rows).
                    Select(row => Tuple.Create(grid.GetRowData(row) as Lesson, row)).
                    Where(lsRow => lesson.Equals(lsRow.Item1)).
                    FirstOrDefault()?.Item2;

                if(lessonRow != null)
                {
                    grid.Row = lessonRow.Value;
                }
            }));
        }

        #region  IWindow implementation 

        /// <summary>
        /// Without a form, the window properties give default values and their setters do nothing.
        /// </summary>
        public bool Focus => Form == null ? false : Form.Focused;

        public string Name { get; set; }

        public System.Drawing.Point Location
        {
            get => Form == null ? default(System.Drawing.Point) : Form.Location;
            set { if (Form != null) { Form.Location = value; } }
        }

        public System.Drawing.Rectangle Bounds
        {
            get => Form == null ? default(System.Drawing.Rectangle) : Form.Bounds;
            set { if (Form != null) { Form.Bounds = value; } }
        }

        public System.Drawing.Size Size
        {
            get => Form == null ? default(System.Drawing.Size) : Form.Size;
            set { if (Form != null) { Form.Size = value; } }
        }

        /// <summary>
        /// Raised for both size and location changes of the form, with this window as the sender.
        /// </summary>
        public event EventHandler BoundsChanged;

        public void Close()
        {
            Form?.Close();
        }

        /// <summary>
        /// Ends only the notification subscriptions and leaves an open form alone.
        /// </summary>
        public void Dispose()
        {
            _subscriptions?.ForEach(s => 
            { 
                s.Dispose();  
            });
        }

        public void ResizeToOptimal()
        {
            Form?.ResizeToGrid();
        }

        public void SetFocus()
        {
            Form?.Focus();
        }

        public void Show()
        {
            Show(new Dictionary<string, string>());
        }

        /// <summary>
        /// The form, toolbar, row selection and event hooks are set up and the form is shown before
        /// any data loads. Once loading finishes, the grid is filled on the UI thread. The second
        /// Form check inside the delegate skips filling if the form was closed in the meantime,
        /// because DetachForm sets Form to null. Each call replaces Form with a new form.
        /// </summary>
        public async void Show(IDictionary<string, string> parameters)
        {
            Form = new SimpleGridForm()
            {
                Text = Name
            };
            BuildToolStrip(Form);

            Form.Grid.SetSelectionMode(SelectionModeSettings.Row | SelectionModeSettings.RowsSpanned);

            Form.SizeChanged += Form_BoundsChanged;
            Form.LocationChanged += Form_BoundsChanged;
            Form.FormClosed += Form_FormClosed;
            Form.Grid.CellClick += Grid_CellClick;

            Form.Show();
            var lessons = await GetLessonsAndAssignments();
            Form?.Invoke(new Action(() => { if (Form != null) { Populate(lessons); } }));
        }

        private void Grid_CellClick(object sender, CellEventArgs e)
        {
            // Row 0 is the header row, so clicks on it post nothing. A lesson row posts the lesson
            // and an assignment row posts the assignment, each with this window as the sender.
            if(e.Row > 0)
            {
                var data = Form.Grid.GetRowData(e.Row);
                if (data is Lesson ls)
                {
                    NotificationCenter.Instance.EntityNotifications.Post(ls, CausingAction.Selected, this);
                } else if (data is LessonTeacherAssignment asgmt)
                {
                    NotificationCenter.Instance.EntityNotifications.Post(asgmt, CausingAction.Selected, this);
                }
            }
        }

        #endregion

        #region ToolStrip handling

        /// <summary>
        /// The four buttons are, in order, delete all lessons, delete the selected lesson, delete
        /// the selected lesson with its timetable lessons, and regenerate its teacher assignment
        /// rows. The icon colours are red for the deletes and blue for the rebuild.
        /// </summary>
        public void BuildToolStrip(SimpleGridForm form)
        {
            var deleteAllLessonsToolStripIcon = Form.ToolStrip.Items.Add(FontAwesome.Sharp.IconChar.Trash.ToBitmap(32, System.Drawing.Color.Red));
            deleteAllLessonsToolStripIcon.Click += this.DeleteAllLessonsToolStripIcon_Click;
            deleteAllLessonsToolStripIcon.ToolTipText = "Alle Lehrveranstaltungen löschen";

            var deleteLessonToolStripIcon = Form.ToolStrip.Items.Add(FontAwesome.Sharp.IconChar.Minus.ToBitmap(32, System.Drawing.Color.Red));
            deleteLessonToolStripIcon.Click += this.DeleteLessonToolStripIcon_Click;
            deleteLessonToolStripIcon.ToolTipText = "Ausgewählte Lehrveranstaltung löschen";

            var deleteLessonAndTTLessonsToolStripIcon = Form.ToolStrip.Items.Add(FontAwesome.Sharp.IconChar.MinusSquare.ToBitmap(32, System.Drawing.Color.Red));
            deleteLessonAndTTLessonsToolStripIcon.Click += this.DeleteLessonAndTTLessonsToolStripIcon_Click;
            deleteLessonAndTTLessonsToolStripIcon.ToolTipText = "Ausgewählte Lehrveranstaltung inklusive assoziierter Kopplungszeilen löschen";

            var rebuildAsssignmentsToolStripIcon = Form.ToolStrip.Items.Add(FontAwesome.Sharp.IconChar.Retweet.ToBitmap(32, System.Drawing.Color.Blue));
            rebuildAsssignmentsToolStripIcon.Click += this.RebuildTeacherAssignments_Click;
            rebuildAsssignmentsToolStripIcon.ToolTipText = "Lehrerzeilen der ausgewählten Lehrveranstaltung neu generieren";
        }

        /// <summary>
        /// The grid is not changed here; it changes only through the notifications that the service
        /// may post.
        /// </summary>
        private async void RebuildTeacherAssignments_Click(object sender, EventArgs e)
        {
            var lesson = GetSelectedLesson();
            if (lesson != null)
            {
                LessonService.Instance.RebuildTeacherAssignments(lesson);
            }
        }

        /// <summary>
        /// The grid is cleared first, and the handlers are silenced while the lessons are deleted,
        /// so the rows are not patched one lesson at a time. The earlier flag value is restored
        /// afterwards rather than set to true, which keeps any outer silencing in place.
        /// </summary>
        private async void DeleteAllLessonsToolStripIcon_Click(object sender, EventArgs e)
        {
            var notificationEnabled_ = NotificationsEnabled;
            NotificationsEnabled = false;
            Form?.Grid.Clear();
            foreach (var lesson in LessonService.Instance.GetAllLessons())
            {
                LessonService.Instance.DeleteLesson(lesson);
            }
            NotificationsEnabled = notificationEnabled_;
        }

        private async void DeleteLessonToolStripIcon_Click(object sender, EventArgs e)
        {
            var lesson = GetSelectedLesson();
            if (lesson != null)
            {
                LessonService.Instance.DeleteLesson(lesson);
            }
        }

        private async void DeleteLessonAndTTLessonsToolStripIcon_Click(object sender, EventArgs e)
        {
            var lesson = GetSelectedLesson();
            if (lesson != null)
            {
                LessonService.Instance.DeleteLessonAndTimetableLessons(lesson);
            }
        }

        #endregion

        #region Event handling

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            DetachForm();
        }

        /// <summary>
        /// Unhooks the four handlers set up in Show and sets Form to null, which is what makes the
        /// later Form checks stop pending UI work.
        /// </summary>
        private void DetachForm()
        {
            Form.SizeChanged -= Form_BoundsChanged;
            Form.LocationChanged -= Form_BoundsChanged;
            Form.FormClosed -= Form_FormClosed;
            Form.Grid.CellClick -= Grid_CellClick;
            Form = null;
        }

        void Form_BoundsChanged(object sender, EventArgs e)
        {
            BoundsChanged?.Invoke(this, e);
        }

        /// <summary>
        /// The lessons are sorted by SortKey. Zip makes pairs whose Item1 is a lesson and Item2 its
        /// assignments, and ToDictionary keys them by lesson.
        /// </summary>
        private async Task<Dictionary<Lesson, IEnumerable<LessonTeacherAssignment>>> GetLessonsAndAssignments()
        {
            var allLessons = LessonService.Instance.GetAllLessons().OrderBy(ls => ls.SortKey);
            // Zip relies on the assignments keeping the sorted order of allLessons.
            var allAssignments = allLessons.Select(ls => LessonService.Instance.GetTeacherAssignmentsByLesson(ls)).ToList();
            return (allLessons.Zip(allAssignments)).ToDictionary(x => x.Item1, x => x.Item2);
        }

        /// <summary>
        /// Only the top row of the first selected range counts. An assignment row resolves to the
        /// lesson it belongs to. The header row, or no selection, gives null.
        /// </summary>
        private Lesson GetSelectedLesson()
        {
            var grid = Form.Grid;
            var selectedRanges = grid.Selection.SelectedRange;
            if (selectedRanges.Count > 0)
            {
                var row = selectedRanges[0].Row1;
                if (grid.GetRowData(row) is Lesson lesson)
                {
                    return lesson;
                }
                else if (grid.GetRowData(row) is LessonTeacherAssignment assignment)
                {
                    return assignment.Lesson;
                }
            }
            return null;
        }
        /// <summary>
        /// The grid gets one header row plus one row per lesson. Assignment rows are inserted later
        /// by PopulateLesson, which grows the grid. Column 0 is the fixed tree column, and columns
        /// 1 to 7 hold the fields named in the header row.
        /// </summary>
        private void Populate(Dictionary<Lesson, IEnumerable<LessonTeacherAssignment>> lessons)
        {
            var _grid = Form.Grid;

            _grid.SuspendLayout();

            _grid.Cols = 8;
            _grid.Rows = 1 + lessons.Count();
            _grid.FixedCols = 1;
            _grid.SetTreeColumn(0);
            // Spill merging lets the long assignment text in column 1 run on into the empty cells
            // to its right. Column 1 is later fixed at 50 pixels wide, so this matters.
            _grid.BaseGrid.AllowMerging =
                C1.Win.C1FlexGrid.AllowMergingEnum.Spill;

            _grid[0, 1] = "ID";
            _grid[0, 2] = "Sort";
            _grid[0, 3] = "Start";
            _grid[0, 4] = "End";
            _grid[0, 5] = "Subject";
            _grid[0, 6] = "Student Group";
            _grid[0, 7] = "Classes";

            // The lessons are filled from the bottom up. An insert under a lesson then only shifts
            // rows that are already done, and the rows of the lessons still to be filled stay at
            // their planned indices. For three lessons, indices 0, 1 and 2 give rows 3, 2 and 1.
            lessons.Reverse().ForEach((ls, idx) =>
            {
                var row = lessons.Count - idx;
                PopulateLesson(row, ls.Key, ls.Value);
            });

            // Columns are auto-sized first. Column 1 is then pinned, so long assignment text does
            // not widen it.
            _grid.AutoSizeAllColumns(true);
            _grid.SetColumnWidth(1, 50);

            ResizeToOptimal();
            _grid.ResumeLayout();
        }

        /// <summary>
        /// Writes the lesson into its row and inserts one row per assignment directly beneath it. A
        /// lesson at row 3 with two assignments gets new rows 4 and 5, and every later row moves
        /// down by two. Callers must not rely on the indices of rows below the lesson staying the
        /// same.
        /// </summary>
        private void PopulateLesson(int row, Lesson lesson, IEnumerable<LessonTeacherAssignment> assignments)
        {
            var grid = Form.Grid;

            // SetNode gives the lesson row level 0, and its assignment rows get level 1 below.
            grid.SetNode(row, 0);
            grid.SetRowData(row, lesson);
            grid[row, 1] = lesson.Id; 
            grid[row, 2] = lesson.SortKey;
            grid[row, 3] = lesson.DateRange.Start.ToString();
            grid[row, 4] = lesson.DateRange.End.ToString();
            grid[row, 5] = lesson.Subject?.Name;
            grid[row, 6] = lesson.StudentGroup?.Name;
            grid[row, 7] = String.Join(",", lesson.Classes.Select(c => c.Name));

            // The colour covers columns 1 to the last column, which sets lesson rows apart from
            // their assignment rows.
            grid.SetCellRangeBackgroundColor(row, 1, row, grid.Cols - 1, System.Drawing.Color.LightSteelBlue);

            assignments.ForEach((asgmt, i) =>
            {
                var r = row + i + 1;
                grid.InsertRow(r);
                grid.SetNode(r, 1);
                grid.SetRowData(r, asgmt);
                // Each assignment row holds one text: the teacher name, the assignment date range,
                // the weekly periods (Wst) and the yearly periods (Jst).
                var text = $"{asgmt.Teacher.Name}: {asgmt.DateRange.Start.ToString()} --> {asgmt.DateRange.End.ToString()}; Wst: {asgmt.WeeklyPeriods}; Jst: {asgmt.YearlyPeriods}";
                grid[r, 1] = text;
            });
        }

        #endregion

        #region Notification handling 

        private void SubscribeLessonUpdates(IObservable<EntityNotification> eventSource)
        {
            // The stream passes through WithoutSender with this window before the handler sees it.
            // New, altered and deleted lessons patch the grid, and a selection moves the grid's
            // current row.
            var subscription = eventSource.WithoutSender(this).Subscribe((n) =>
            {
                if(Form == null || !NotificationsEnabled) { return; }
                if(n.Action == CausingAction.New || 
                    n.Action == CausingAction.Altered || 
                    n.Action == CausingAction.Deleted)
                {
                    UpdateLesson(n.Entities.Cast<Lesson>(), n.Action);
                } else if(n.Action == CausingAction.Selected)
                {
                    SelectLesson((Lesson)n.Entity);
                }
            });
            _subscriptions.Add(subscription);
        }

        private void SubscribeTeacherAssignmentUpdates(IObservable<EntityNotification> eventSource)
        {
            var subscription = eventSource.WithoutSender(this).Subscribe((n) =>
            {
                if (Form == null || !NotificationsEnabled) { return; }

                if (n.Action == CausingAction.New || 
                    n.Action == CausingAction.Altered || 
                    n.Action == CausingAction.Deleted)
                {
                    // Any kind of assignment change is treated as an altered lesson, because its
                    // assignment rows must be rebuilt. Distinct keeps a lesson with several
                    // changed assignments from repeating as a dictionary key in UpdateLesson.
                    var lessons = n.Entities.Cast<LessonTeacherAssignment>().
                        Select(asmt => asmt.Lesson).Distinct();
                    UpdateLesson(lessons, CausingAction.Altered);
                }
                else if (n.Action == CausingAction.Selected)
                {
                    // First throws if the notification has no entities; if it has several, only
                    // the first assignment's lesson is used.
                    var lesson = n.Entities.Cast<LessonTeacherAssignment>().
                        Select(asmt => asmt.Lesson).First();
                    if (lesson != null)
                    {
                        SelectLesson(lesson);
                    }
                }
            });
            _subscriptions.Add(subscription);
        }

        private void SubscribeTimetableLessonUpdates(IObservable<EntityNotification> eventSource)
        {
            var subscription = eventSource.WithoutSender(this).Subscribe((n) =>
            {
                if (Form == null || !NotificationsEnabled) { return; }

                // Only selections are handled here. The grid is moved to the first selected
                // timetable lesson that has a lesson, and timetable lessons without one are
                // skipped.
                if (n.Action == CausingAction.Selected)
                {
                    var lesson = n.Entities.Cast<ITTLesson>().
                        Where(ls => ls.Lesson != null).Select(ls => ls.Lesson).
                        FirstOrDefault();
                    if(lesson != null)
                    {
                        SelectLesson(lesson);
                    }
                }
            });
            _subscriptions.Add(subscription);
        }

        /// <summary>
        /// Assignments are fetched before switching to the UI thread, and the grid work then runs
        /// inside Invoke.
        /// </summary>
        private async void UpdateLesson(IEnumerable<Lesson> lessons, CausingAction action)
        {
            if (Form == null) { return; }
            // The assignments come in the order of the input list, which lets Zip pair each lesson
            // with its own assignments. A repeated lesson in the input would make ToDictionary throw.
            var assignments = lessons.Select(ls => LessonService.Instance.GetTeacherAssignmentsByLesson(ls)).ToList();
            var lessonDict = (lessons.Zip(assignments)).ToDictionary(x => x.Item1, x => x.Item2);

            Form?.Invoke(new Action(() =>
            {
                var grid = Form?.Grid;
                if (grid == null) { return; }
                foreach (var lesson in lessonDict)
                {
                    var lessonRow = -1;
                    // New lessons are appended after the last row instead of being placed in
                    // SortKey order.
                    if(action == CausingAction.New)
                    {
                        lessonRow = grid.Rows;
                        grid.Rows = lessonRow + 1;
                    } else
                    {
                        // The cast to a nullable int lets an empty search give null and then -1.
                        // Without it, FirstOrDefault would give 0, the header row. Lessons that
                        // have no row are skipped.
                        lessonRow = Enumerable.Range(0, grid.Rows).
                            Where(idx => lesson.Key.Equals(grid.GetRowData(idx))).Cast<int?>().
                            FirstOrDefault() ?? -1;
                    }

                    if(lessonRow >= 0)
                    {
                        var row = lessonRow + 1;
                        // RemoveRow shifts the next row up into the same index, so row stays fixed
                        // while the loop runs. With the lesson at row 4 and assignments at 5 and
                        // 6, row 5 is removed twice. The loop stops at the next lesson row or at
                        // the end of the grid.
                        while (row < grid.Rows)
                        {
                            var data = grid.GetRowData(row);
                            if (data == null || !typeof(LessonTeacherAssignment).IsAssignableFrom(data.GetType()))
                            {
                                break;
                            }
                            else
                            {
                                grid.RemoveRow(row);
                            }
                        }

                        // The old assignment rows are already gone at this point. A deleted lesson
                        // then loses its own row, and any other action rewrites the row in place
                        // and inserts the fresh assignment rows under it.
                        if (action == CausingAction.Deleted)
                        {
                            grid.RemoveRow(lessonRow);
                        }
                        else
                        {
                            PopulateLesson(lessonRow, lesson.Key, lesson.Value);
                        }
                    }
                }
            }));
        }

        #endregion
    }
}
