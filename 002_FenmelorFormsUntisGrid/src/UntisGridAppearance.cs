using System.Drawing;

namespace Fenmelor.Forms.UntisGrid
{
	/// <summary>
	/// Colour, flag and layout settings read by RendererC1Flex when painting grid cells. A new
	/// instance takes its theme colours from the static GridTheme* properties as they stand at
	/// construction.
	/// </summary>
	public class UntisGridAppearance
    {
		/// <summary>
		/// Background color. 
		/// </summary>
		public Color BackgroundColor { get ; set ; }

		/// <summary>
		/// First color for comparations
		/// </summary>
		public Color CompareColor1
		{ get; set; }

		/// <summary>
		/// Second color for comparations
		/// </summary>
		public Color CompareColor2
		{ get; set; }

		/// <summary>
		/// Background color when the row is being dragged. 
		/// </summary>
		public Color DragRowColor { get; set; }

		/// <summary>
		/// Background color of the row when the odd setting in the row style is chosen. C1FlexGrid property.
		/// </summary>
		public Color EvenLineColor { get; set; }

		/// <summary>
		/// Background color of the cell in edit mode. 
		/// </summary>
		public Color EditCellBackgroundColor { get; set; }

		/// <summary>
		/// Color for borders when cell is in edit mode. 
		/// </summary>
		public Color EditWindowBorderColor { get; set; }

		/// <summary>
		/// Background color of fixed columns (C1FlexGrid property).
		/// </summary>
		public Color FixedColumnBackgroundColor { get; set; }

		/// <summary>
		/// Color for grid lines. 
		/// </summary>
		public Color GridLineColor { get; set; }

		/// <summary>
		/// Background color of the rows when the odd setting in the row style is chosen. C1FlexGrid property.
		/// </summary>
		public Color OddLineColor { get; set; }

		/// <summary>
		/// Background color of the rows when the SelectionMode is set to a value which makes the rows selectable (see C1FlexGrid.SelectionMode).
		/// </summary>
		public Color SelectedRowBackgroundColor { get; set; }

		/// <summary>
		/// Background color of the rows when the SelectionMode is set to a value which makes the rows selectable (see C1FlexGrid.SelectionMode) and the grid does not have focus.
		/// </summary>
		public Color SelectedRowBackgroundColorNoFocus { get; set; }

		/// <summary>
		/// Foreground color of the rows when the SelectionMode is set to a value which makes the rows selectable (see C1FlexGrid.SelectionMode).
		/// </summary>
		public Color SelectedRowForegroundColor { get; set; }

		/// <summary>
		/// Foreground color of the rows when the SelectionMode is set to a value which makes the rows selectable (see C1FlexGrid.SelectionMode) and the grid does not have focus.
		/// </summary>
		public Color SelectedRowForegroundColorNoFocus { get; set; }

		/// <summary>
		/// Background color of the columns when the SelectionMode is set to a value which makes the columns selectable (see C1FlexGrid.SelectionMode).
		/// </summary>
		public Color SelectedColBackgroundColor { get; set; }

		/// <summary>
		/// Color of the border of rows when the SelectionMode is set to a value which makes the rows selectable.
		/// </summary>
		public Color SelectedRowBorderColor { get; set; }

		/// <summary>
		/// Background color of the cell when the SelectionMode is set to a value which makes the cells selectable (see C1FlexGrid.SelectionMode).
		/// </summary>
		public Color SelectedCellBackgroundColor { get; set; }

		/// <summary>
		/// Background color of title rows when they become selected.
		/// </summary>
		public Color ThemeColorForBk { get; set; }

		/// <summary>
		/// Foreground color of title rows. 
		/// </summary>
		public Color TextColor { get; set; }

		/// <summary>
		/// Background color of title rows when they become tracked.
		/// </summary>
		public Color TrackColor { get; set; }

