/*
 * Lists lesson differences in a grid that selects whole rows: row 0 is the header, and each later
 * row stores its difference as row data. Selecting a row rebuilds the tool strip with one button
 * per action of that difference and passes the difference to SelectedDifference subscribers.
 * Clicking a button hands the action and the difference to Controller.ApplyAction, so Controller
 * must be set before any button is clicked. Updates and selections by id only find rows that
 * PopulateLessonGrid has filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Windows.Forms;
using Fenmelor.Forms.UntisGrid;
using Fenmelor.FrameworkExtensions.Collections.Generic;
using Fenmelor.Services.Administration.LessonSync;

namespace Fenmelor.Forms.LessonSync
{
    /// <summary>
    /// The view of the lesson synchronisation: one row per difference between the program's lessons
    /// and the remote ones, and a button for each action of the selected difference.
    /// </summary>
    public class LessonSyncView : UserControl, ILessonSyncView
    {
        /// <summary>
        /// Backs SelectedDifference. It only receives a non-null difference, so a header row or an
        /// empty grid sends nothing.
        /// </summary>
        private readonly Subject<LessonDifference> _selectedDifference = new Subject<LessonDifference>();

        public LessonSyncView()
        {
            Grid = new UntisSimpleGridC1Flex { Dock = DockStyle.Fill };
            Grid.SetSelectionMode(SelectionModeSettings.ByRow);
            ActionStrip = new ToolStrip { Dock = DockStyle.Top };
            // The Fill grid is added before the Top strip so that docking lays out the strip first
            // and the grid fills the area below it. Swapping the two adds would let the grid run
            // under the strip.
            Controls.Add(Grid);
            Controls.Add(ActionStrip);
            // Each AfterSelectionChanged from the grid, including one caused by setting Grid.Row,
            // rebuilds the buttons and publishes the selected difference.
            Grid.AfterSelectionChanged += (sender, e) => ShowSelectedDifference();
        }

        /// <summary>
        /// The controller the action buttons apply their action through.
        /// </summary>
        public LessonSyncController Controller { get; set; }

        public UntisSimpleGridC1Flex Grid { get; private set; }

        /// <summary>
        /// Holds a button for each action of the selected difference.
        /// </summary>
        public ToolStrip ActionStrip { get; private set; }

        /// <summary>
        /// Exposed as a plain observable so that subscribers cannot push values into the subject.
        /// </summary>
        public IObservable<LessonDifference> SelectedDifference => _selectedDifference.AsObservable();

        /// <summary>
        /// Row count is one header row plus one row per difference. For example, 3 differences give
        /// Rows = 4, and the difference at list index i goes to row i + 1. ShowSelectedDifference
        /// runs last so the buttons match whichever row is current after the refill.
        /// </summary>
        public void PopulateLessonGrid(List<LessonDifference> differences)
        {
            Grid.Rows = 1 + differences.Count;
            Grid.Cols = 4;
            Grid[0, 0] = "ID";
            Grid[0, 1] = "Local";
            Grid[0, 2] = "Remote";
            Grid[0, 3] = "Status";
            differences.ForEach((difference, index) => FillRow(index + 1, difference));
            Grid.AutoSizeAllColumns(true);
            ShowSelectedDifference();
        }

        /// <summary>
        /// An id not in the grid is ignored, because RowOf returns 0. Buttons are rebuilt only for
        /// the current row, so they capture the new difference object.
        /// </summary>
        public void UpdateLessonDifference(LessonDifference difference)
        {
            var row = RowOf(difference.Id);
            if (row > 0)
            {
                FillRow(row, difference);
                if (row == Grid.Row)
                {
                    ShowActions(difference);
                }
            }
        }

        /// <summary>
        /// An unknown id leaves the current selection as it was.
        /// </summary>
        public void SelectLessonDifferenceById(int id)
        {
            var row = RowOf(id);
            if (row > 0)
            {
                Grid.Row = row;
            }
        }

        public void EnableDifferenceAction(LessonDifference difference)
        {
            ActionStrip.Enabled = true;
        }

        public void DisableDifferenceAction(LessonDifference difference)
        {
            ActionStrip.Enabled = false;
        }

        /// <summary>
        /// SetRowData stores the difference so that RowOf and ShowSelectedDifference can find it
        /// again. The status checks run in order: Deleted beats Equal, and so on. For example, a
        /// difference that is neither deleted nor equal, with no local lesson but a remote one,
        /// shows "New"; with both lessons it shows "Changed".
        /// </summary>
        private void FillRow(int row, LessonDifference difference)
        {
            Grid.SetRowData(row, difference);
            Grid[row, 0] = difference.Id;
            Grid[row, 1] = difference.LocalLesson?.ToString();
            Grid[row, 2] = difference.RemoteLesson?.ToString();
            Grid[row, 3] = difference.Deleted ? "Deleted"
                : difference.Equal ? "Equal"
                : difference.LocalLesson == null ? "New"
                : difference.RemoteLesson == null ? "Local only"
                : "Changed";
        }

        /// <summary>
        /// The row of the difference with the id; 0 (the header) when there is none.
        /// </summary>
        private int RowOf(int id)
        {
            // Scans rows 1 to Rows - 1. For example, Rows = 4 checks rows 1, 2 and 3, while Rows =
            // 1 checks none. FirstOrDefault gives 0 when nothing matches, and callers read 0 as
            // not found.
            return Enumerable.Range(1, Grid.Rows - 1).FirstOrDefault(row => (Grid.GetRowData(row) as LessonDifference)?.Id == id);
        }

        private void ShowSelectedDifference()
        {
            // The header row or a row outside the grid gives null, which clears the strip and
            // publishes nothing.
            var difference = Grid.Row > 0 && Grid.Row < Grid.Rows ? Grid.GetRowData(Grid.Row) as LessonDifference : null;
            ShowActions(difference);
            if (difference != null)
            {
                _selectedDifference.OnNext(difference);
            }
        }

        private void ShowActions(LessonDifference difference)
        {
            // Clearing first ensures no button of an earlier difference stays. A null difference
            // leaves the strip empty.
            ActionStrip.Items.Clear();
            // An equal difference carries a null action, which gets no button.
            foreach (var action in difference?.Actions.Where(action => action != null) ?? Enumerable.Empty<ISyncAction>())
            {
                var button = ActionStrip.Items.Add(action.Title);
                button.ToolTipText = action.Description;
                // Each button captures its own action and the difference that was shown when the
                // buttons were built.
                button.Click += (sender, e) => Controller.ApplyAction(action, difference);
            }
        }
    }
}
