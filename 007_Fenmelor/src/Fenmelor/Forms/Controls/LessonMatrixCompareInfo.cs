/*
 * Keeps the comparison matrix's visible row and column elements that have a sibling. It can narrow
 * them by name to the elements shown in the current matrix, then restore them. FilterElements
 * saves the full lists before filtering and RestoreElements puts them back, so the two calls must
 * alternate. Cell data and sums are read directly from the compare controller's view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
	public class LessonMatrixCompareInfo
	{
		protected bool _Filtered;
		protected List<IElement> _RowElementsCompareSave;
		protected List<IElement> _ColumnElementsCompareSave;

		public LessonMatrixController Controller
		{
			get;
			set;
		}

		protected LessonMatrixController CompareController
		{
			get;
			set;
		}

		public List<IElement> RowElementsCompare
		{
			get;
			protected set;
		}

		public List<IElement> ColumnElementsCompare
		{
			get;
			protected set;
		}

		public LessonMatrixCompareInfo(LessonMatrixController controller, LessonMatrixController compareController)
		{
			_Filtered = false;
			Controller = controller;
			CompareController = compareController;

			RowElementsCompare = compareController.VisibleRowElements.Where(el => el.HasSibling()).ToList();
			ColumnElementsCompare = compareController.VisibleColumnElements.Where(el => el.HasSibling()).ToList();
		}

		/// <summary>
		/// Matches by Name, not by reference, like every lookup in this class.
		/// </summary>
		public bool ContainsRowElement(IElement element)
		{
			return RowElementsCompare.Where(e => e.Name == element.Name).Count() > 0;
		}

		public void FilterElements(IList<IElement> RowElements, IList<IElement> ColElements)
		{
			this.FilterRows(RowElements);
			this.FilterColumns(ColElements);
			_Filtered = true;
		}

		/// <summary>
		/// Maps a position in the saved list to the position of the same-named element in the
		/// filtered list. Gives -1 when out of range or filtered out, and reads the saved list, so
		/// FilterElements must run first.
		/// </summary>
		protected int GetFilteredRowIndex(int iRow)
		{
			int result = -1;
			if (iRow < 0 || iRow >= _RowElementsCompareSave.Count())
			{
				return result;
			}
			IElement compEl = this._RowElementsCompareSave[iRow];
			result = RowElementsCompare.FindIndex(el => el.Name == compEl.Name);
			return result;
		}

		protected int GetFilteredColIndex(int iCol)
		{
			int result = -1;
			if (iCol < 0 || iCol >= _ColumnElementsCompareSave.Count())
			{
				return result;
			}
			IElement compEl = this._ColumnElementsCompareSave[iCol];
			result = ColumnElementsCompare.FindIndex(el => el.Name == compEl.Name);
			return result;
		}

		/// <summary>
		/// Copies the current list before replacing it; a second call without RestoreElements would
		/// save an already filtered list.
		/// </summary>
		protected void FilterRows(IList<IElement> elements)
		{
			_RowElementsCompareSave = RowElementsCompare.ToList();
			RowElementsCompare = this._RowElementsCompareSave.Where(el => elements.FirstOrDefault(el2 => el.Name == el2.Name) != null).ToList();
		}

		protected void FilterColumns(IList<IElement> elements)
		{
			_ColumnElementsCompareSave = ColumnElementsCompare.ToList();
			ColumnElementsCompare = this._ColumnElementsCompareSave.Where(el => elements.FirstOrDefault(el2 => el.Name == el2.Name) != null).ToList();
		}

		public void RestoreElements()
		{
			RestoreRows();
			RestoreColumns();
			_Filtered = false;
		}

		/// <summary>
		/// Clears the saved list, so the index helpers have nothing to read until the next filter.
		/// </summary>
		protected void RestoreRows()
		{
			if(_RowElementsCompareSave != null)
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

		public object GetCompareSum(int iRow)
		{
			return this.CompareController.View.GetSumForRow(iRow);
		}

		public LessonMatrixCellData GetCompareCellData(int iRow, int iCol)
		{
			return CompareController.View.GetMatrixCellData(iRow, iCol);
		}
	}
}
