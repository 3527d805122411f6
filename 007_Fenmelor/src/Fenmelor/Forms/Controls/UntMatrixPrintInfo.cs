/*
 * Adapts an `UntMatrix` for printing by translating the printer's visible row and column numbers
 * into matrix grid indices, then reading text, colors, cell data and settings from the matrix. A
 * grid row or column is visible when the matrix marks it as a print row or column, and it has
 * either no element or an element that is listed in `RowElements` or `ColumnElements` and is
 * `Printable`. Most remaining methods forward directly to the matrix or its `Einstellungen`. The
 * element lists must be set before any mapping that meets a row or column carrying an element,
 * because `IndexOf` is called on them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Fenmelor.Forms.Controls
{
    public class UntMatrixPrintInfo
    {
        /// <summary>
        /// All lookups go through this matrix; it is set only in the constructors.
        /// </summary>
        protected UntMatrix Matrix { get; set; }

        public List<Fenmelor.DataModel.IElement> RowElements { get; set; }
        public List<Fenmelor.DataModel.IElement> ColumnElements { get; set; }

        /// <summary>
        /// Leaves both element lists null; they must be assigned before visible rows or columns
        /// with elements are mapped.
        /// </summary>
        public UntMatrixPrintInfo(UntMatrix matrix)
        {
            Matrix = matrix;
            RowElements = null;
            ColumnElements = null;
        }

        public UntMatrixPrintInfo(UntMatrix matrix, List<Fenmelor.DataModel.IElement> rowElements, List<Fenmelor.DataModel.IElement> colElements )
        {
            Matrix = matrix;
            RowElements = rowElements;
            ColumnElements = colElements;
        }

        public int GetMatrixRows()
        {
            return Matrix.GetMatrixGridRows();
        }
        
        public int GetMatrixCols()
        {
            return Matrix.GetMatrixGridCols();
        }

        public int GetPrintRows()
        {
            return Matrix.GetMatrixPrintRows();
        }
        
        public int GetPrintCols()
        {
            return Matrix.GetMatrixPrintCols();
        }

        /// <summary>
        /// Walks every grid row, counting visible ones zero-based, and returns the grid index of
        /// the requested one. For example, with rows 0 to 4 where row 1 is not a print row and row
        /// 3's element is not listed, visible 0, 1 and 2 map to 0, 2 and 4, and visible 3 gives -1.
        /// </summary>
        public int MapVisibleRowToMatrixRow(int VisibleRow)
        {
            int visRow = 0;
            
            for( int j = 0; j < Matrix.GetMatrixGridRows(); j++ )
            {
                if( Matrix.IsPrintRow( j ) )
                {
                    DataModel.IElement elem = Matrix.GetRowElement( j );
                    // Rows without an element are always counted once they are print rows.
                    if( elem == null || (RowElements.IndexOf( elem ) >= 0 && elem.Printable ) )
                    {
                        if( visRow == VisibleRow )
                            return j;
                        else
                            visRow++;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Same walk as the row mapping, applied to columns against `ColumnElements`; -1 means the
        /// visible column lies beyond the last printable one.
        /// </summary>
        public int MapVisibleColToMatrixCol(int VisibleCol)
        {
            int visCol = 0;

            for( int j = 0; j < Matrix.GetMatrixGridCols(); j++ )
            {
                if( Matrix.IsPrintCol( j ) )
                {
                    DataModel.IElement elem = Matrix.GetColumnElement( j );
                    if( elem == null || (ColumnElements.IndexOf( elem ) >= 0 && elem.Printable ) )
                    {
                        if( visCol == VisibleCol )
                            return j;
                        else
                            visCol++;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Each call re-walks rows and columns, and an out-of-range position passes -1 on to
        /// `GetCellText`.
        /// </summary>
        public String GetCellContents(int Row, int Col)
        {
            int realrow = MapVisibleRowToMatrixRow(Row);
            int realcol = MapVisibleColToMatrixCol(Col);

            return Matrix.GetCellText( realrow, realcol );
        }

        public int GetFirstDataColumn()
        {
            return Matrix.GetFirstDataColumnForPrint( ColumnElements );
        }

        public int GetLastDataColumn()
        {
            return Matrix.GetLastDataColumnForPrint( ColumnElements );
        }

        public int GetFirstDataRow()
        {
            return Matrix.GetFirstDataRowForPrint( RowElements );
        }

        public int GetLastDataRow()
        {
            return Matrix.GetLastDataRowForPrint( RowElements );
        }

        /// <summary>
        /// White when color printing is off or the position has no cell data; otherwise the cell's
        /// own background rule applies.
        /// </summary>
        public System.Drawing.Color GetCellBackgroundColor(int Row, int Col)
        {
            if( Matrix.Einstellungen.FarbeInDruck == false )
                return System.Drawing.Color.White;

            int realrow = MapVisibleRowToMatrixRow(Row);
            int realcol = MapVisibleColToMatrixCol(Col);

            UntMatrixCellData data
                = Matrix.GetMatrixCellData(realrow, realcol);

            if (data != null)
                return data.BackColor;
            else
                return System.Drawing.Color.White;

        }

        /// <summary>
        /// Mirrors the background method, with black as the fallback.
        /// </summary>
        public System.Drawing.Color GetCellForegroundColor(int Row, int Col)
        {
            if (Matrix.Einstellungen.FarbeInDruck == false)
                return System.Drawing.Color.Black;

            int realrow = MapVisibleRowToMatrixRow(Row);
            int realcol = MapVisibleColToMatrixCol(Col);

            UntMatrixCellData data
                = Matrix.GetMatrixCellData(realrow, realcol);

            if (data != null)
                return data.ForeColor;
            else
                return System.Drawing.Color.Black;

        }

        public bool ShowWerte()
        {
            return (Matrix.Einstellungen.Zellen == UntMatrixEinstellungen.ZellenEnum.WERTE_ANZEIGEN);
        }

        public bool ShowUnr()
        {
            return (Matrix.Einstellungen.Zellen == UntMatrixEinstellungen.ZellenEnum.UNR_ANZEIGEN);
        }

        public Fenmelor.DataModel.IElement GetColumnElement(int Col)
        {
            int realcol = MapVisibleColToMatrixCol(Col);
            return Matrix.GetColumnElement(realcol);
        }

        public Fenmelor.DataModel.IElement GetRowElement(int Row)
        {
            int realrow = MapVisibleRowToMatrixRow(Row);
            return Matrix.GetRowElement(realrow);
        }

        /// <summary>
        /// Counts the parent lessons in the cell, with 0 when there is no cell data or no lesson
        /// array.
        /// </summary>
        public int GetLessonCount(int Row, int Col)
        {
            int realrow = MapVisibleRowToMatrixRow(Row);
            int realcol = MapVisibleColToMatrixCol(Col);

            // Anzahl Unterrichtsstunden in Zelle
            //
            UntMatrixCellData md 
                = Matrix.GetMatrixCellData(realrow, realcol);

            if( md != null && md.Lessons != null )
                return md.Lessons.Count();

            return 0;

        }

        /// <summary>
        /// Despite the name, returns the number of elements in the cell data, and 0 when there are
        /// none.
        /// </summary>
        public int GetRowCount(int Row, int Col)
        {
            int realrow = MapVisibleRowToMatrixRow(Row);
            int realcol = MapVisibleColToMatrixCol(Col);
            int rowCount = 0;

            // Zeilen in Zelle
            //
            UntMatrixCellData md
                = Matrix.GetMatrixCellData(realrow, realcol);

            if( md != null && md.Elements != null )
                return md.Elements.Count();


            return rowCount;

        }

         /// <summary>
         /// Positions before the matrix's start row or column come back as one row from
         /// `GetCellText`, and data cells use the cell's own print rows. A data position without
         /// cell data returns its text only in compare mode and null otherwise, so callers must
         /// handle null.
         /// </summary>
         public String[] GetCellPrintRows(int Row, int Col)
        {
            int realrow = MapVisibleRowToMatrixRow(Row);
            int realcol = MapVisibleColToMatrixCol(Col);

            if (realrow < Matrix.StartRow
                || realcol < Matrix.StartCol )
            {
                return new String[1] { Matrix.GetCellText(realrow, realcol) };
            }

            UntMatrixCellData md
                    = Matrix.GetMatrixCellData(realrow, realcol);

            if (md != null)
                return md.GetPrintRows();

            if (IsCompareMode())
            {
                return new String[1] { Matrix.GetCellText(realrow, realcol) };
            }


            return null;
        }

        public bool IsAusdruckMehrzeiling()
        {
            return Matrix.Einstellungen.MatrixMehrzeilig;
        }

        public bool RestrictToPageWidth()
        {
            return Matrix.Einstellungen.RestrictToPageWidth;
        }

        public int GetAnzahlSpaltenWiederholen()
        {
            return Matrix.Einstellungen.AnzahlSpaltenWiederholen;
        }

        public bool IsFachgruppen()
        {
            return Matrix.Einstellungen.Fachgruppen;
        }

        public int GetDruckHSV()
        {
            return Matrix.Einstellungen.DruckHSV;
        }

        public bool IsFarbeInDruck()
        {
            return Matrix.Einstellungen.FarbeInDruck;
        }

        /// <summary>
        /// Sums are computed for the same element lists that decide visibility.
        /// </summary>
        public UntMatrixSumRowColInfo GetSumRowColInfo()
        {
            return Matrix.GetSumRowColInfo(RowElements, ColumnElements);
        }

        public int GetColumnPrintWidth()
        {
            return Matrix.Einstellungen.ColumnWidth;
        }

        public bool IsCompareMode()
        {
           return Matrix.CompareMode;
        }

        /// <summary>
        /// Always false outside compare mode; inside it, the mapped position is checked by the
        /// matrix.
        /// </summary>
        public bool HasCellDifferences(int Row, int Col)
        {
            if (IsCompareMode() == false)
                return false;

            int realrow = MapVisibleRowToMatrixRow(Row);
            int realcol = MapVisibleColToMatrixCol(Col);

            return Matrix.HasCellDifferences(realrow, realcol);
        }

        /// <summary>
        /// White when background marking is off. Otherwise `Color1` is used for non-compare cells
        /// and `Color2` for compare cells. `Row` and `Col` go to `IsCompareCell` without the
        /// visible-to-grid mapping the other accessors apply.
        /// </summary>
        public System.Drawing.Color GetCompareBackgroundColor(int Row, int Col)
        {
            if (Matrix.CompareEinstellungen.MarkBackground == false)
                return System.Drawing.Color.White;

            if (Matrix.IsCompareCell(Row, Col) == false)
                return Matrix.CompareEinstellungen.Color1;
            else
                return Matrix.CompareEinstellungen.Color2;
        }

        /// <summary>
        /// The counterpart of the background method: with background marking on, text is black, and
        /// otherwise the two compare colors go to the text instead.
        /// </summary>
        public System.Drawing.Color GetCompareForegroundColor(int Row, int Col)
        {
            if (Matrix.CompareEinstellungen.MarkBackground == true)
                return System.Drawing.Color.Black;

            if (Matrix.IsCompareCell(Row, Col) == false)
                return Matrix.CompareEinstellungen.Color1;
            else
                return Matrix.CompareEinstellungen.Color2;
        }



    }
}
