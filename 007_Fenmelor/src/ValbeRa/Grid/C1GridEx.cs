/*
 * Extends the classic C1 FlexGrid with plain getter and setter wrappers, tab- or
 * separator-delimited text export, and per-cell formatting for the IBaseGrid interface.
 * Background, foreground, strikeout and border setters build a style name from the cell's current
 * style with GetStyleName plus font size and style. They register a copy of the cell style under
 * that name with the one property changed, then assign it to the cell; the strikeout and border
 * setters reuse a style already stored under that name. Font size, name and bold setters instead
 * replace the font on the cell's own style. Most cell methods check coordinates with IsValidRowCol
 * first and return early or return a default color on bad ones.
 */
using System;
using System.Text;
using System.Drawing;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Classic;
using C1.Win.C1SuperTooltip;
using System.Collections;
using System.Windows.Forms;

namespace ValbeRa.Grid
{
  public class C1GridEx : C1FlexGridClassic, Fenmelor.Base.IBaseGrid
  {
    private bool m_UseBarsForStacks = false;
    private bool m_UseBarsForPercentages = false;
    private Fenmelor.Grid.GridInfo m_GridInfo = null;

    /// <summary>
    /// Setting true switches the grid to owner drawing; setting false leaves DrawMode as it is.
    /// </summary>
    public bool UseBarsForStacks
    {
      get { return m_UseBarsForStacks; }
      set
      {
        m_UseBarsForStacks = value;
        if (m_UseBarsForStacks == true)
          DrawMode = DrawModeEnum.OwnerDraw;
      }
    }

    /// <summary>
    /// Same as UseBarsForStacks: only a true value changes DrawMode.
    /// </summary>
    public bool UseBarsForPercentages
    {
      get { return m_UseBarsForPercentages; }
      set
      {
        m_UseBarsForPercentages = value;
        if (m_UseBarsForPercentages == true)
          DrawMode = DrawModeEnum.OwnerDraw;
      }
    }

    public System.Drawing.Color BarColor { get; set; }

    private const int NCOLORS = 10;

    /// <summary>
    /// Always 10, the number of entries the constructor writes into ColorPalette.
    /// </summary>
    public int ColorCount { get { return NCOLORS; } }

    public Color[] ColorPalette {get ; private set ;}

    /// <summary>
    /// The cast reaches the base grid's Rows collection, because in this classic grid Rows is an
    /// integer row count (see GetRows and the Rows - 1 bounds below).
    /// </summary>
    public C1.Win.C1FlexGrid.RowCollection RowCollection { get { return ((C1.Win.C1FlexGrid.C1FlexGridBase)this).Rows; } }

    /// <summary>
    /// Assigning resizes the grid to value.Rows by value.Cols and then configures each column, so
    /// ColumnTypes, ColumnTitles and ColumnFormat must each hold at least Cols entries.
    /// </summary>
    public Fenmelor.Grid.GridInfo GridInfo
    {
      get
      {
        return m_GridInfo;
      }

      set
      {
        m_GridInfo = value;

        this.Rows = value.Rows;
        this.Cols = value.Cols;

        for (int c = 0; c < this.Cols; c++)
        {
          this.ColumnCollection[c].DataType = value.ColumnTypes[c];
          // A null or empty title keeps the column's existing caption, while type and format are
          // always overwritten.
          if (value.ColumnTitles[c] != null && value.ColumnTitles[c] != "")
          {
            this.ColumnCollection[c].Caption = value.ColumnTitles[c];
          }
          this.ColumnCollection[c].Format = value.ColumnFormat[c];
        }
      }
    }



    protected System.Collections.Hashtable CellStylesInternal { get; set; }
    public System.Drawing.Color ColorSave { get; set; }

    public C1.Win.C1FlexGrid.CellStyle m_StyleSave = null;

    public C1SuperTooltip m_Tooltip;