		/// <summary>
		/// Theme color in gradient; use it only if UseGradient is true. 
		/// </summary>
		public Color ThemeColor { get; set; }

		/// <summary>
		/// Default is null, because the constructor does not assign it.
		/// </summary>
		public ColorCollection CompareColors { get; set; }
		
		/// <summary>
		/// Aspect of the edit window border. 
		/// </summary>
		public int EditWindowBorderWidth { get; set; }

		/// <summary>
		/// Indicates wether to use the background color of the grid. 
		/// </summary>
		public bool UseBackgroundColor { get { return (BackgroundColor != null); } }

		/// <summary>
		/// Indicates wether to use the text color of the title rows.
		/// </summary>
		public bool UseTextColor { get; set; }
		
		/// <summary>
		/// Indicates wether to use the background color of the rows when the odd setting in the row style is chosen. C1FlexGrid property.
		/// </summary>
		public bool UseEvenOddColors { get; set; }

		/// <summary>
		/// Indicates wether to use the background color of fixed row title and column title rows.
		/// </summary>
		public bool UseFixedColumnBackgroundColor { get; set; }

		/// <summary>
		/// Indicates wether to use a special background color for a row which is selected. 
		/// </summary>
		public bool UseSelectedRowBackgroundColor { get; set; }

		/// <summary>
		/// Indicates wether to use a special background color for a column which is selected. 
		/// </summary>
		public bool UseSelectedColBackgroundColor { get; set; }

		/// <summary>
		/// Indicates wether to use a special background color for the cell when it becomes selected.  
		/// </summary>
		public bool UseSelectedCellBackgroundColor { get; set; }

		/// <summary>
		/// Indicates wether to use a special background color for title rows when they become tracked.  
		/// </summary>
		public bool UseTrackColor { get; set; }

		/// <summary>
		/// Indicates wether to use a special background color for the cell when it is in edit mode. 
		/// </summary>
		public bool UseEditCellBackgroundColor { get; set; }

		/// <summary>
		/// Indicates wether to use a special background color when comparing column layouts. 
		/// </summary>
		public bool UseBkColorForCompare { get; set; }

		/// <summary>
		/// Indicates wether to use bold letters when comparing column layouts.
		/// </summary>
		public bool UseBoldForCompare { get; set; }

		/// <summary>
		/// Indicates wether to use red letters when comparing column layouts.
		/// </summary>
		public bool UseRedForCompare { get; set; }

		/// <summary>
		/// Indicates wether to use italic letters when comparing column layouts.
		/// </summary>
		public bool UseItalicsForCompare { get; set; }

		/// <summary>
		/// Indicates wether to use underlined letters when comparing column layouts.
		/// </summary>
		public bool UseUnderlineForCompare { get; set; }

		/// <summary>
		/// Indicates wether to use a "!" when comparing column layouts.
		/// </summary>
		public bool UseExclamationForCompare { get; set; }

		/// <summary>
		/// Indicates wether to use the colors and apparearance of title rows when a column is selected. 
		/// </summary>
		public bool UseColumnHeaderStyleForRowHeaders { get; set; }

		/// <summary>
		/// Indicates wether to eliminate equal rows when comparing column layout. 
		/// </summary>
		public bool EliminateEqualRowsOnCompare { get; set; }

		/// <summary>
		/// Indicates wether to eliminate equal columns when comparing column layout. 
		/// </summary>
		public bool EliminateEqualColumnsOnCompare { get; set; }

		/// <summary>
		/// Indicates wether to use the color for a grid with the row being dragged
		/// </summary>
		public bool UseDragRowColor { get; set; }

		/// <summary>
		/// Indicates wether to use a special background color for columns that are "special columns". 
		/// </summary>
		public bool HighlightCols { get; set; }

		/// <summary>
		/// Indicates wether to use "Gradient colors". C1FlexGrid property.
		/// </summary>
		public bool UseGradient { get; set; }

