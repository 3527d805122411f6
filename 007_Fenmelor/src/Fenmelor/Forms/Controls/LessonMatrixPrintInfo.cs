/*
 * Adapts a lesson matrix for printing by translating printed row and column numbers into matrix
 * indices. It then reads text, colours and counts from the controller's view. A row or column is
 * printed when the view marks it as a print row or column and either it has no element, or its
 * element is in RowElements or ColumnElements and is Printable. Each cell query remaps both
 * indices first, and the settings getters pass the controller's settings straight through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
	public class LessonMatrixPrintInfo
	{
		public LessonMatrixController Controller
		{ get; set; }

		public List<IElement> RowElements { get; set; }
		public List<IElement> ColumnElements { get; set; }
		public LessonMatrixPrintInfo(LessonMatrixController controller)
		{
			Controller = controller;
			RowElements = null;
			ColumnElements = null;
		}

		public LessonMatrixPrintInfo(LessonMatrixController controller, List<IElement> rowElements, List<IElement> colElements)
		{
			Controller = controller;
			RowElements = rowElements;
			ColumnElements = colElements;
		}

		public int GetMatrixRows()
		{
			return Controller.View.Rows;
		}

		public int GetMatrixCols()
		{
			return Controller.View.Cols;
		}

		public int GetPrintRows()
		{
			return Controller.View.GetMatrixPrintRows();
		}

		public int GetPrintCols()
		{
			return Controller.View.GetMatrixPrintCols();
		}

		/// <summary>
		/// Walks matrix rows in order, counts the printed ones, and returns the row where the count
		/// reaches VisibleRow. If row 1 is not printed, visible rows 0, 1 and 2 map to matrix rows
		/// 0, 2 and 3. Returns -1 when fewer rows print, and each call rescans all rows.
		/// </summary>
		public int MapVisibleRowToMatrixRow(int VisibleRow)
		{
			int iVisible = 0;
			int rows = GetMatrixRows();
			for (int iRow = 0; iRow < rows; iRow++)
			{
				if (Controller.View.IsPrintRow(iRow))
				{
					IElement rowElement = Controller.GetRowElement(iRow);
					if (rowElement == null || ((this.RowElements.IndexOf(rowElement) >= 0) && rowElement.Printable))
					{
						if (iVisible == VisibleRow)
						{
							return iRow;
						}
						iVisible++;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// The same walk as the row mapping, over columns.
		/// </summary>
		public int MapVisibleColToMatrixCol(int VisibleCol)
		{
			int iVisible = 0;
			int cols = GetMatrixCols();
			for (int iCol = 0; iCol < cols; iCol++)
			{
				if (Controller.View.IsPrintCol(iCol))
				{
					IElement columnElement = Controller.GetColumnElement(iCol);
					if (columnElement == null || ((this.ColumnElements.IndexOf(columnElement) >= 0) && columnElement.Printable))
					{
						if (iVisible == VisibleCol)
						{
							return iCol;
						}
						iVisible++;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Each cell read rescans rows and columns through the two mapping methods.
		/// </summary>
		public string GetCellContents(int Row, int Col)
		{
			int matrixRow = MapVisibleRowToMatrixRow(Row);
			int matrixCol = MapVisibleColToMatrixCol(Col);
			return Controller.View.GetCellText(matrixRow, matrixCol);
		}

		public int GetFirstDataColumn()
		{
			return Controller.GetFirstDataColumnForPrint(this.ColumnElements);
		}

		public int GetLastDataColumn()
		{
			return Controller.GetLastDataColumnForPrint(this.ColumnElements);
		}

		public int GetFirstDataRow()
		{
			return Controller.GetFirstDataRowForPrint(this.RowElements);
		}

		public int GetLastDataRow()
		{
			return Controller.GetLastDataRowForPrint(this.RowElements);
		}

		/// <summary>
		/// Without FarbeInDruck every cell prints white on black. Otherwise the cell data's colour
		/// rules apply, and cells without data get white.
		/// </summary>
		public Color GetCellBackgroundColor(int Row, int Col)
		{
			if (!Controller.Settings.FarbeInDruck)
			{
				return Color.White;
			}
			int matrixRow = MapVisibleRowToMatrixRow(Row);
			int matrixCol = MapVisibleColToMatrixCol(Col);
			LessonMatrixCellData data = Controller.View.GetMatrixCellData(matrixRow, matrixCol);
			if (data != null)
			{
				return data.BackColor;
			}
			return Color.White;
		}

		public Color GetCellForegroundColor(int Row, int Col)
		{
			if (!Controller.Settings.FarbeInDruck)
			{
				return Color.Black;
			}
			int matrixRow = MapVisibleRowToMatrixRow(Row);
			int matrixCol = MapVisibleColToMatrixCol(Col);
			LessonMatrixCellData data = Controller.View.GetMatrixCellData(matrixRow, matrixCol);
			if (data != null)
			{
				return data.ForeColor;
			}
			return Color.Black;
		}

		public bool ShowWerte()
		{
			return Controller.Settings.Zellen == LessonMatrixSettings.ZellenEnum.WERTE_ANZEIGEN;
		}

		public bool ShowUnr()
		{
			return Controller.Settings.Zellen == LessonMatrixSettings.ZellenEnum.UNR_ANZEIGEN;
		}

		public IElement GetColumnElement(int Col)
		{
			int matrixCol = MapVisibleColToMatrixCol(Col);
			return Controller.GetColumnElement(matrixCol);
		}

		public IElement GetRowElement(int Row)
		{
			int matrixRow = MapVisibleRowToMatrixRow(Row);
			return Controller.GetRowElement(matrixRow);
		}

		/// <summary>
		/// Counts the cell's scheduling units, not the lessons inside them.
		/// </summary>
		public int GetLessonCount(int Row, int Col)
		{
			int matrixRow = MapVisibleRowToMatrixRow(Row);
			int matrixCol = MapVisibleColToMatrixCol(Col);
			LessonMatrixCellData data = Controller.View.GetMatrixCellData(matrixRow, matrixCol);
			if (data != null)
			{
				if (data.Lessons != null)
				{
					return data.Lessons.Count();
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns the number of the cell's elements, not its RowCount.
		/// </summary>
		public int GetRowCount(int Row, int Col)
		{
			int matrixRow = MapVisibleRowToMatrixRow(Row);
			int matrixCol = MapVisibleColToMatrixCol(Col);
			int result = 0;
			LessonMatrixCellData data = Controller.View.GetMatrixCellData(matrixRow, matrixCol);
			if (data != null)
			{
				if (data.Elements != null)
				{
					return data.Elements.Count();
				}
			}
			return result;
		}

		/// <summary>
		/// Cells before StartRow or StartCol, such as headers, print as their view text. Data cells
		/// print their GetPrintRows lines with the same exclamation marking as ToString.
		/// GetPrintRows returns a new array, so changing rows[0] leaves the cell untouched. Cells
		/// without data give their text in compare mode and null otherwise.
		/// </summary>
		public string[] GetCellPrintRows(int Row, int Col)
		{
			int matrixRow = MapVisibleRowToMatrixRow(Row);
			int matrixCol = MapVisibleColToMatrixCol(Col);
			if (matrixRow < this.Controller.StartRow || matrixCol < this.Controller.StartCol)
			{
				return new string[] 
				{ 
					this.Controller.View.GetCellText(matrixRow, matrixCol) 
				};
			}
			LessonMatrixCellData data = Controller.View.GetMatrixCellData(matrixRow, matrixCol);
			if (data != null)
			{
				string[] rows = data.GetPrintRows();
				if (this.Controller.CompareSettings != null)
				{
					if (data.ContainsDifferences  && this.Controller.CompareSettings.DifferencesExclamation)
					{
						if (rows.Length > 0)
						{
							string row = "!" + rows[0] + "!";
							rows[0] = row;
						}
					}
				}
				return rows;
			}
			else
			{
                if (this.IsCompareMode())
                {
                    return new string[] 
				    { 
					    this.Controller.View.GetCellText(matrixRow, matrixCol) 
				    };
                }
                else
                {
                    return null;
                }
			}
		}

		public bool IsAusdruckMehrzeiling()
		{
			return Controller.Settings.MatrixMehrzeilig;
		}

		public bool RestrictToPageWidth()
		{
			return Controller.Settings.RestrictToPageWidth;
		}

		public int GetAnzahlSpaltenWiederholen()
		{
			return Controller.Settings.AnzahlSpaltenWiederholen;
		}

		public bool IsFachgruppen()
		{
			return Controller.Settings.Fachgruppen;
		}

		public int GetDruckHSV()
		{
			return Controller.Settings.DruckHSV;
		}

		public bool IsFarbeInDruck()
		{
			return Controller.Settings.FarbeInDruck;
		}

		public LessonMatrixSumRowColInfo GetSumRowColInfo()
		{
			return this.Controller.GetSumRowColInfo(this.RowElements, this.ColumnElements);
		}

		public int GetColumnPrintWidth()
		{
			return this.Controller.Settings.ColumnWidth;
		}

		public bool IsCompareMode()
		{
			return Controller.CompareMode;
		}

		public bool HasCellDifferences(int Row, int Col)
		{
			if (!this.IsCompareMode())
			{
				return false;
			}
			int matrixRow = MapVisibleRowToMatrixRow(Row);
			int matrixCol = MapVisibleColToMatrixCol(Col);
			return Controller.HasCellDifferences(matrixRow, matrixCol);
		}

		/// <summary>
		/// Without MarkBackground the background stays white; otherwise compare cells get Color2
		/// and the rest Color1.
		/// </summary>
		public Color GetCompareBackgroundColor(int Row, int Col)
		{
			if (!Controller.CompareSettings.MarkBackground)
			{
				return Color.White;
			}
			else
			{
				if (this.Controller.IsCompareCell(Row, Col))
				{
					return Controller.CompareSettings.Color2;
				}
				else
				{
					return Controller.CompareSettings.Color1;
				}
			}

		}

		/// <summary>
		/// DifferencesInRed gives red text first, and MarkBackground gives black. Otherwise the
		/// text takes Color2 or Color1, the colours the background would have used.
		/// </summary>
		public Color GetCompareForegroundColor(int Row, int Col)
		{
			if(this.Controller.CompareSettings.DifferencesInRed)
			{
				return Color.Red;
			}
			if(Controller.CompareSettings.MarkBackground)
			{
				return Color.Black;
			}
			if (this.Controller.IsCompareCell(Row, Col))
			{
				return Controller.CompareSettings.Color2;
			}
			else
			{
				return Controller.CompareSettings.Color1;
			}
		}
	}
}