    public C1GridEx()
      : base()
    {
      // Palette order is fixed by index 0 to 9, so callers indexing by position get the same color
      // each time.
      ColorPalette = new System.Drawing.Color[NCOLORS];
      ColorPalette[0] = Color.Green;
      ColorPalette[1] = Color.Orange;
      ColorPalette[2] = Color.Red;
      ColorPalette[3] = Color.MediumTurquoise;
      ColorPalette[4] = Color.RoyalBlue;
      ColorPalette[5] = Color.Chocolate;
      ColorPalette[6] = Color.SeaGreen;
      ColorPalette[7] = Color.DodgerBlue;
      ColorPalette[8] = Color.IndianRed;
      ColorPalette[9] = Color.MediumSeaGreen;

      CellStylesInternal = new Hashtable();
    }
    public int GetRow()
    {
      return Row;
    }

    /// <summary>
    /// Writes visible fixed rows as header lines, then either all scrollable rows (bAll) or the
    /// selected row range, each row ending in a newline. Hidden columns are left out everywhere,
    /// but row visibility is checked only for the fixed rows. Example with three visible columns
    /// and Trenn tab: "a\tb\tc\n" per row.
    /// </summary>
    public string CreateGridText(char Trenn, bool bAll)
    {
      string str = "";


      int Cols = this.Cols;
      // Column visibility is read once and reused for the header and data passes.
      bool[] isColVisible = new bool[Cols];
      for (int iCol = 0; iCol < Cols; iCol++)
        isColVisible[iCol] = ColumnCollection[iCol].Visible;

      // Spaltenueberschrift lesen
      int iRowFirst;
      int iColFirst;
      for (iRowFirst = 0; iRowFirst < this.FixedRows; iRowFirst++)
      {
        bool isRowVisible1 = RowCollection[iRowFirst].Visible;
        if (!isRowVisible1) continue;
        for (iColFirst = 0; iColFirst < Cols; iColFirst++)
        {
          if (isColVisible[iColFirst])
          {
            str = str + GetTextMatrix(iRowFirst, iColFirst);
            // A separator follows each written column whose index is below Cols - 1, so the last
            // column index gets none.
            if (iColFirst < Cols - 1)
              str = str + Trenn;
          }
        }
        str = str + "\n";

      }



      // Zeilenbereich
      int FirstRow = -1;
      int LastRow = -1;
      if (bAll)
      {
        // mit der Titelzeile wird nicht gearbeitet
        FirstRow = this.FixedRows;
        LastRow = this.Rows - 1;
      }
      else
      {

        // Only the selection's row span is used; r1 and r2 are taken as given, and all visible
        // columns are written, not just the selected ones.
        FirstRow = Selection.r1;
        LastRow = Selection.r2;

      }


      for (iRowFirst = FirstRow; iRowFirst <= LastRow; iRowFirst++)
      {
        for (iColFirst = 0; iColFirst < Cols; iColFirst++)
        {
          if (isColVisible[iColFirst])
          {
            str = str + GetTextMatrix(iRowFirst, iColFirst);
            if (iColFirst < Cols - 1)
              str = str + Trenn;
          }
        }
        str = str + "\n";
      }
      return str;
    }

    /// <summary>
    /// Defaults to tab separators and all scrollable rows.
    /// </summary>
    public string CreateGridText()
    {
      return CreateGridText('\t', true);
    }

    public string CreateGridText(char Trenn)
    {
      return CreateGridText(Trenn, true);
    }

    public string GetTextMatrix(int iRow, int iCol)
    {
      return base.get_TextMatrix(iRow, iCol);
    }

    public void SetTextMatrix(int iRow, int iCol, string str)
    {
      base.set_TextMatrix(iRow, iCol, str);
    }

    public C1.Win.C1FlexGrid.ColumnCollection GetColumnCollection()
    {
      return this.ColumnCollection;
    }

    public C1.Win.C1FlexGrid.RowCollection GetRowCollection()
    {
      return this.RowCollection;
    }

    public int GetRows()
    {
      return Rows;
    }

    public int GetCol()
    {
      return Col;
    }