		/// <summary>
		/// Indicates the number of columns that become fixed i.e. they are frozen (C1FlexGrid.Cols.Fixed; compare FixedCols).
		/// </summary>
		public int FixedCols { get; set; }

		/// <summary>
		/// Indicates the number of columns that does not get fixed i.e. they are scrollable (C1FlexGrid.Cols.Fixed; compare FixedCols).
		/// </summary>
		public int FrozenCols { get; set; }

		/// <summary>
		/// Indicates the number of rows that become fixed i.e. they are frozen(C1FlexGrid.Rows.Fixed; compare FixedRows).
		/// </summary>
		public int FixedRows { get; set; }

		/// <summary>
		/// Indicates the number of rows that does not get fixed i.e. they are scrollable (C1FlexGrid.Rows.Fixed; compare FixedRows).
		/// </summary>
		public int FrozenRows { get; set; }
        /// <summary>
        /// The constructor leaves this null.
        /// </summary>
        public Font ParentFont { get; set; }

        /// <summary>
        /// These are shared by all grids. Set them before creating an appearance, because each
        /// instance copies them once. Setting them later does not change existing instances. If
        /// never set, they are Color.Empty.
        /// </summary>
        static public Color GridThemeColor { get; set; }
        static public Color GridThemeColorBk { get; set; }
        static public Color GridThemeTrackColor { get; set; }

        /// <summary>
        /// Order matters here. Some defaults are copied from properties assigned earlier in this
        /// constructor, so those sources must be set first.
        /// </summary>
        public UntisGridAppearance()
		{
            BackgroundColor = Color.White;
			TextColor = Color.Black;
			// Alpha 127 of 255 makes this about half transparent. The renderer paints it over the
			// row's base fill, so even/odd shading still shows through.
			SelectedRowBackgroundColor = Color.FromArgb(127, 192, 190, 233);
			// This is a copy, not a link. Changing SelectedRowBackgroundColor later leaves this
			// value unchanged. The same applies to SelectedColBackgroundColor below.
			SelectedRowBackgroundColorNoFocus = SelectedRowBackgroundColor;
			SelectedRowForegroundColor = Color.Black;
			SelectedRowForegroundColorNoFocus = Color.Black;
			SelectedRowBorderColor = Color.Blue;
			// This copies the static value at this moment. Later changes to GridThemeColor do not
			// reach this instance.
			ThemeColor = GridThemeColor;
			ThemeColorForBk = GridThemeColorBk;
			// Also half transparent (alpha 127), so the cell's base colour shows beneath.
			SelectedCellBackgroundColor = Color.FromArgb(127, 255, 213, 141);
			SelectedColBackgroundColor = SelectedRowBackgroundColor;
			TrackColor = GridThemeTrackColor;
			OddLineColor = Color.FromArgb(244, 244, 244);
			EvenLineColor = Color.White;
			EditCellBackgroundColor = Color.White;
			CompareColor1 = Color.White;
			CompareColor2 = Color.White;
			EditWindowBorderColor = Color.Red;
			GridLineColor = Color.FromArgb(111, 172, 255);
			// This must follow the ThemeColor assignment, otherwise it would copy a value that has
			// not been set yet.
			FixedColumnBackgroundColor = ThemeColor;
			UseTextColor = false;
			UseEvenOddColors = true;
			UseFixedColumnBackgroundColor = true;
			UseSelectedRowBackgroundColor = true;
			UseSelectedColBackgroundColor = false;
			UseColumnHeaderStyleForRowHeaders = true;
			UseTrackColor = true;
			UseEditCellBackgroundColor = true;
			HighlightCols = true;
			FixedCols = 0;
			EditWindowBorderWidth = 1;
			FrozenCols = 0;
			FixedRows = 1;
			FrozenRows = 0;
			UseGradient = false;
			UseSelectedCellBackgroundColor = true;
			ParentFont = null;
		}
	}
}
