/*
 * Parses an exported comparison string into lists of row and column elements and a matrix of cell
 * texts, keeping only entries whose elements resolve and are visible in the matrix. FilterElements
 * narrows the element lists and keeps copies of the previous ones, and GetCompareCellData then
 * maps indices from those saved copies onto the narrowed lists. RestoreElements puts the saved
 * copies back. A comparer orders class elements by department, lessons table or their own sort
 * key, depending on the grouping setting, and a bare exception type marks a malformed export
 * string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
	public class UntMatrixCompareInfo
	{
		// members
		protected bool _Filtered;
		/// <summary>
		/// These hold the lists as they were before filtering; they are null before the first
		/// filter and after each restore.
		/// </summary>
		protected List<UntMatrixElementCompareInfo> _RowElementsCompareSave;
		protected List<UntMatrixElementCompareInfo> _ColumnElementsCompareSave;
		protected CompareCellData[,] _CellCompareMatrixSave;

		// properties
		public UntMatrix Matrix { get; set; }
		public List<UntMatrixElementCompareInfo> RowElementsCompare { get; protected set; }
		public List<UntMatrixElementCompareInfo> ColumnElementsCompare { get; protected set; }
		/// <summary>
		/// Its dimensions are the visible row and column counts found while parsing.
		/// </summary>
		public CompareCellData[,] CellCompareMatrix { get; protected set; }

		// constructor
		public UntMatrixCompareInfo(UntMatrix matrix, string strExport)
		{
			_Filtered = false;
			this.Matrix = matrix;
			// Matrix must be assigned first, because parsing calls Matrix.GetTypeForLegacyCode and
			// the visibility checks.
			InterpretExportString(strExport);
		}

		// methods
		public CompareCellData GetCompareCellData(int Row, int Col)
		{
			if (_Filtered)
			{
				// While filtered, Row and Col count positions in the saved lists; they are mapped
				// to positions in the filtered lists by element identity, giving -1 when the
				// element was filtered out.
				Row = GetFilteredRowIndex(Row);
				Col = GetFilteredColIndex(Col);
			}
			// An out-of-range index, including -1 from the mapping, yields a cell with empty
			// strings instead of throwing.
			if (Row < 0 || Row >= CellCompareMatrix.GetLength(0)
			||  Col < 0 || Col >= CellCompareMatrix.GetLength(1))
			{
				CompareCellData cellData = new CompareCellData();
				cellData.RawString = "";
				cellData.DisplayString = "";
				return cellData;
			}
			else
			{
				return CellCompareMatrix[Row, Col];
			}
		}
		public bool ContainsRowElement(IElement element)
		{
			return RowElementsCompare.Where(e => e.Element == element).Count() > 0;
		}
		/// <summary>
		/// Each call saves the current lists, so calling it twice without RestoreElements makes the
		/// restore return to the first filter's result.
		/// </summary>
		public void FilterElements(IList<IElement> RowElements, IList<IElement> ColElements)
		{
			FilterRows(RowElements);
			FilterColumns(ColElements);
			_Filtered = true;
		}
		protected int GetFilteredRowIndex(int iRow)
		{
			int result = -1;
			if (iRow < 0 || iRow >= _RowElementsCompareSave.Count())
			{
				return result;
			}
			UntMatrixElementCompareInfo compinfo = this._RowElementsCompareSave[iRow];
			result = RowElementsCompare.FindIndex(info => info.Element == compinfo.Element);
			return result;
		}
		protected int GetFilteredColIndex(int iCol)
		{
			int result = -1;
			if (iCol < 0 || iCol >= _ColumnElementsCompareSave.Count())
			{
				return result;
			}
			UntMatrixElementCompareInfo compinfo = _ColumnElementsCompareSave[iCol];
			result = ColumnElementsCompare.FindIndex(info => info.Element == compinfo.Element);
			return result;
		}
		protected void FilterRows(IList<IElement> elements)
		{
			_RowElementsCompareSave = RowElementsCompare.ToList();
			// The saved order is kept; membership uses IList.IndexOf, so it depends on the
			// elements' equality.
			RowElementsCompare = _RowElementsCompareSave.Where(info => elements.IndexOf(info.Element) >= 0).ToList();
		}
		protected void FilterColumns(IList<IElement> elements)
		{
			_ColumnElementsCompareSave = ColumnElementsCompare.ToList();
			ColumnElementsCompare = _ColumnElementsCompareSave.Where(info => elements.IndexOf(info.Element) >= 0).ToList();
		}
		public void RestoreElements()
		{
			RestoreRows();
			RestoreColumns();
			_Filtered = false;
		}
		protected void RestoreRows()
		{
			// The null check lets restore run harmlessly when no filter was applied.
			if (_RowElementsCompareSave != null)
			{
				RowElementsCompare = _RowElementsCompareSave;
			}
			_RowElementsCompareSave = null;
		}
		protected void RestoreColumns()
		{
			if (_ColumnElementsCompareSave != null)
			{
				ColumnElementsCompare = _ColumnElementsCompareSave;
			}
			_ColumnElementsCompareSave = null;
		}
		protected void InterpretExportString(string strExport)
		{
			// Layout: header and cells are split by '¦'; the header splits by '~' into rows and
			// columns, each a '#'-separated list of four ';' fields (key, legacy type code, an
			// unread field, compare text). Empty entries are skipped.
			string[] st = strExport.Split('¦');
			if (st.Count() != 2)
			{
				throw new UntMatrixCompareException();
			}
			string[] sTable = st[0].Split('~');
			if (sTable.Count() != 2)
			{
				throw new UntMatrixCompareException();
			}
			string[] sRows = sTable[0].Split('#');
			string[] sCols = sTable[1].Split('#');

			this.RowElementsCompare = new List<UntMatrixElementCompareInfo>();
			this.ColumnElementsCompare = new List<UntMatrixElementCompareInfo>();
			List<UntMatrixElementCompareInfo> lRowElements = new List<UntMatrixElementCompareInfo>();
			List<UntMatrixElementCompareInfo> lColElements = new List<UntMatrixElementCompareInfo>();

			List<int> arRowMapper = new List<int>();
			int iRow = 0;
			foreach (string row in sRows)
			{
				if (row != "")
				{
					string[] sRowArray = row.Split(';');
					if (sRowArray.Count() != 4)
					{
						throw new UntMatrixCompareException();
					}
					Type tRow = Matrix.GetTypeForLegacyCode(sRowArray[1]);
					// An unresolved element or a hidden one is still added to the full list, so
					// export positions stay aligned with the cell section.
					IElement eRow = ObjectContext.NativeWrappers.GetElement(tRow, sRowArray[0]);
					UntMatrixElementCompareInfo eciRow = new UntMatrixElementCompareInfo(eRow, sRowArray[3]);
					if ((eRow != null) && Matrix.IsRowElementVisible(eRow))
					{
						lRowElements.Add(eciRow);
						// The mapper's index is the visible position and its value the export
						// position: with rows 0,1,2 and row 1 hidden it holds [0,2], so export row
						// 2 becomes visible row 1.
						arRowMapper.Add(iRow);
					}
					RowElementsCompare.Add(eciRow);
					iRow++;
				}
			}

			List<int> arColMapper = new List<int>();
			int iCol = 0;
			foreach (string col in sCols)
			{
				if (col != "")
				{
					string[] sColArray = col.Split(';');
					if (sColArray.Count() != 4)
					{
						throw new UntMatrixCompareException();
					}
					Type tCol = Matrix.GetTypeForLegacyCode(sColArray[1]);
					IElement eCol = ObjectContext.NativeWrappers.GetElement(tCol, sColArray[0]);
					UntMatrixElementCompareInfo eciCol = new UntMatrixElementCompareInfo(eCol, sColArray[3]);
					if ((eCol != null) && Matrix.IsColumnElementVisible(eCol))
					{
						lColElements.Add(eciCol);
						arColMapper.Add(iCol);
					}
					ColumnElementsCompare.Add(eciCol);
					iCol++;
				}
			}

			// This must run while the lists still hold all exported entries, because the exported
			// cells are indexed by those full counts.
			InterpretStringCells(st[1], arRowMapper, arColMapper);

			// The visible lists replace the full ones only after the cells are read. The cell
			// matrix is indexed by the visible positions.
			RowElementsCompare = lRowElements;
			ColumnElementsCompare = lColElements;
		}
		protected void InterpretStringCells(string strCells, List<int> arRowIndex, List<int> arColIndex)
		{
			String[] sCells = strCells.Split('§');
			// Cells are stored row-major over the full exported counts; with 3 columns, export
			// cell (2,1) is entry 2*3+1 = 7.
			this.CellCompareMatrix = new CompareCellData[arRowIndex.Count, arColIndex.Count];
			for (int iRow = 0; iRow < RowElementsCompare.Count; iRow++)
			{
				if (arRowIndex.IndexOf(iRow) >= 0)
				{
					for (int iCol = 0; iCol < ColumnElementsCompare.Count; iCol++)
					{
						if (arColIndex.IndexOf(iCol) >= 0)
						{
							string Cell = sCells[iRow * ColumnElementsCompare.Count + iCol];
							string[] Cell_Item = Cell.Split('|');
							int iTargetRow = arRowIndex.IndexOf(iRow);
							int iTargetCol = arColIndex.IndexOf(iCol);
							// The cell is a struct addressed in the array, so these assignments
							// change the stored cell; DisplayString is the text before the first
							// '|'.
							CellCompareMatrix[iTargetRow, iTargetCol].RawString = Cell;
							CellCompareMatrix[iTargetRow, iTargetCol].DisplayString = Cell_Item[0];
						}
					}
				}
			}
		}

		/// <summary>
		/// A default instance has null strings, unlike the empty strings returned for positions
		/// outside the matrix.
		/// </summary>
		public struct CompareCellData
		{
			public string RawString;
			public string DisplayString;
		}
	}

	internal class UntMatrixClassComparer : IComparer<IElement>
	{
		public UntMatrixEinstellungen Einstellungen { get; set; }
		public UntMatrixClassComparer(UntMatrixEinstellungen einstellungen)
		{
			Einstellungen = einstellungen;
		}
		public int Compare(IElement el1, IElement el2)
		{
			// Both arguments are cast with 'as', so an element that is not an IClass becomes null
			// here.
			IClass kl1 = el1 as IClass;
			IClass kl2 = el2 as IClass;

			if (Einstellungen.Gruppierung == UntMatrixEinstellungen.GruppierungEnum.ABTEILUNGEN)
			{
				// Classes without departments sort after those with one; otherwise the first
				// department's SortKey decides.
				if (kl1.Departments.Count() == 0 && kl2.Departments.Count() == 0) return 0;
				else if (kl1.Departments.Count() == 0) return 1;
				else if (kl2.Departments.Count() == 0) return -1;
				
				if (kl1.Departments.FirstOrDefault().SortKey < kl2.Departments.FirstOrDefault().SortKey) return -1;
				else if (kl1.Departments.FirstOrDefault().SortKey > kl2.Departments.FirstOrDefault().SortKey) return 1;
				return 0;
			}
			else if (Einstellungen.Gruppierung == UntMatrixEinstellungen.GruppierungEnum.STUNDENTAFELN)
			{
				// A class without a lessons table sorts after one that has it.
				if (kl1.LessonsTable == null && kl2.LessonsTable == null) return 0;
				else if (kl1.LessonsTable == null) return 1;
				else if (kl2.LessonsTable == null) return -1;

				if (kl1.LessonsTable.SortKey < kl2.LessonsTable.SortKey) return -1;
				else if (kl1.LessonsTable.SortKey > kl2.LessonsTable.SortKey) return 1;
				return 0;
			}
			else if (kl1.SortKey < kl2.SortKey) return -1;
			else if (kl1.SortKey > kl2.SortKey) return 1;
			return 0;
		}
	}

	/// <summary>
	/// Thrown when the export string's top-level, header or entry field counts differ from what the
	/// parser expects.
	/// </summary>
	public class UntMatrixCompareException : Exception
	{
		public UntMatrixCompareException() : base() { }
	}
}