    public int GetCols()
    {
      return Cols;
    }

    public int GetColWidth(int iCol)
    {
      return get_ColWidth(iCol);
    }

    public int GetMouseRow()
    {
      return MouseRow;
    }

    public int GetMouseCol()
    {
      return MouseCol;
    }

    public string GetTooltip()
    {
      return m_Tooltip.GetToolTip(this);
    }

    public bool GetCellFontBold(int iRow, int iCol)
    {
      // Reads the bold flag from the cell's StyleNew font.
      C1.Win.C1FlexGrid.CellRange range = base.GetCellRange(iRow, iCol);
      CellStyle styleNew = range.StyleNew;
      return (styleNew.Font.Bold);
    }



    /// <summary>
    /// Scrolls so the current cell is roughly centered when it lies outside the displayed area.
    /// Rows: with Row 100, ten non-hidden rows displayed and FixedRows 1, TopRow becomes max(1, 100
    /// - 5) = 95. Columns: with LeftCol 2 and RightCol 8 the half-width is 3, so Col 15 gives
    /// LeftCol 12.
    /// </summary>
    public void MakeCellVisible()
    {
      int nRowSB = Row;
      int nFRowSB = FixedRows;
      int nColSB = Col;
      int nFColSB = FixedCols;
      int nTopRow = TopRow;
      int nLeftCol = LeftCol;
      int nColDistSB = (RightCol - LeftCol) / 2;
      int nTotalRows = Rows;
      // Negative TopRow or BottomRow means no displayed row range to work with, so nothing is
      // changed.
      if ((TopRow < 0) || (BottomRow < 0))
        return;
      int VisibleRows = 0;

      // Counts only non-hidden rows in the displayed range, stopping at the last row of the grid.
      for (int row = TopRow; row <= BottomRow; row++)
      {
        if (row >= nTotalRows)
          break;
        if (!get_RowHidden(row))
          VisibleRows++;
      }

      int nVisRowsDist2 = VisibleRows / 2;
      // The new top row is never placed above the first scrollable row.
      if ((nRowSB < TopRow) || (nRowSB > BottomRow))
        nTopRow = Math.Max(nFRowSB, nRowSB - nVisRowsDist2);

      // Uses >= RightCol, so a cell in the rightmost displayed column also causes a horizontal
      // scroll.
      if ((nColSB < LeftCol) || (nColSB >= RightCol))
        nLeftCol = Math.Max(nFColSB, nColSB - nColDistSB);

      // Scroll positions are assigned only when they differ from the current ones.
      if (LeftCol != nLeftCol)
        LeftCol = nLeftCol;

      if (TopRow != nTopRow)
        TopRow = nTopRow;

    }


    /// <summary>
    /// A bound of -1 stands for the scrollable edge: with 10 rows, 5 columns and one fixed row and
    /// column, (-1, -1, -1, -1) clears pictures in rows 1 to 9, columns 1 to 4.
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
      this.set_Cell(C1.Win.C1FlexGrid.Classic.CellPropertySettings.flexcpPicture, iRowVon, iColVon, iRowBis, iColBis, null);

    }

    /// <summary>
    /// Adds a color to a gradient list held in the style's ExtendedStyleData. The style name comes
    /// from the cell's current back color and the added color, e.g. "Bk_Color [White]_Color [Red]".
    /// Every call mapping to that name appends to the same shared list, including repeat calls for
    /// the same cell.
    /// </summary>
    public void AddCellBackgroundColor(int iRow, int iCol, System.Drawing.Color color)
    {
      C1.Win.C1FlexGrid.CellRange range = this.GetCellRange(iRow, iCol);
      C1.Win.C1FlexGrid.CellStyle styleNew = range.StyleNew;

      string styleName = "Bk_" + styleNew.BackColor + "_" + color;
      C1.Win.C1FlexGrid.CellStyle gsBackColor = this.Styles[styleName];
      if (gsBackColor == null)
      {
        gsBackColor = this.Styles.Add(styleName, styleNew);
      }


      ExtendedStyleData data = null;

      // A newly created style gets gradient data with UseGradient on; an existing style keeps the
      // data it already carries.
      if (gsBackColor.UserData == null)
      {
        // no extended data -> create:
        data = new ExtendedStyleData();
        data.UseGradient = true;
        gsBackColor.UserData = data;
      }
      else
      {
        // extended data is there:
        // cast to ExtendedStyleData:
        data = gsBackColor.UserData as ExtendedStyleData;
      }

      //hier wird das eigentliche Backcolor eingestellt :

      data.AdditionalColors.Add(color);
      range.Style = gsBackColor;
    }

