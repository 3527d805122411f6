/*
 * Declares what the lesson matrix screen exposes to its logic. It has a matrix grid, a lesson grid
 * and a coupling grid, each with its own font setter. Rows and columns are addressed by int index,
 * and their header elements and visibilities are chosen by LessonMatrixDataTypeEnum. Further
 * groups cover printing, row and column sums, compare mode and marking differences, drawing
 * suspension, and saving and restoring the selection.
 */
using System.Collections.Generic;
using Fenmelor.DataModel;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;

namespace Fenmelor.Forms.Controls
{
    public interface ILessonMatrixView
    {
        /// <summary>
        /// Rows and Cols give the grid size, while CurrentRow and CurrentCol give the cell position
        /// as plain ints.
        /// </summary>
        int Rows { get; }
        int Cols { get; }

        int CurrentRow { get; }
        int CurrentCol { get; }

        void AddElementsToComboBox(IElement[] elements);
        void AdjustRowHeights();
        void AutoSizeFixedCols();

        void ChangeMatrixGridFont(System.Drawing.Font font);
        void ChangeLessonGridFont(Font font);
        void ChangeCouplingGridFont(System.Drawing.Font font);

        void EndCompareMode();

        string GetCellText(int Row, int Col);
        /// <summary>
        /// GetCellText returns a display string, while GetCellValue returns the untyped cell object
        /// for the same row and column.
        /// </summary>
        object GetCellValue(int Row, int Col);

        /// <summary>
        /// Both the form element arrays and the visibility maps are keyed by the data type, so each
        /// of teachers, classes and subjects can keep its own set.
        /// </summary>
        IElement[] GetColumnFormElements(LessonMatrixDataTypeEnum type);
        /// <summary>
        /// Maps a string key to a visibility flag for the given data type.
        /// </summary>
        Dictionary<string, bool> GetColumnVisibilities(LessonMatrixDataTypeEnum type);
        LessonMatrixCellData GetMatrixCellData(int iRow, int iCol);
        int GetMatrixCurrentColumn();
        int GetMatrixCurrentRow();

        int GetMatrixPrintRows();
        int GetMatrixPrintCols();

        IElement[] GetRowFormElements(LessonMatrixDataTypeEnum type);
        Dictionary<string, bool> GetRowVisibilities(LessonMatrixDataTypeEnum type);

        ILessonTT GetSelectedCoupling();
        ISchedulingUnit GetSelectedLesson();

        /// <summary>
        /// Sums travel as object in both directions, so the caller and the view must agree on the
        /// boxed type.
        /// </summary>
        object GetSumForRow(int iRow);

        bool HasCellDifferencesSumCol(int iRow);

        bool IsColumnVisible(int iCol);
        /// <summary>
        /// Print inclusion is asked per row and per column separately from on-screen visibility.
        /// </summary>
        bool IsPrintCol(int iCol);
        bool IsPrintRow(int iRow);
        bool IsRowVisible(int iRow);

        void MakeAllRowsColumnsVisible();
        void MarkCellsWithCoupling(LessonMatrixCellData data);
        void MarkDifference(int iRow, int iCol);

        void NormalizeLayout();

        /// <summary>
        /// PopulateCellData and SetMatrixCellData both take a row, a column and a
        /// LessonMatrixCellData, and GetMatrixCellData reads one back by the same indexes.
        /// </summary>
        void PopulateCellData(int iRow, int iCol, LessonMatrixCellData data);
        void PopulateCompareCell(int iRow, int iCol);
        void PopulateLessonGrid(LessonMatrixCellData data);
        void PopulateMatrixHeadlineRow(IEnumerable<IElement> elements);
        void PopulateMatrixHeadlineColumn(IEnumerable<IElement> elements);

        void ResumeDrawing();
        void RestoreSelection();
        void SaveCurrentSelection();

        /// <summary>
        /// Takes a WinForms Control, so any editor control can be supplied for the row or column
        /// selection.
        /// </summary>
        void SetColumnEditor(Control editor);
        void SetColumnVisible(int iCol, bool bVisible);
        void SetFilterCheckboxChecked(bool bChecked);
        void SetFilterCheckboxVisible(bool bVisible);
        void SetFilterText(string sFilterText);
        void SetFormElements(LessonMatrixDataTypeEnum type, IElement[] elements);
        void SetMatrixColumnWidth(int ColumnWidth);
        void SetMatrixCellData(int iRow, int iCol, LessonMatrixCellData data);
        void SetProposalCheckboxChecked(bool bChecked);
        void SetProposalCheckboxVisible(bool bVisible);
        void SetRowEditor(Control editor);
        void SetRowVisible(int iRow, bool bVisible);
        void SetSelectedColumnType(LessonMatrixDataTypeEnum type);
        void SetSelectedFormType(LessonMatrixDataTypeEnum type);
        void SetSumForColumn(int iCol, object sum);

        void SetSumForRow(int iRow, object sum);


        void SetSumSymbol();
        void StartCompareMode();
        void SuspendDrawing();
        /// <summary>
        /// Two overloads let the view be synchronized either from a scheduling unit or from a
        /// single element.
        /// </summary>
        void Synchronize(ISchedulingUnit lesson);
        void Synchronize(IElement currentElement);

    }
}
