using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Fenmelor.Forms.UntisGrid;
using Xunit;

namespace Fenmelor.Tests
{
    /// <summary>The grid library (002) driven through UntisSimpleGridC1Flex's public API.</summary>
    public class UntisGridTests
    {
        private static UntisSimpleGridC1Flex NewGrid(params string[] names)
        {
            var grid = new UntisSimpleGridC1Flex { Size = new Size(400, 300) };
            grid.Rows = names.Length + 1;
            grid.Cols = 3;
            grid.FixedRows = 1;
            grid.FixedCols = 1;
            grid[0, 1] = "Name";
            grid[0, 2] = "Hours";
            for (int i = 0; i < names.Length; i++)
            {
                grid[i + 1, 1] = names[i];
                grid[i + 1, 2] = (i + 1) * 10;
            }
            return grid;
        }

        [Fact]
        public void CellsKeepValuesAndStyles()
        {
            var grid = NewGrid("Maier", "Huber", "Berger");
            grid.SetCellBackgroundColor(2, 1, Color.Red);
            grid.SetCellFontBold(2, 2, true);

            Assert.Equal(4, grid.Rows);
            Assert.Equal("Huber", grid[2, 1]);
            Assert.Equal(Color.Red, grid.ClassicGrid.GetCellBackgroundColor(2, 1));
            Assert.Equal(Color.White, grid.ClassicGrid.GetCellBackgroundColor(3, 1));
            Assert.True(grid.ClassicGrid.GetCellFontBold(2, 2));
            Assert.False(grid.ClassicGrid.GetCellFontBold(2, 1));

            // Two cells with back and fore colours swapped each keep their own colours.
            grid.SetCellBackgroundColor(1, 1, Color.Red);
            grid.SetCellForegroundColor(1, 1, Color.Blue);
            grid.SetCellBackgroundColor(1, 2, Color.Blue);
            grid.SetCellForegroundColor(1, 2, Color.Red);
            Assert.Equal(new[] { Color.Red, Color.Blue, Color.Blue, Color.Red }, new[] { grid.ClassicGrid.GetCellBackgroundColor(1, 1), grid.ClassicGrid.GetCellForegroundColor(1, 1), grid.ClassicGrid.GetCellBackgroundColor(1, 2), grid.ClassicGrid.GetCellForegroundColor(1, 2) });
            Assert.Throws<InvalidRowException>(() => grid.SetCellBackgroundColor(9, 1, Color.Red));
        }

        [Fact]
        public void EditRaisesAfterCellEditUnlessValidationRefuses()
        {
            var grid = NewGrid("Maier", "Huber");
            int edited = -1;
            bool refuse = true;
            grid.ValidateCellEdit += (s, e) => e.Cancel = refuse;
            grid.AfterCellEdit += (s, e) => edited = e.Row;

            grid.StartEditing(2, 1);
            grid.SetEditText("Hofer");
            grid.FinishEditing();
            Assert.Equal(-1, edited);
            Assert.Equal("Huber", grid[2, 1]);

            refuse = false;
            grid.FinishEditing();
            Assert.Equal(2, edited);
            Assert.Equal("Hofer", grid[2, 1]);
        }

        [Fact]
        public void HeaderClickSortsByColumnOnlyWhenSortingIsAllowed()
        {
            var grid = NewGrid("Maier", "Huber", "Berger");
            grid.AllowSorting = false;
            ClickHeader(grid, 1);
            Assert.Equal("Maier", grid[1, 1]);

            grid.AllowSorting = true;
            ClickHeader(grid, 1);
            Assert.Equal(new object[] { "Berger", "Huber", "Maier" }, new[] { grid[1, 1], grid[2, 1], grid[3, 1] });
            Assert.Equal(30, grid[1, 2]);
            ClickHeader(grid, 1);
            Assert.Equal("Maier", grid[1, 1]);

            // A header checkbox changed in code reports its own header (row 0 of its column, column 0 of its row).
            HeaderCheckboxChangedEventArgs changed = null;
            grid.AfterHeaderCheckboxChanged += (s, e) => changed = e;
            grid.SetColumnHeaderCheckbox(2, false, true);
            grid.SetRowHeaderCheckbox(3, false, true);
            ((CheckBox)((RowColUserData)grid.BaseGrid.Cols[2].UserData).ControlList[0]).Checked = true;
            Assert.Equal((0, 2, true), (changed.Row, changed.Col, changed.NewValue));
            ((CheckBox)((RowColUserData)grid.BaseGrid.Rows[3].UserData).ControlList[0]).Checked = true;
            Assert.Equal((3, 0), (changed.Row, changed.Col));
        }

        internal static void ClickHeader(UntisSimpleGridC1Flex grid, int col)
        {
            var cell = grid.BaseGrid.GetCellRect(0, col, false);
            var onMouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
            onMouseDown.Invoke(grid.BaseGrid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0) });
        }
    }
}