    /// <summary>
    /// Out-of-range cells and cells without a display style both report white.
    /// </summary>
    public System.Drawing.Color GetCellBackgroundColor(int iRow, int iCol)
    {
      if (!IsValidRowCol(iRow, iCol))
        return Color.White;

      C1.Win.C1FlexGrid.CellRange range;
      range = this.GetCellRange(iRow, iCol);
      if (range.StyleDisplay == null) return System.Drawing.Color.White;
      return (range.StyleDisplay.BackColor);

    }

    /// <summary>
    /// Out-of-range cells report white, while cells without a display style report black.
    /// </summary>
    public System.Drawing.Color GetCellForegroundColor(int iRow, int iCol)
    {

      if (!IsValidRowCol(iRow, iCol))
        return Color.White;

      C1.Win.C1FlexGrid.CellRange range;
      range = this.GetCellRange(iRow, iCol);
      if (range.StyleDisplay == null) return System.Drawing.Color.Black;
      return (range.StyleDisplay.ForeColor);

    }

    public void SetCellFontSize(int iRow, int iCol, int FontSize)
    {
      if (!IsValidRowCol(iRow, iCol))
        return;

      C1.Win.C1FlexGrid.CellRange range;
      range = this.GetCellRange(iRow, iCol);

      CellStyle styleNew = range.StyleNew;

      // Keeps the font name and style and replaces only the size on the cell's own style.
      System.Drawing.Font fontNew =
       new System.Drawing.Font(styleNew.Font.Name,
          FontSize, styleNew.Font.Style);
      styleNew.Font = fontNew;
    }

    public void SetCellFontName(int iRow, int iCol, string FontName)
    {
      if (!IsValidRowCol(iRow, iCol))
        return;

      C1.Win.C1FlexGrid.CellRange range;
      range = this.GetCellRange(iRow, iCol);

      CellStyle styleNew = range.StyleNew;
      System.Drawing.Font fontNew =
       new System.Drawing.Font(FontName, styleNew.Font.Size, styleNew.Font.Style);
      styleNew.Font = fontNew;
    }

    /// <summary>
    /// The new font style is exactly Bold or Regular, so other flags such as italic or strikeout on
    /// the current font are dropped.
    /// </summary>
    public void SetCellFontBold(int iRow, int iCol, bool bBold)
    {

      if (!IsValidRowCol(iRow, iCol))
        return;

      C1.Win.C1FlexGrid.CellRange range;
      range = this.GetCellRange(iRow, iCol);

      CellStyle styleNew = range.StyleNew;
      System.Drawing.FontStyle fs = System.Drawing.FontStyle.Regular;

      if (bBold)
        fs = System.Drawing.FontStyle.Bold;

      System.Drawing.Font fontNew =
          new System.Drawing.Font(styleNew.Font, fs);
      styleNew.Font = fontNew;
    }

