/*
 * Extends a classic flex grid with plain getters and setters for rows, columns, text, fonts,
 * colours, borders, tooltip and scrolling, most of them reachable through IBaseGrid. Style setters
 * copy the cell's current style into a shared named style whose name is a hash of all relevant
 * properties, so equal combinations reuse one style object. Setting either bar flag switches the
 * grid to owner draw. WndProc hands each message to a DateTimePickerMessageAdapter first, which
 * takes WM_NOTIFY from date-time pickers and makes the "X" custom format field show and edit a
 * month number; base handling runs only when the adapter returns false.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Classic;
using C1.Win.C1SuperTooltip;

namespace Fenmelor.Forms.UntisGrid
{
public class C1FlexGridEx : C1FlexGridClassic, IBaseGrid
{
	/// <summary>
	/// Setting this flag to true switches DrawMode to OwnerDraw, but setting it to false leaves
	/// DrawMode unchanged, so clearing it does not restore default drawing by itself.
	/// </summary>
	private bool m_UseBarsForStacks;
	public bool UseBarsForStacks
	{
		get { return (m_UseBarsForStacks); }
		set 
		{ m_UseBarsForStacks = value;
		  if (m_UseBarsForStacks)
		  {
			this.DrawMode = DrawModeEnum.OwnerDraw;
		  }
		}
	}

	/// <summary>
	/// Shares DrawMode with UseBarsForStacks; turning on either flag selects owner draw.
	/// </summary>
	private bool m_UseBarsForPercentages;
	public bool UseBarsForPercentages
	{
		get { return(m_UseBarsForPercentages); }
		set
		{
			m_UseBarsForPercentages = value;
			if (m_UseBarsForPercentages)
			{
				this.DrawMode = DrawModeEnum.OwnerDraw;
			}
		}
	}


	//Interface:

	private const int NCOLORS = 10;

	//Additional colors for stacked bars
	public Color BarColor {get; set;}

	/// <summary>
	/// Equals NCOLORS, which is also the length of the ColorPalette array built in the constructor.
	/// </summary>
	public int ColorCount
	{
		get { return NCOLORS; }
	}

	/// <summary>
	/// The private setter only stops callers from replacing the array; they can still overwrite its
	/// elements.
	/// </summary>
	public System.Drawing.Color[] ColorPalette {get; private set;}


	//Additionals:

	public RowCollection RowCollection
	{
		// The cast reaches the base grid's Rows collection, because on the classic grid this.Rows
		// is an int row count.
		get { return ((C1FlexGridBase)this).Rows; }
	}

	GridInfo m_GridInfo;
	public GridInfo GridInfo
	{
		get { return m_GridInfo; }
		// Resizes rows and columns first, then copies the type, non-empty caption and format for
		// each column index. ColumnTypes, ColumnTitles and ColumnFormat must each hold at least
		// Cols entries or indexing throws.
		set
		{
			m_GridInfo = value;

			this.Rows = value.Rows;
			this.Cols = value.Cols;

			for (int c = 0; c < this.Cols; c++)
			{
			  ((RowCol)this.ColumnCollection[c]).DataType = value.ColumnTypes[c];
			  if (value.ColumnTitles[c] != null
				  && value.ColumnTitles[c] != "")
			  {
				this.ColumnCollection[c].Caption = value.ColumnTitles[c];
			  }

			  ((RowCol)this.ColumnCollection[c]).Format = value.ColumnFormat[c];
			}
		}
	}


	protected Hashtable CellStylesInternal {get; set;}
	public CellStyle m_StyleSave;
	public Color ColorSave {get; set;}

	//32 bit tootip
	public C1SuperTooltip m_Tooltip;

	/// <summary>
	/// WndProc checks this for null and falls back to plain base handling.
	/// </summary>
	protected DateTimePickerMessageAdapter DtPickerMessageAdapter {get; set;}
	public C1FlexGridEx()
	{

		ColorPalette = new Color[NCOLORS]
		{
		  Color.Green,
		  Color.Orange,
		  Color.Red,
		  Color.MediumTurquoise,
		  Color.RoyalBlue,
		  Color.Chocolate,
		  Color.SeaGreen,
		  Color.DodgerBlue,
		  Color.IndianRed,
		  Color.MediumSeaGreen
		};

		CellStylesInternal = new Hashtable();

		// Balloon tooltip that fades, shows even when the form is inactive and hides after 3000
		// ms.
		m_Tooltip = new C1SuperTooltip();

	  //http://www.componentone.com/SuperProducts/WinForms/DownloadC1Postings/b751acde-52ed-4c16-8cfb-30f7c0e17da0/Default.aspx#faqA1_1
		m_Tooltip.IsBalloon = true;
		m_Tooltip.UseFading = true;
		m_Tooltip.ShowAlways = true;
		m_Tooltip.AutoPopDelay = 3000;
		DtPickerMessageAdapter  = new DateTimePickerMessageAdapter();

		this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
	}

	//Interface
	public int GetRow()
	{
		return (this.Row);
	}

	/// <summary>
	/// Builds delimited text: the visible fixed rows first, then either every non-fixed row (bAll)
	/// or the selection rows r1 to r2. Body rows are not checked for visibility. For three visible
	/// columns holding a, b and c with Trenn '\t', a row becomes "a\tb\tc\n".
	/// </summary>
	public string CreateGridText(char Trenn, bool bAll)
	{
		string sText = "";
		int n = this.Cols;
		bool [] VisCols = new bool[n];

		for (int c = 0; c < n; c++)
			VisCols[c] = ((RowCol)this.ColumnCollection[c]).Visible;


		// Header rows are filtered by row visibility, and cells by the column flags gathered
		// above.
		for (int r = 0; r < this.FixedRows; r++)
		{
		  if (((RowCol)this.RowCollection[r]).Visible)
		  {
			for (int c = 0; c < n; c++)
			{
				if (VisCols[c])
				{
					sText += GetTextMatrix(r, c);
					if (c < n - 1)
						sText += Trenn.ToString();
				}
			}
			sText += "\n";
		  }
		}

		int rFrom = -1;
		int rTo = -1;

		// With bAll and no rows beyond FixedRows, rFrom exceeds rTo and no body rows are written.
		if (bAll)
		{
			rFrom = this.FixedRows;
			rTo = this.Rows - 1;
		}
		else
		{
			rFrom = this.Selection.r1;
			rTo = this.Selection.r2;
		}

		for (int r = rFrom; r <= rTo; r++)
		{
			for (int c = 0; c < n; c++)
			{
				if (VisCols[c])
				{
					sText += GetTextMatrix(r, c);
					if (c < n - 1)
						sText += Trenn.ToString();
				}
			}
			sText += "\n";
		}

		return (sText);
	}
	/// <summary>
	/// Defaults to tab-separated text of all rows.
	/// </summary>
	public string CreateGridText()
	{
		return (CreateGridText('\t', true));
	}

	public string CreateGridText(char Trenn)
	{
		return (CreateGridText(Trenn, true));
	}

	public string GetTextMatrix(int iRow, int iCol)
	{
		return (base.get_TextMatrix(iRow, iCol));
	}

	public void SetTextMatrix(int iRow, int iCol, string str)
	{
		base[iRow,iCol] = str;
	}

	public ColumnCollection GetColumnCollection()
	{
		return (((C1FlexGridBase)this).Cols);
	}

	public RowCollection GetRowCollection()
	{
		return RowCollection;
	}

	public int GetRows()
	{
		return (this.Rows);
	}

	public int GetCol()
	{
		return (this.Col);
	}

	public int GetCols()
	{
		return (this.Cols);
	}

	public int GetColWidth(int iCol)
	{
		return (base.get_ColWidth(iCol));
	}

	public int GetMouseRow()
	{
		return (this.MouseRow);
	}

	public int GetMouseCol()
	{
		return (this.MouseCol);
	}

	public string GetTooltip()
	{
		return m_Tooltip.GetToolTip(this);
	}

	public bool GetCellFontBold(int iRow, int iCol)
	{
		return (this.GetCellRange(iRow, iCol).StyleNew.Font.Bold);
	}

	public Font GetCellFont(int iRow, int iCol)
	{
		return (this.GetCellRange(iRow, iCol).StyleNew.Font);
	}

	/// <summary>
	/// Scrolls so the cursor cell sits near the middle of the view, but only on an axis where it is
	/// outside the visible range. Example: rows 10 to 29 visible and none hidden gives visRows 20
	/// and spRows 10; with Row 50, TopRow becomes Math.Max(FixedRows, 40).
	/// </summary>
	public void MakeCellVisible()
	{
		int row = this.Row;
		int fRow = this.FixedRows;
		int col = this.Col;
		int fCol = this.FixedCols;

		int tRow = this.TopRow;
		int lCol = this.LeftCol;
		// Half the visible column span, used as the left offset when centring a column.
		int spCol = (this.RightCol - this.LeftCol) / 2;
		int rows = this.Rows;

		if (this.TopRow < 0 || this.BottomRow < 0) //Invalid regiom
			return;

		//get visible non hidden rows...
		int visRows = 0;
		// Counts only unhidden rows, and stops at the row count so a BottomRow past the end is not
		// queried.
		for (int r = this.TopRow; r <= this.BottomRow; r++)
		{
			if (r >= rows)
				break;
			if (!this.get_RowHidden(r))
				visRows++;
		}
		int spRows = visRows / 2;


		if (row < this.TopRow || row > this.BottomRow)
			tRow = Math.Max(fRow, row - spRows);

		// A column equal to RightCol also counts as outside the view, so the rightmost, possibly
		// clipped column triggers a scroll too.
		if (col < this.LeftCol || col >= this.RightCol)
			lCol = Math.Max(fCol, col - spCol);

		// Assigns only on change, so a cell that is already visible causes no scrolling.
		if (this.LeftCol != lCol)
			this.LeftCol = lCol;
		if (this.TopRow != tRow)
			this.TopRow = tRow;

	}

	/// <summary>
	/// A bound of -1 stands for the first non-fixed row or column, or the last row or column. The
	/// whole range is cleared in one set_Cell call.
	/// </summary>
	public void RemoveCellPicture(int iRowVon, int iColVon, int iRowBis, int iColBis)
	{
		if (iRowVon == -1)
			iRowVon = this.FixedRows;

		if (iRowBis == -1)
			iRowBis = this.Rows - 1;

		if (iColVon == -1)
			iColVon = this.FixedCols;

		if (iColBis == -1)
			iColBis = this.Cols - 1;

		base.set_Cell(C1.Win.C1FlexGrid.Classic.CellPropertySettings.flexcpPicture,
					  iRowVon, iColVon, iRowBis, iColBis, null);
	}


	/// <summary>
	/// The style name is built from the cell's current back colour plus the added colour. On first
	/// use the style is cloned from the cell style and given ExtendedStyleData with UseGradient.
	/// Each call appends the colour to AdditionalColors of that shared style, which every cell
	/// using the same name sees.
	/// </summary>
	public void AddCellBackgroundColor(int iRow, int iCol, Color color)
	{
		CellRange cell = this.GetCellRange(iRow, iCol);
		CellStyle askstyle = cell.StyleNew;

		string sname = String.Concat("Bk_",askstyle.BackColor.ToString(),
								 "_", color.ToString());
		CellStyle style = this.Styles[sname];

		if (style == null)
			style = this.Styles.Add(sname, askstyle);

		ExtendedStyleData exdata = null;
		if (style.UserData == null)
		{
			exdata = new ExtendedStyleData();
			exdata.UseGradient = true;
			style.UserData = exdata;
		}
		else
		{
			exdata = style.UserData as ExtendedStyleData;
		}

		exdata.AdditionalColors.Add(color);
		cell.Style = style;
	}

	/// <summary>
	/// Returns White for an out-of-range cell or when there is no display style.
	/// </summary>
	public Color GetCellBackgroundColor(int iRow, int iCol)
	{
		if (!this.IsValidRowCol(iRow, iCol))
		{
			return (Color.White);
		}

		CellRange cell = this.GetCellRange(iRow, iCol);
		if (cell.StyleDisplay == null)
		{
			return (Color.White);
		}
		return (cell.StyleDisplay.BackColor);
	}

	/// <summary>
	/// Returns White for an out-of-range cell but Black when the display style is null.
	/// </summary>
	public Color GetCellForegroundColor(int iRow, int iCol)
	{
		if (!this.IsValidRowCol(iRow, iCol))
		{
			return (Color.White);
		}

		CellRange cell = this.GetCellRange(iRow, iCol);
		if (cell.StyleDisplay == null)
		{
			return (Color.Black);
		}
		return (cell.StyleDisplay.ForeColor);
	}

	/// <summary>
	/// Edits the StyleNew style in place with a new Font, rather than going through a GetStyleName
	/// lookup like the setters below.
	/// </summary>
	public void SetCellFontSize (int iRow, int iCol, int FontSize)
	{
		if (!this.IsValidRowCol(iRow, iCol))
			return;

		CellRange cell = this.GetCellRange(iRow, iCol);
		CellStyle style = cell.StyleNew;
		Font font = new Font(style.Font.Name, FontSize, style.Font.Style);
		style.Font = font;
	}

	public void SetCellFontName (int iRow, int iCol, string FontName)
	{
		if (!this.IsValidRowCol(iRow, iCol))
			return;

		CellRange cell = this.GetCellRange(iRow, iCol);
		CellStyle style = cell.StyleNew;
		Font font = new Font(FontName, style.Font.Size, style.Font.Style);
		style.Font = font;
	}

	/// <summary>
	/// Combines the flags into one FontStyle; bold plus underline gives Bold | Underline. It then
	/// looks up or creates the named style for the cell's properties with this font style.
	/// </summary>
	public void SetCellFontStyle (int iRow, int iCol, bool bBold, bool bItalic, bool bUnderline, bool bStrikeout)
	{
		if (!this.IsValidRowCol(iRow, iCol))
			return;

		CellRange cell = this.GetCellRange(iRow, iCol);
		CellStyle cellstyle = cell.StyleNew;

		FontStyle style = FontStyle.Regular;
		if (bBold == true)
			style |= FontStyle.Bold;
		if (bItalic == true)
			style |= FontStyle.Italic;
		if (bUnderline == true)
			style |= FontStyle.Underline;
		if (bStrikeout == true)
			style |= FontStyle.Strikeout;

		// Font name and size are joined with "|" into the single FontName argument of
		// GetStyleName.
		string sname = this.GetStyleName(cellstyle.BackColor, cellstyle.ForeColor, cellstyle.Border.Direction, 
									cellstyle.Border.Width, cellstyle.Border.Color, cellstyle.Font.Name + "|" + cellstyle.Font.Size, cellstyle.TextAlign,  
									cellstyle.ImageAlign, cellstyle.Display, style);
		CellStyle newstyle = this.Styles[sname];

		// The font is set only when the named style is first created; later cells with the same
		// key reuse it as stored.
		if (newstyle == null)
		{
			newstyle = this.Styles.Add(sname, cellstyle);
			Font font = new Font(cellstyle.Font, style);
			newstyle.Font = font;
		}

		cell.Style = newstyle;
	}

	//set new values on the cell
	public void SetCellBorder (int iRow, int iCol, int Width, Color color)
	{
		if (!this.IsValidRowCol(iRow, iCol))
			return;

		CellRange cell = this.GetCellRange(iRow, iCol);
		CellStyle cellstyle = cell.StyleNew;

		string sname = this.GetStyleName(cellstyle.BackColor, cellstyle.ForeColor, C1.Win.C1FlexGrid.BorderDirEnum.Both, 
			Width, color, cellstyle.Font.Name + "|" + cellstyle.Font.Size, cellstyle.TextAlign, cellstyle.ImageAlign, 
			cellstyle.Display, cellstyle.Font.Style);

		CellStyle newstyle = this.Styles[sname];;
		if (newstyle == null)
		{
			newstyle = this.Styles.Add(sname, cellstyle);
			newstyle.Border.Width = Width;
			newstyle.Border.Color = color;
			newstyle.Border.Direction = C1.Win.C1FlexGrid.BorderDirEnum.Both;
		}

		cell.Style = newstyle;
	}

	/// <summary>
	/// Bounds are inclusive, and cells outside the grid are skipped without error.
	/// </summary>
	public void SetCellRangeBorder (int iRow1, int iCol1, int iRowN, int iColN, int Width, Color color, C1.Win.C1FlexGrid.BorderDirEnum Direction)
	{
	  // Only one cell at a time because there might be multi cell spans:
		for (int r = iRow1; r <= iRowN; r++)
		{
			for (int c = iCol1; c <= iColN; c++)
			{
				if (this.IsValidRowCol(r, c))
				{
					CellRange cell = this.GetCellRange(r, c);
					CellStyle cellstyle = cell.StyleNew;

					string sname = this.GetStyleName(cellstyle.BackColor, cellstyle.ForeColor, Direction, 
										Width, color, cellstyle.Font.Name + "|" + cellstyle.Font.Size, cellstyle.TextAlign,  
						cellstyle.ImageAlign, cellstyle.Display, cellstyle.Font.Style);

					CellStyle newstyle = this.Styles[sname];
					if (newstyle == null)
					{
						newstyle = this.Styles.Add(sname, cellstyle);
						newstyle.Border.Width = Width;
						newstyle.Border.Color = color;
						newstyle.Border.Direction = Direction;

					}

					cell.Style = newstyle;
				}
			}
		}
	}

	/// <summary>
	/// Keeps each cell's italic, underline and strikeout, so only the bold flag changes.
	/// </summary>
	public void SetCellRangeFontBold (int iRow1, int iCol1, int iRowN, int iColN, bool bBold)
	{
		for (int r = iRow1; r <= iRowN; r++)
		{
			for (int c = iCol1; c <= iColN; c++)
			{
				if (this.IsValidRowCol(r, c))
				{
					Font cf = this.GetCellFont(r,c);
					bool italic = cf.Italic;
					bool underl = cf.Underline;
					bool strike = cf.Strikeout;
					this.SetCellFontStyle(r, c, bBold, italic, underl, strike);

				}
			}
		}
	}

	/// <summary>
	/// Returns early when the colour already matches. Otherwise the new named style is derived from
	/// the cell style with the new back colour.
	/// </summary>
	public void SetCellBackgroundColor (int iRow, int iCol, Color BkColor)
	{
		if (!this.IsValidRowCol(iRow, iCol))
			return;

		CellRange cell = this.GetCellRange(iRow, iCol);
		CellStyle cellstyle = cell.StyleNew;

		if (cellstyle.BackColor == BkColor)
			return;

		string sname = this.GetStyleName(BkColor, cellstyle.ForeColor, cellstyle.Border.Direction, cellstyle.Border.Width, 
						cellstyle.Border.Color, cellstyle.Font.Name + "|" + cellstyle.Font.Size, cellstyle.TextAlign,  cellstyle.ImageAlign, 
						cellstyle.Display, cellstyle.Font.Style);
		CellStyle newstyle = this.Styles.Add(sname, cellstyle);

		newstyle.BackColor = BkColor;
		// Clears UserData so gradient data attached by AddCellBackgroundColor is not carried into
		// the plain-colour style.
		newstyle.UserData = null;
		cell.Style = newstyle;
	}

	/// <summary>
	/// Follows the same pattern as SetCellBackgroundColor, with the alignment as the changed key.
	/// </summary>
	public void SetCellAlignment (int iRow, int iCol, C1.Win.C1FlexGrid.TextAlignEnum textAlign)
	{
		if (!this.IsValidRowCol(iRow, iCol))
			return;

		CellRange cell = this.GetCellRange(iRow, iCol);
		CellStyle cellstyle = cell.StyleNew;

		if (cellstyle.TextAlign == textAlign)
			return;

		string sname = this.GetStyleName(cellstyle.BackColor, cellstyle.ForeColor, cellstyle.Border.Direction, cellstyle.Border.Width,
										cellstyle.Border.Color, cellstyle.Font.Name + "|" + cellstyle.Font.Size, textAlign,  cellstyle.ImageAlign, cellstyle.Display,
										cellstyle.Font.Style);
		CellStyle newstyle = this.Styles.Add(sname, cellstyle);
		newstyle.TextAlign = textAlign;
		newstyle.UserData = null;
		cell.Style = newstyle;
	}

	//another way to get new style in flex-grid
	public string GetStyleName (Color BackColor, Color ForeColor, C1.Win.C1FlexGrid.BorderDirEnum BorderDir, 
								int BorderWidth, Color BorderColor, 
							   string FontName, C1.Win.C1FlexGrid.TextAlignEnum TextAlign, 
							   C1.Win.C1FlexGrid.ImageAlignEnum ImageAlign, 
							   C1.Win.C1FlexGrid.DisplayEnum Display, FontStyle fontstyle)
	{
		// The name combines the property hash codes in a fixed order, so the same set of properties
		// always maps to the same style name and reuses the stored style. Because the order matters,
		// swapping values between fields, such as back and fore colour, gives a different name.
		int iHash = BackColor.GetHashCode();
		// unchecked lets the multiply-and-add wrap on overflow instead of throwing in a checked
		// build context. The resulting name is the decimal text of the int and can be negative.
		iHash = unchecked(iHash * 31 + ForeColor.GetHashCode());
		iHash = unchecked(iHash * 31 + BorderDir.GetHashCode());
		iHash = unchecked(iHash * 31 + BorderWidth.GetHashCode());
		iHash = unchecked(iHash * 31 + BorderColor.GetHashCode());
		iHash = unchecked(iHash * 31 + FontName.GetHashCode());
		iHash = unchecked(iHash * 31 + TextAlign.GetHashCode());
		iHash = unchecked(iHash * 31 + ImageAlign.GetHashCode());
		iHash = unchecked(iHash * 31 + Display.GetHashCode());
		iHash = unchecked(iHash * 31 + fontstyle.GetHashCode());

		return (iHash.ToString());
	}

	/// <summary>
	/// Unlike the back colour setter, this keeps the copied style's UserData.
	/// </summary>
	public void SetCellForegroundColor (int iRow, int iCol, Color FgColor)
	{
		if (!this.IsValidRowCol(iRow, iCol))
			return;

		CellRange cell = this.GetCellRange(iRow, iCol);
		CellStyle cellstyle = cell.StyleNew;

		if (cellstyle.ForeColor == FgColor)
			return;

		string sname = this.GetStyleName(cellstyle.BackColor, FgColor, cellstyle.Border.Direction, cellstyle.Border.Width, 
										cellstyle.Border.Color, cellstyle.Font.Name + "|" + cellstyle.Font.Size, cellstyle.TextAlign, cellstyle.ImageAlign, 
										cellstyle.Display, cellstyle.Font.Style);
		CellStyle newstyle = this.Styles.Add(sname, cellstyle);
		newstyle.ForeColor = FgColor;
		cell.Style = newstyle;
	}

	/// <summary>
	/// Loops over inclusive bounds; invalid cells are skipped here and checked again in
	/// SetCellBackgroundColor.
	/// </summary>
	public void SetCellRangeBackgroundColor (int iRow1, int iCol1, int iRowN, int iColN, Color BkColor)
	{
		for (int r = iRow1; r <= iRowN; r++)
		{
			for (int c = iCol1; c <= iColN; c++)
			{
				if (this.IsValidRowCol(r, c))
				{
					this.SetCellBackgroundColor(r, c, BkColor);
				}
			}
		}
	}

	public void SetCellRangeForegroundColor (int iRow1, int iCol1, int iRowN, int iColN, Color FgColor)
	{
		for (int r = iRow1; r <= iRowN; r++)
		{
			for (int c = iCol1; c <= iColN; c++)
			{
				if (this.IsValidRowCol(r, c))
				{
					this.SetCellForegroundColor(r, c, FgColor);
				}
			}
		}
	}

	/// <summary>
	/// Only the upper bound is compared against Cols before assigning.
	/// </summary>
	public void SetCol(int iCol)
	{
		if (iCol < this.Cols)
			this.Col = iCol;

	}

	public void SetCols(int nCol)
	{
		this.Cols = nCol;
	}

	/// <summary>
	/// Allows row and column resizing, keyboard editing, no whole-grid selection by header click,
	/// and repeating fills.
	/// </summary>
	public void SetDefault()
	{
		this.AllowUserResizing = AllowUserResizeSettings.flexResizeBoth;
		this.Editable = EditableSettings.flexEDKbd;
		this.AllowBigSelection = false;
		this.FillStyle = FillStyleSettings.flexFillRepeat;

	}

	public void SetRow(int iRow)
	{
		if (iRow < this.Rows)
		 this.Row = iRow;
	}

	public void SetRows(int nRow)
	{
		this.Rows = nRow;
	}

	/// <summary>
	/// An empty string deactivates the tooltip; the text is stored on the control in both cases.
	/// </summary>
	public void SetTooltip(string sText)
	{
		if (sText == string.Empty)
		{
			m_Tooltip.Active = false;
		}
		else
		{
		  m_Tooltip.Active = true;
		}

		m_Tooltip.SetToolTip(this, sText);
	}

	public void StartEditing(int Row, int Col, Point ptMouse)
	{
		((C1FlexGridBase)this).StartEditing(Row, Col, ptMouse, true);
	}

	/// <summary>
	/// Fixed rows and columns count as valid, since the range starts at 0.
	/// </summary>
	public bool IsValidRowCol(int iRow, int iCol)
	{
		return (IsValidRow(iRow) && IsValidCol(iCol));
	}

	public bool IsValidRow(int iRow)
	{
		return (iRow >= 0 && iRow < this.Rows);
	}

	public bool IsValidCol(int iCol)
	{
		return (iCol >= 0 && iCol < this.Cols);
	}

	/// <summary>
	/// When the adapter returns true the message counts as handled and the base grid never sees it.
	/// </summary>
	protected override void WndProc(ref Message m)
	{
		if (DtPickerMessageAdapter == null)
		{
			base.WndProc(ref m);
			return;
		}

		if (DtPickerMessageAdapter.OnNotifyMessage(ref m))
			return;
		base.WndProc(ref m);
	}
}


/// <summary>
/// Handles WM_NOTIFY sent by date-time pickers so that the "X" callback field in a custom format
/// shows and accepts a month number.
/// </summary>
public class DateTimePickerMessageAdapter
{
	public const int WM_NOTIFY = 0x004E; // 78

	public const int NM_FIRST = 0x00000000; // 0
	/// <summary>
	/// Notification codes are negative offsets from DTN_FIRST. Because NMHDR.code is read as int,
	/// they compare directly with these signed constants.
	/// </summary>
	public const int DTN_FIRST = NM_FIRST - 740;
	public const int DTN_FIRST2 = DTN_FIRST - 13;
	public const int DTN_FORMATQUERY = DTN_FIRST - 2;
	public const int DTN_FORMAT = DTN_FIRST - 3;
	public const int DTN_KEYDOWN = DTN_FIRST - 4;
	public const int DTN_DROPDOWN = DTN_FIRST2 - 1;

	public const int NM_KILLFOCUS = NM_FIRST - 8;


	/// <summary>
	/// Called with map type 2, which translates a virtual key into its unshifted character, or 0
	/// when there is none.
	/// </summary>
	[DllImport("user32.dll")]
	private static extern int MapVirtualKey(uint uCode, uint uMapType);


	public DateTimePickerMessageAdapter()
	{

	}

	/// <summary>
	/// Reads the NMHDR header from LParam and dispatches on its code. Any other message, or any
	/// other code, returns false so base handling continues.
	/// </summary>
	public bool OnNotifyMessage(ref Message m)
	{
		int notification_code = m.Msg;

		if (notification_code == WM_NOTIFY)
		{
		  //Recieved a notify message from a controll so lets get info from message

			NMHDR notify = (NMHDR)Marshal.PtrToStructure(m.LParam, typeof(NMHDR));

			if (notify.code == DTN_FORMATQUERY)
			{
				return (OnFormatQueryDateTimepicker(ref m, notify));
			}
			else if (notify.code == DTN_FORMAT)
			{
				return (OnFormatDateTimepicker(ref m, notify));
			}
			else if (notify.code == DTN_KEYDOWN)
			{
				return (OnKeyDownDateTimepicker(ref m, notify));
			}
			else if (notify.code == NM_KILLFOCUS)	// force redraw
			{
				return (OnKillFocusDateTimepicker(ref m, notify));
			}
		}
		return (false);
	}

	/// <summary>
	/// Answers every DTN_FORMAT with the month number as text; wMonth 3 yields "3". The text goes
	/// to a newly allocated unmanaged string whose pointer is stored in pszDisplay.
	/// </summary>
	protected bool OnFormatDateTimepicker(ref Message m, NMHDR notify)
	{
		NMDATETIMEFORMAT nmdatetimeformat = (NMDATETIMEFORMAT)Marshal.PtrToStructure(m.LParam, typeof(NMDATETIMEFORMAT));
		nmdatetimeformat.szDisplay = nmdatetimeformat.st.wMonth.ToString();

		nmdatetimeformat.pszDisplay = Marshal.StringToHGlobalAuto(nmdatetimeformat.szDisplay);	// KB109586
		nmdatetimeformat.szDisplay = "";	//just so we don't get double copies...we hope... :)

		// Writes the modified structure back so the control reads pszDisplay.
		Marshal.StructureToPtr(nmdatetimeformat, m.LParam, false);
		m.Result = new IntPtr(0);
		return (true);
	}

	/// <summary>
	/// Only the "X" field is sized, as the measured width and height of "XX" in the parent
	/// control's font, truncated to int. Any other format field returns false for default handling.
	/// </summary>
	protected bool OnFormatQueryDateTimepicker(ref Message m, NMHDR notify)
	{
		NMDATETIMEFORMATQUERY nmdatetimeformatquery = (NMDATETIMEFORMATQUERY)Marshal.PtrToStructure(m.LParam, typeof(NMDATETIMEFORMATQUERY));
		if (Marshal.PtrToStringAuto(nmdatetimeformatquery.pszFormat) == "X")
		{
		  //Got a format query for X (sc: Day Number) so lets replace it with an
		  //appropriate size for Month Number

		  //Get a handle to our datetimepicker based on the message
			Control c = Control.FromHandle(notify.hwndFrom).Parent;

			if (c == null)
				return (false);

			Font font = c.Font;

		  //Determine a size for our X (sc: Day Number) replacement (sc:	 Month Number)
			SizeF size = c.CreateGraphics().MeasureString("XX", font);

		  //Send it back to the message sent to our datetimepicker
			nmdatetimeformatquery.szMax.cx = (int)size.Width;
			nmdatetimeformatquery.szMax.cy = (int)size.Height;

			Marshal.StructureToPtr(nmdatetimeformatquery, m.LParam, false);
			m.Result = new IntPtr(0);
			return (true);
		}
		return (false);

	}

	/// <summary>
	/// Turns a digit key into a new month. With month 1, typing 0 or 2 gives 10 or 12. With another
	/// month, typing 0 is swallowed by returning true, and 1 or 2 sets that month. 3 to 9 set the
	/// month directly, and any other key leaves it unchanged.
	/// </summary>
	protected bool OnKeyDownDateTimepicker(ref Message m, NMHDR notify)
	{
		NMDATETIMEWMKEYDOWN KeyDown = (NMDATETIMEWMKEYDOWN)Marshal.PtrToStructure(m.LParam, typeof(NMDATETIMEWMKEYDOWN));
		// A key with no character mapping becomes '\0' and matches none of the branches below.
		char pressedChar = Convert.ToChar(MapVirtualKey((uint)KeyDown.nVirtKey, 2));

		if (pressedChar == '0')
		{
			if ((int)KeyDown.st.wMonth == 1)
			{
				KeyDown.st.wMonth = 10;
			}
			else
			{
				m.Result = new IntPtr(0);
				return (true);
			}
		}
		else if (pressedChar == '1' || pressedChar == '2')
		{
			ushort PressedWord = (ushort)int.Parse(pressedChar.ToString());
			if ((int)KeyDown.st.wMonth == 1)
			{
				KeyDown.st.wMonth = (ushort)(10 + PressedWord);
			}
			else
			{
				KeyDown.st.wMonth = PressedWord;
			}
		}
		else if (pressedChar >= '0' && pressedChar <= '9')
		{
			KeyDown.st.wMonth = (ushort)int.Parse(pressedChar.ToString());
		}

		// The range check needs the managed DateTimePicker; without it the key is left to default
		// handling.
		DateTimePicker thisDTP = Control.FromHandle(notify.hwndFrom) as DateTimePicker;
		if (thisDTP == null)
			return (false);

		DateTime minDate = thisDTP.MinDate;
		DateTime maxDate = thisDTP.MaxDate;

		try
		{	//cause nu day 31 in Feb
			var dt = new DateTime((int)KeyDown.st.wYear, (int)KeyDown.st.wMonth, (int)KeyDown.st.wDay);

			// Moves the year by one to get back into range. With MinDate 2024-03-01 and a typed
			// 2024-01-15, the year becomes 2025 and 2025-01-15 is kept if MaxDate allows it.
			if (dt < minDate)
			{
				KeyDown.st.wYear += 1;
			}
			else if (dt > maxDate)
			{
				KeyDown.st.wYear -= 1;
			}

			dt = new DateTime((int)KeyDown.st.wYear, (int)KeyDown.st.wMonth, (int)KeyDown.st.wDay);

			// Still outside the range after the shift, so returning false leaves the key to the
			// control's own handling.
			if (dt < minDate || dt > maxDate)
			{
				m.Result = new IntPtr(0);
				return (false);
			}
		}
		catch (ArgumentOutOfRangeException)
		{
			m.Result = new IntPtr(0);
			return (false);
		}

		// Copies the changed SYSTEMTIME back so the picker takes over the new month and year.
		Marshal.StructureToPtr(KeyDown, m.LParam, false);
		m.Result = new IntPtr(0);
		return (true);
	}

	/// <summary>
	/// Setting CustomFormat to a temporary value and back makes the picker rebuild its text through
	/// the format callbacks. Returning false lets default kill-focus processing still run.
	/// </summary>
	protected bool OnKillFocusDateTimepicker(ref Message m, NMHDR notify)
	{
		DateTimePicker thisDTP = Control.FromHandle(notify.hwndFrom) as DateTimePicker;
		if (thisDTP == null)
			return (false);

		string thisCF = thisDTP.CustomFormat;
		thisDTP.CustomFormat = "dd"; // or other arbitrary string
		thisDTP.CustomFormat = thisCF;
		return (false);
	}

	/// <summary>
	/// Eight 16-bit fields in the order of the Win32 SYSTEMTIME.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public class SYSTEMTIME
	{
		public ushort wYear;
		public ushort wMonth;
		public ushort wDayOfWeek;
		public ushort wDay;
		public ushort wHour;
		public ushort wMinute;
		public ushort wSecond;
		public ushort wMilliseconds;

	}

	/// <summary>
	/// Field order must match the native notification layout, because PtrToStructure and
	/// StructureToPtr map it field by field; szDisplay is an inline 64-character buffer.
	/// </summary>
	public struct NMDATETIMEFORMAT
	{
		public NMHDR nmhdr;
		public IntPtr pszFormat;
		public DateTimePickerMessageAdapter.SYSTEMTIME st;
		public IntPtr pszDisplay;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string szDisplay;
	} // NMDATETIMEFORMAT;

	public struct NMDATETIMEFORMATQUERY
	{
		public NMHDR nmhdr;
		public IntPtr pszFormat;
		public DateTimePickerMessageAdapter.SIZE szMax;
	} // NMDATETIMEFORMATQUERY;

	/// <summary>
	/// The virtual key sits between the header and the format pointer, matching the key-down
	/// notification layout.
	/// </summary>
	public struct NMDATETIMEWMKEYDOWN
	{
		public NMHDR nmhdr;
		public int nVirtKey;
		public IntPtr pszFormat;
		public DateTimePickerMessageAdapter.SYSTEMTIME st;
	} //  NMDATETIMEWMKEYDOWN

	/// <summary>
	/// code is declared int so the negative DTN and NM constants compare without casts.
	/// </summary>
	public struct NMHDR
	{
		public IntPtr hwndFrom;		 // HWND
		public IntPtr idFrom;		 // UINT_PTR
		public int code;		 // UINT
	} // NMHDR;

	public struct SIZE
	{
		public int cx;
		public int cy;

	} // SIZE;
}

	/// <summary>
	/// A plain list of Color values; the constructor adds nothing beyond the base list.
	/// </summary>
	public class ColorCollection : System.Collections.Generic.List<System.Drawing.Color>
	{
		public ColorCollection()
		{
			return;
		}
	}
}