    public void SetCellFontStrikeout(int iRow, int iCol, bool bStrikeout)
    {

      if (!IsValidRowCol(iRow, iCol))
        return;

      C1.Win.C1FlexGrid.CellRange range;
      range = this.GetCellRange(iRow, iCol);


      CellStyle styleNew = range.StyleNew;

      // Font size and current font style are appended because GetStyleName does not include them;
      // cells differing only in those get separate styles.
      string styleName = GetStyleName(styleNew.BackColor, styleNew.ForeColor, styleNew.Border.Direction, styleNew.Border.Width, styleNew.Border.Color,
          bStrikeout, styleNew.Font.Name, styleNew.TextAlign, styleNew.ImageAlign, styleNew.Display)
          + styleNew.Font.Size + styleNew.Font.Style;

      C1.Win.C1FlexGrid.CellStyle gsStrikeoutStyle = this.Styles[styleName];
      if (gsStrikeoutStyle == null)
      {
        gsStrikeoutStyle = this.Styles.Add(styleName, styleNew);

        // The font is set only when the style is first created; font size and style are part of
        // the name, so a later cell with the same name has the same font as the first.
        System.Drawing.FontStyle fs = System.Drawing.FontStyle.Regular;

        if (bStrikeout)
        {
          fs = System.Drawing.FontStyle.Strikeout;
        }

        System.Drawing.Font fontNew =
            new System.Drawing.Font(styleNew.Font, fs);
        gsStrikeoutStyle.Font = fontNew;
      }
      range.Style = gsStrikeoutStyle;
    }

    /// <summary>
    /// The width and color passed in go into the style name, so equal borders on cells with equal
    /// other properties share one style.
    /// </summary>
    public void SetCellBorder(int iRow, int iCol, int Width, System.Drawing.Color color)
    {
      if (!IsValidRowCol(iRow, iCol))
        return;
      C1.Win.C1FlexGrid.CellRange range;
      range = this.GetCellRange(iRow, iCol);


      CellStyle styleNew = range.StyleNew;
      // The name always records Both as direction, and the created style gets Both as well.
      string styleName = GetStyleName(styleNew.BackColor, styleNew.ForeColor,
           BorderDirEnum.Both, Width, color,
           styleNew.Font.Strikeout, styleNew.Font.Name, styleNew.TextAlign, styleNew.ImageAlign,
           styleNew.Display)
           + styleNew.Font.Size + styleNew.Font.Style;

      C1.Win.C1FlexGrid.CellStyle gsBorderStyle = this.Styles[styleName];
      if (gsBorderStyle == null)
      {
        gsBorderStyle = this.Styles.Add(styleName, styleNew);

        gsBorderStyle.Border.Width = Width;
        gsBorderStyle.Border.Color = color;
        gsBorderStyle.Border.Direction = BorderDirEnum.Both;


      }
      range.Style = gsBorderStyle;

    }

    /// <summary>
    /// Bounds are inclusive; cells outside the grid are skipped, and the given Direction, unlike
    /// SetCellBorder, goes into both the name and the style.
    /// </summary>
    public void SetCellRangeBorder(int iRow1, int iCol1, int iRowN, int iColN, int Width, System.Drawing.Color color, C1.Win.C1FlexGrid.BorderDirEnum Direction)
    {

      for (int iRow = iRow1; iRow <= iRowN; iRow++)
      {
        for (int iCol = iCol1; iCol <= iColN; iCol++)
        {
          if (!IsValidRowCol(iRow, iCol))
            continue;

          C1.Win.C1FlexGrid.CellRange range;
          range = this.GetCellRange(iRow, iCol);


          CellStyle styleNew = range.StyleNew;
          string styleName = GetStyleName(styleNew.BackColor, styleNew.ForeColor,
              Direction, Width, color,
              styleNew.Font.Strikeout, styleNew.Font.Name, styleNew.TextAlign, styleNew.ImageAlign,
              styleNew.Display)
              + styleNew.Font.Size + styleNew.Font.Style;

          C1.Win.C1FlexGrid.CellStyle gsBorderStyle = this.Styles[styleName];
          if (gsBorderStyle == null)
          {
            gsBorderStyle = this.Styles.Add(styleName, styleNew);

            gsBorderStyle.Border.Width = Width;
            gsBorderStyle.Border.Color = color;
            gsBorderStyle.Border.Direction = Direction;


          }
          range.Style = gsBorderStyle;
        } // für Schlaufe
      } // für Schlaufe
    } // Ende Proc

    /// <summary>
    /// Inclusive bounds; each valid cell goes through SetCellFontBold, so the same font-style
    /// replacement applies.
    /// </summary>
    public void SetCellRangeFontBold(int iRow1, int iCol1, int iRowN, int iColN, bool bBold)
    {

      for (int iRow = iRow1; iRow <= iRowN; iRow++)
      {
        for (int iCol = iCol1; iCol <= iColN; iCol++)
        {
          if (!IsValidRowCol(iRow, iCol))
            continue;

          SetCellFontBold(iRow, iCol, bBold);
        } // für Schlaufe
      } // für Schlaufe
    } // Ende Proc

    public void SetCellBackgroundColor(int iRow, int iCol, System.Drawing.Color BkColor)
    {
      if (!IsValidRowCol(iRow, iCol))
        return;

      C1.Win.C1FlexGrid.CellRange range;
      range = this.GetCellRange(iRow, iCol);

      CellStyle styleNew = range.StyleNew;

      // Returns without touching styles when the cell already has this back color.
      if (styleNew.BackColor == BkColor)
        return;

      // The name uses the new back color, so cells given the same color from the same starting
      // style share it.
      string styleName = GetStyleName(BkColor, styleNew.ForeColor,
         styleNew.Border.Direction, styleNew.Border.Width, styleNew.Border.Color, styleNew.Font.Strikeout,
         styleNew.Font.Name, styleNew.TextAlign, styleNew.ImageAlign, styleNew.Display)
         + styleNew.Font.Size + styleNew.Font.Style;

      C1.Win.C1FlexGrid.CellStyle gsBackColorStyle = this.Styles.Add(styleName, styleNew);
      gsBackColorStyle.BackColor = BkColor;

      // Gradient data is cleared on the new style, so other cells sharing the cell's old style keep theirs.
      gsBackColorStyle.UserData = null;

      range.Style = gsBackColorStyle;
    }

    /** <summary>
      * generates an unique style name based on the parameters
      * </summary>
      */
    public string GetStyleName(Color BackColor, Color ForeColor,
      BorderDirEnum BorderDir, int BorderWidth, Color BorderColor, bool bStrikeout,
      string FontName, TextAlignEnum TextAlign, ImageAlignEnum ImageAlign, DisplayEnum Display)
    {

      System.Text.StringBuilder result = new System.Text.StringBuilder();
      result.Append(BackColor);
      result.Append(ForeColor);
      result.Append(BorderDir);
      result.Append(BorderWidth);
      result.Append(BorderColor);
      result.Append(bStrikeout);
      result.Append(FontName);
      result.Append(TextAlign);
      result.Append(ImageAlign);
      result.Append(Display);
      return result.ToString();
    }

    public void SetCellForegroundColor(int iRow, int iCol, System.Drawing.Color FgColor)
    {
      if (!IsValidRowCol(iRow, iCol))
        return;

      C1.Win.C1FlexGrid.CellRange range;
      range = this.GetCellRange(iRow, iCol);

      CellStyle styleNew = range.StyleNew;

      // Returns without touching styles when the cell already has this fore color.
      if (styleNew.ForeColor == FgColor)
        return;

      string styleName = GetStyleName(styleNew.BackColor, FgColor,
         styleNew.Border.Direction, styleNew.Border.Width, styleNew.Border.Color, styleNew.Font.Strikeout,
         styleNew.Font.Name, styleNew.TextAlign, styleNew.ImageAlign, styleNew.Display)
         + styleNew.Font.Size + styleNew.Font.Style;

      // Unlike SetCellBackgroundColor, the copied style keeps whatever UserData the cell's style
      // carried.
      C1.Win.C1FlexGrid.CellStyle gsForeColorStyle = this.Styles.Add(styleName, styleNew);
      gsForeColorStyle.ForeColor = FgColor;
      range.Style = gsForeColorStyle;




    }

    /// <summary>
    /// Inclusive bounds; invalid cells are skipped and each valid cell is handled by
    /// SetCellBackgroundColor.
    /// </summary>
    public void SetCellRangeBackgroundColor(int iRow1, int iCol1, int iRowN, int iColN, System.Drawing.Color BkColor)
    {
      for (int iRow = iRow1; iRow <= iRowN; iRow++)
      {
        for (int iCol = iCol1; iCol <= iColN; iCol++)
        {
          if (!IsValidRowCol(iRow, iCol))
            continue;

          SetCellBackgroundColor(iRow, iCol, BkColor);

        } // für Schlaufe
      } // für Schlaufe
    } // Ende Proc

    /// <summary>
    /// Inclusive bounds; invalid cells are skipped and each valid cell is handled by
    /// SetCellForegroundColor.
    /// </summary>
    public void SetCellRangeForegroundColor(int iRow1, int iCol1, int iRowN, int iColN, System.Drawing.Color FgColor)
    {


      for (int iRow = iRow1; iRow <= iRowN; iRow++)
      {
        for (int iCol = iCol1; iCol <= iColN; iCol++)
        {
          if (!IsValidRowCol(iRow, iCol))
            continue;

          SetCellForegroundColor(iRow, iCol, FgColor);

        } // für Schlaufe
      } // für Schlaufe
    } // Ende Proc

    /// <summary>
    /// Only the upper bound is checked; an index at or above Cols leaves the current column
    /// unchanged.
    /// </summary>
    public void SetCol(int iCol)
    {
      if (iCol < Cols)
        Col = iCol;
    }

    public void SetCols(int nCol)
    {
      Cols = nCol;
    }

    /// <summary>
    /// Sets user resizing of rows and columns, left-center alignment for column 0 when any column
    /// exists, keyboard editing, no whole-row or whole-column selection by header click, and repeat
    /// fill.
    /// </summary>
    public void SetDefault()
    {
      AllowUserResizing = C1.Win.C1FlexGrid.Classic.AllowUserResizeSettings.flexResizeBoth;
      if (Cols > 0)
      {
        set_ColAlignment(0, C1.Win.C1FlexGrid.Classic.AlignmentSettings.flexAlignLeftCenter);
      }
      Editable = C1.Win.C1FlexGrid.Classic.EditableSettings.flexEDKbd;
      AllowBigSelection = false;
      FillStyle = C1.Win.C1FlexGrid.Classic.FillStyleSettings.flexFillRepeat;
    }

    /// <summary>
    /// Only the upper bound is checked; an index at or above Rows leaves the current row unchanged.
    /// </summary>
    public void SetRow(int iRow)
    {
      if (iRow < Rows)
        Row = iRow;
    }

    public void SetRows(int nRow)
    {
      Rows = nRow;
    }

    /// <summary>
    /// The 32-bit value is widened into an IntPtr and stored as the row's data object.
    /// </summary>
    public void SetRowPtr(int iRow, UInt32 pData)
    {
      IntPtr newIntPtr = new IntPtr(pData);
      set_RowData(iRow,  newIntPtr);
    }

    /// <summary>
    /// An empty text deactivates the tooltip, but the text is still assigned. The constructor does
    /// not create m_Tooltip, so it must be assigned before this or GetTooltip is called.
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

      base.StartEditing(Row, Col, ptMouse, false);

    }

    /// <summary>
    /// Fixed rows and columns count as valid; only the range 0 to Rows - 1 and 0 to Cols - 1 is
    /// checked.
    /// </summary>
    public bool IsValidRowCol(int iRow, int iCol)
    {
      return (IsValidRow(iRow) && IsValidCol(iCol));
    }


    
    public bool IsValidRow(int iRow)
    {
      return ((iRow >= 0) && (iRow < Rows));
    }
    
    public bool IsValidCol(int iCol)
    {
      return ((iCol >= 0) && (iCol < Cols));
    }

  } // end class
} // end namespace
