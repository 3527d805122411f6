/*
 * Decides which elements become the matrix's rows and columns, fills the grid in a fixed order,
 * and then hides or resizes lines. SetZeilen reads the row form's visibility choices and passes
 * the chosen elements through the filter step. The filter step keeps only elements that have a
 * non-empty cell against one of the filter elements on the other axis. PopulateMatrixNormal copies
 * the new row and column lists into VisibleRowElements and VisibleColumnElements and fills
 * headers, cells, sums and widths. AfterPopulate then hides duplicate group lines and compare
 * lines with no differences, and sets row heights last. The other members match lessons against
 * row and column elements, read the grid selection and post notifications.
 */
using Fenmelor.DataModel;
using Fenmelor.Forms.UntisGrid;
using Fenmelor.Lingua;
using Fenmelor.Notification;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace Fenmelor.Forms.Controls
{
    public partial class UntMatrix : UntisUserControl
    {
        /// <summary>
        /// Joins the names of the filter row elements and then the filter column elements with ", "
        /// and appends them in parentheses to the localized checkbox label. For example, rows A and
        /// B plus column C give "label (A, B, C)". With no filter elements the checkbox shows only
        /// the bare label.
        /// </summary>
        private void UpdateFilterText()
        {
            string filters = "";
            foreach (IElement element in FilterRowElements)
            {
                if (filters != "")
                {
                    filters += ", ";
                }
                filters += GetElementNameForFilter(element);
            }
            foreach (IElement element in FilterColumnElements)
            {
                if (filters != "")
                {
                    filters += ", ";
                }
                filters += GetElementNameForFilter(element);
            }
            if (filters != "")
            {
                this.filterCheckbox.Text = LingNet.Instance.Txt(61135, 1) + " (" + filters + ")";
            }
            else
            {
                this.filterCheckbox.Text = LingNet.Instance.Txt(61135, 1);
            }
        }
        /// <summary>
        /// Keeps a column element if it is itself a filter column element, or if at least one
        /// filter row element has a non-empty cell in its column. Despite its name, toInclude turns
        /// false exactly when such a cell is found, and only those elements are added. The input
        /// list comes back unchanged when filter mode is off or there are no filter row elements.
        /// </summary>
        private List<IElement> ApplyFilterToColumns(List<IElement> visibleElements)
        {
            if (!Einstellungen.FilterModus)
            {
                return visibleElements;
            }
            if (FilterRowElements.Count == 0)
            {
                return visibleElements;
            }
            List<IElement> toReturn = new List<IElement>();
            foreach (IElement element in visibleElements)
            {
                bool toInclude = true;
                if (FilterColumnElements.Contains(element))
                {
                    toReturn.Add(element);
                    continue;
                }
                int column = GetColumnIndex(element);
                foreach (IElement rowElement in FilterRowElements)
                {
                    int row = GetRowIndex(rowElement);
                    UntMatrixCellData cellData = GetMatrixCellData(row, column);
                    // A cell counts as occupied only when its text is non-blank after trimming, so
                    // a cell that holds only whitespace does not keep the column.
                    if (cellData != null && cellData.ToString().Trim() != "")
                    {
                        toInclude = false;
                        break;
                    }
                }
                if (!toInclude)
                {
                    toReturn.Add(element);
                }
            }
            return toReturn;
        }
        /// <summary>
        /// Mirrors ApplyFilterToColumns with the axes swapped. A row survives if it is a filter row
        /// element or has a non-blank cell in any filter column. Only two paths sort the result:
        /// filter mode off, and a filtered list. When filter mode is on but there are no filter
        /// column elements, the list is returned unsorted.
        /// </summary>
        private List<IElement> ApplyFilterToRows(List<IElement> visibleElements)
        {
            if (!Einstellungen.FilterModus)
            {
                SortElementsIfNecessary(visibleElements);
                return visibleElements;
            }
            if (FilterColumnElements.Count == 0)
            {
                return visibleElements;
            }
            List<IElement> toReturn = new List<IElement>();
            foreach (IElement element in visibleElements)
            {
                bool toInclude = true;
                if (FilterRowElements.Contains(element))
                {
                    toReturn.Add(element);
                    continue;
                }
                int row = GetRowIndex(element);
                foreach (IElement columnElement in FilterColumnElements)
                {
                    int column = GetColumnIndex(columnElement);
                    UntMatrixCellData cellData = GetMatrixCellData(row, column);
                    if (cellData != null && cellData.ToString().Trim() != "")
                    {
                        toInclude = false;
                        break;
                    }
                }
                if (!toInclude)
                {
                    toReturn.Add(element);
                }
            }
            SortElementsIfNecessary(toReturn);
            return toReturn;
        }
        /// <summary>
        /// Sorts the list in place, and only when grouping is active and the first element is a
        /// class. The type of the whole list is judged from element 0, so the list is assumed to
        /// hold one element type. Lists of teachers or subjects are left in their existing order.
        /// </summary>
        private void SortElementsIfNecessary(List<IElement> elements)
        {
            if (elements.Count() == 0)
            {
                return;
            }
            if(Einstellungen.Gruppierung == UntMatrixEinstellungen.GruppierungEnum.KEINE_GRUPPIERUNG)
            {
                return;
            }

			// the default sorting in untis follows the grouping because it seems to be the normal expectation
            IClass firstClass = (elements[0] as IClass);
            if (firstClass != null)
            {
                UntMatrixClassComparer comparer = new UntMatrixClassComparer(Einstellungen);
                elements.Sort(comparer);
            }
        }
        /// <summary>
        /// The order of calls matters. The column and row setup fills NewVisible*Elements before
        /// they are copied into the Visible* lists. Cells must be set before the sums are
        /// calculated. AfterPopulate comes last because its hiding steps read the cell data just
        /// written.
        /// </summary>
        private void PopulateMatrixNormal()
        {
            SetSpalten(Einstellungen.SpaltenArt);
            SetZeilen(Einstellungen.ZeilenArt);

            ((UntisSimpleGrid)matrixGrid)[0, 1] = SpaltenForm.ToString();
            ((UntisSimpleGrid)matrixGrid)[1, 0] = ZeilenForm.ToString();

            // From here on VisibleColumnElements and VisibleRowElements are the lists that
            // GetColumnIndex and GetRowIndex, the visibility checks and the selection helpers rely
            // on.
            VisibleColumnElements = NewVisibleColumnElements;
            VisibleRowElements = NewVisibleRowElements;

            SetUntMatrixHoricontal(VisibleColumnElements);
            SetUntMatrixVertical(VisibleRowElements);
            SetZellen();

            CalculateSumCol();
            CalculateSumRow();

            // set widths
            ((UntisSimpleGrid)matrixGrid).AutoSizeColumn(0, true, false);
            ((UntisSimpleGrid)matrixGrid).AutoSizeColumn(1, true, false);
            // A fixed width from the settings is applied after the header columns were auto-sized.
            // It overrides only the data columns from StartCol onward.
            SetMatrixColumnWidth(Einstellungen.GridColumnWidth);

            AfterPopulate();
        }
        /// <summary>
        /// A width of zero or less leaves the data columns at their current widths. Any positive
        /// value is applied to every column from StartCol to the last one.
        /// </summary>
        private void SetMatrixColumnWidth(int ColumnWidth)
        {
            if (ColumnWidth <= 0)
            {
                return;
            }
            for (int iCol = StartCol; iCol < ((UntisSimpleGrid)matrixGrid).Cols; iCol++)
            {
                ((UntisSimpleGrid)matrixGrid).SetColumnWidth(iCol, ColumnWidth);
            }
        }
        /// <summary>
        /// Resets the border of every data cell. Header rows and columns before StartRow and
        /// StartCol are not touched.
        /// </summary>
        private void ClearBorders()
        {
            for (int iRow = StartRow; iRow < ((UntisSimpleGrid)matrixGrid).Rows; iRow++)
            {
                for (int iCol = StartCol; iCol < ((UntisSimpleGrid)matrixGrid).Cols; iCol++)
                {
                    ((UntisSimpleGrid)matrixGrid).ResetCellBorder(iRow, iCol);
                }
            }
        }
        /// <summary>
        /// Highlights every cell that contains one of the lessons in the given cell data, using a
        /// 2-pixel blue border. Borders from an earlier call are cleared first, even when data is
        /// null, so calling with null simply removes all marks.
        /// </summary>
        private void MarkCellsWithCoupling(UntMatrixCellData data)
        {
            ClearBorders();
            if(data == null || data.Lessons == null)
            {
                return;
            }
            foreach(ILesson lesson in data.Lessons)
            {
                IParentLesson parentLsn = lesson as IParentLesson;
                // A parent lesson with fewer than two couplings is not marked. Lessons that are
                // not parent lessons always go on to be marked.
                if(parentLsn != null && parentLsn.Couplings.Count() < 2)
                {
                    continue;
                }
                // For each remaining lesson the whole data area is scanned, so the work grows with
                // lessons times rows times columns.
                for (int iRow = StartRow; iRow < ((UntisSimpleGrid)matrixGrid).Rows; iRow++)
                {
                    for (int iCol = StartCol; iCol < ((UntisSimpleGrid)matrixGrid).Cols; iCol++)
                    {
                        UntMatrixCellData lessonCell = ((UntisSimpleGrid)matrixGrid)[iRow, iCol] as UntMatrixCellData;
                        if(lessonCell == null)
                            continue;
                        if(lessonCell.ContainsLesson(lesson)) {
                            ((UntisSimpleGrid)matrixGrid).SetCellBorder(iRow, iCol, 2, System.Drawing.Color.Blue);
                        }
                    }
                }
            }
        }

        #region Events
        /// <summary>
        /// The notifications below do nothing while CanNotify is false. Each one posts the lesson
        /// or element cast to an entity, with this control as sender, so listeners can tell changes
        /// that came from the matrix itself.
        /// </summary>
        private void NotifyLessonSelected(ILesson lesson)
        {
            if (!CanNotify || lesson == null)
            {
                return;
            }
            NotificationCenter.Instance.EntityNotifications.Post(lesson as Model.Administration.IEntity, CausingAction.Selected, this);
        }
        private void NotifyLessonChanged(ILesson lesson)
        {
            if (!CanNotify || lesson == null)
            {
                return;
            }
            NotificationCenter.Instance.EntityNotifications.Post(lesson as Model.Administration.IEntity, CausingAction.Altered, this);
        }
        private void NotifyLessonDeleted(ILesson lesson)
        {
            if (!CanNotify || lesson == null)
            {
                return;
            }
            NotificationCenter.Instance.EntityNotifications.Post(lesson as Model.Administration.IEntity, CausingAction.Deleted, this);
        }
        private void NotifyElementSelected(IElement element)
        {
            if (!CanNotify || element == null)
            {
                return;
            }
            NotificationCenter.Instance.EntityNotifications.Post(element as Model.Administration.IEntity, CausingAction.Selected, this);
        }
        /// <summary>
        /// Modified is set only inside the CanNotify guard. While notifications are suppressed,
        /// settings changes are therefore neither broadcast nor flagged as modified.
        /// </summary>
        private void NotifiyEinstellungenChanged()
        {
            if (!CanNotify)
            {
                return;
            }
            Einstellungen.Modified = true;
            NotificationCenter.Instance.CustomNotifications.Post(CUSTOM_NOTIFICATION_EINSTELLUNGEN_CHANGED, CausingAction.Altered, Einstellungen, this);
        }
        /// <summary>
        /// Resolves grid coordinates to their row and column elements and delegates to the
        /// element-based overload.
        /// </summary>
        private bool LessonMatchesRowCol(ILesson lesson, int iRow, int iCol)
        {
            IElement rowElement = GetRowElement(iRow);
            IElement colElement = GetColumnElement(iCol);
            return LessonMatchesRowCol(lesson, rowElement, colElement);
        }
        private void CleanSubjectGroups()
        {
            if (Einstellungen.Fachgruppen)
            {
                if (HoricontalType == EntityType.FACH || VerticalType == EntityType.FACH)
                {
                    List<String> subjectGroups = new List<String>();
                    bool rowBool = true;
                    int iFirst = StartRow;
                    // Rows are assumed to be the subject axis unless the horizontal type is
                    // subject. iFirst tracks the grid index that matches each element, starting at
                    // StartRow or StartCol.
                    List<IElement> elements = VisibleRowElements;
                    if (HoricontalType == EntityType.FACH)
                    {
                        elements = VisibleColumnElements;
                        rowBool = false;
                        iFirst = StartCol;
                    }
                    foreach (IElement element in elements)
                    {
                        ISubject subject = element as ISubject;
                        if (subject.SubjectGroup != "")
                        {
                            if (subjectGroups.IndexOf(subject.SubjectGroup) >= 0)
                            {
                                //set visible false
                                if (rowBool)
                                    ((UntisSimpleGrid)matrixGrid).SetRowVisible(iFirst, false);
                                else
                                    ((UntisSimpleGrid)matrixGrid).SetColumnVisible(iFirst, false);
                            }
                            else
                            {
                                subjectGroups.Add(subject.SubjectGroup);
                            }
                        }
                        // The index advances for every element, hidden or not, so it stays aligned
                        // with the grid lines.
                        iFirst++;
                    }
                }
            }
        }
        /// <summary>
        /// Hides every class line after the first one of the same group, which is either the first
        /// department or the lessons table, depending on the grouping setting. With no grouping, or
        /// when a class has no department, groupingElement stays null. A null group is recorded but
        /// never matches the null check, so such lines are never hidden.
        /// </summary>
        private void CleanClassGrouping()
        {
            if (HoricontalType == EntityType.KLASSE || VerticalType == EntityType.KLASSE)
            {
                List<IEntity> classGroups = new List<IEntity>();
                bool rowBool = true;
                int iFirst = StartRow;
                List<IElement> elements = VisibleRowElements;
                if (HoricontalType == EntityType.KLASSE)
                {
                    elements = VisibleColumnElements;
                    rowBool = false;
                    iFirst = StartCol;
                }

                foreach (IElement element in elements)
                {
                    IClass aClass = element as IClass;
                    IEntity groupingElement = null;
                    if (Einstellungen.Gruppierung == UntMatrixEinstellungen.GruppierungEnum.ABTEILUNGEN)
                    {
                        if(aClass.Departments != null && aClass.Departments.Count() > 0)
                        {
                            groupingElement = aClass.Departments.First();
                        }
                    }
                    else if(Einstellungen.Gruppierung == UntMatrixEinstellungen.GruppierungEnum.STUNDENTAFELN)
                    {
                        groupingElement = aClass.LessonsTable;
                    }
                    // Groups are compared with IndexOf, so two classes fall in the same group only
                    // when their department or lessons-table objects compare equal.
                    if(groupingElement != null && classGroups.IndexOf(groupingElement) >= 0)
                    {
                        if (rowBool)
                            ((UntisSimpleGrid)matrixGrid).SetRowVisible(iFirst, false);
                        else
                            ((UntisSimpleGrid)matrixGrid).SetColumnVisible(iFirst, false);
                    }
                    else
                    {
                        classGroups.Add(groupingElement);
                    }
                    iFirst++;
                }
            }
        }
        /// <summary>
        /// Resets every data row and column to visible. Hiding done by an earlier population
        /// therefore does not carry over before the clean steps run again.
        /// </summary>
        private void MakeAllRowsColumnsVisible()
        {
            for(int i=StartRow; i < ((UntisSimpleGrid)matrixGrid).Rows; i++)
            {
                ((UntisSimpleGrid)matrixGrid).SetRowVisible(i, true);
            }
            for (int i = StartCol; i < ((UntisSimpleGrid)matrixGrid).Cols; i++)
            {
                ((UntisSimpleGrid)matrixGrid).SetColumnVisible(i, true);

            }
        }
        /// <summary>
        /// Visibility is reset first so that each clean step starts from a full grid. Row heights
        /// come last because AdjustRowHeights skips rows the clean steps have just hidden.
        /// </summary>
        private void AfterPopulate()
        {
            MakeAllRowsColumnsVisible();
            CleanSubjectGroups();
            CleanClassGrouping();
            CleanEqualRowsColsCompare();
            AdjustRowHeights();
        }
        /// <summary>
        /// The height of header row 0 is the base height. In single-line mode every visible data
        /// row is set to that height. In multiline mode a row gets the base height times the
        /// largest RowCount of its cells; for example, a base of 18 and a maximum of 3 give 54.
        /// Rows whose cells all have a RowCount of 1 or less keep their current height.
        /// </summary>
        private void AdjustRowHeights()
        {
            int rowHeight = ((UntisSimpleGrid)matrixGrid).GetRowHeight(0);
            for (int i=StartRow ;i < ((UntisSimpleGrid)matrixGrid).Rows; i++)
            {
                if(!((UntisSimpleGrid)matrixGrid).IsRowVisible(i))
                {
                    continue;
                }
                if(!Einstellungen.MatrixMehrzeilig)
                {
                    ((UntisSimpleGrid)matrixGrid).SetRowHeight(i, rowHeight);
                    continue;
                }
                int maxRow = 1;
                for(int iCol = StartCol ; iCol < ((UntisSimpleGrid)matrixGrid).Cols; iCol++)
                {
                    UntMatrixCellData data = ((UntisSimpleGrid)matrixGrid)[i,iCol] as UntMatrixCellData;
                    if(data == null)
                    {
                        continue;
                    }
                    int cells = data.RowCount;
                    if(cells > maxRow)
                    {
                        maxRow = data.RowCount;
                    }
                }
                if(maxRow <= 1)
                {
                    continue;
                }
                ((UntisSimpleGrid)matrixGrid).SetRowHeight(i, rowHeight * maxRow);
            }
        }
        /// <summary>
        /// Acts only in compare mode with at least one "show only different" option set. Columns
        /// and then rows that contain no cell with differences are hidden, on top of any hiding
        /// done by the group clean steps.
        /// </summary>
        private void CleanEqualRowsColsCompare()
        {
            if(!CompareMode)
            {
                return;
            }
            if(!CompareEinstellungen.ShowOnlyDifferentCols && !CompareEinstellungen.ShowOnlyDifferentRows)
            {
                return;
            }
            if(CompareEinstellungen.ShowOnlyDifferentCols)
            {
                //Remove columns that don't contain cells with differences from visible
                for(int iCol = StartCol ; iCol < ((UntisSimpleGrid)matrixGrid).Cols; iCol ++)
                {
                    if(!ColumnContainsDifferences(iCol))
                    {
                        ((UntisSimpleGrid)matrixGrid).SetColumnVisible(iCol, false);
                    }
                }
            }
            if (CompareEinstellungen.ShowOnlyDifferentRows)
            {
                //Remove rows that don't contain cells with differences from visible
                for (int iRow = StartRow; iRow < ((UntisSimpleGrid)matrixGrid).Rows; iRow++)
                {
                    if (!RowContainsDifferences(iRow))
                    {
                        ((UntisSimpleGrid)matrixGrid).SetRowVisible(iRow, false);
                    }
                }
            }
        }
        /// <summary>
        /// Scans row by row from the top left and moves the grid cursor to the first cell that
        /// contains the lesson. If no cell matches, the current position is left unchanged.
        /// </summary>
        private void SelectFirstCellThatMatches(ILesson lesson)
        {
            for (int iRow = StartRow; iRow < ((UntisSimpleGrid)matrixGrid).Rows; iRow++)
            {
                for (int iCol = StartCol; iCol < ((UntisSimpleGrid)matrixGrid).Cols; iCol++)
                {
                    UntMatrixCellData cell = ((UntisSimpleGrid)matrixGrid)[iRow, iCol] as UntMatrixCellData;
                    if(cell != null && cell.ContainsLesson(lesson))
                    {
                        ((UntisSimpleGrid)matrixGrid).Row = iRow;
                        ((UntisSimpleGrid)matrixGrid).Col = iCol;
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// In department grouping, a class that has departments matches a lesson only when the
        /// lesson's department is the class's first department. In lessons-table grouping, a class
        /// with a table matches when any class of the lesson shares that table. In every other
        /// case, including a class with no department or no table, it falls back to the class being
        /// a direct resource of the lesson.
        /// </summary>
        private bool LessonMatchesClass(ILesson lesson, IClass aClass)
        {
            if(Einstellungen.Gruppierung == UntMatrixEinstellungen.GruppierungEnum.ABTEILUNGEN)
            {
                //using departments
                if(aClass.Departments.Count() > 0)
                {
                    IDepartment department = aClass.Departments.FirstOrDefault();
                    if(lesson.Department == department)
                    {
                        return true;
                    }
                    return false;
                }
            } 
            else if (Einstellungen.Gruppierung == UntMatrixEinstellungen.GruppierungEnum.STUNDENTAFELN)
            {
                //using class stundentafel
                if (aClass.LessonsTable != null)
                {
                    IEnumerable<IClass> classesinLesson = lesson.GetClasses();
                    IEnumerable<IClass> matchingClasses = classesinLesson.Where(c => c.LessonsTable == aClass.LessonsTable);
                    return matchingClasses.Count() > 0;
                }
            }
            return lesson.SchedulableResources.Contains(aClass);
        }

        /// <summary>
        /// Maps an element to a one-letter type code, checked in the order class, teacher, subject.
        /// An object implementing more than one of these gets the first match. Any other type gives
        /// a space.
        /// </summary>
        private char GetElementLegacyCode(IElement element)
        {
            if (typeof(IClass).IsAssignableFrom(element.GetType()))
            {
                return 'K';
            }
            else if (typeof(ITeacher).IsAssignableFrom(element.GetType()))
            {
                return 'L';
            }
            else if (typeof(ISubject).IsAssignableFrom(element.GetType()))
            {
                return 'F';
            }
            return ' ';
        }
        /// <summary>
        /// Inverse of GetElementLegacyCode for the three known codes. Any other string, including a
        /// space, gives typeof(Object).
        /// </summary>
        internal Type GetTypeForLegacyCode(string Code)
        {
            if(Code == "K")
            {
                return typeof(IClass);
            } else if (Code == "L")
            {
                return typeof(ITeacher);
            } else if (Code == "F")
            {
                return typeof(ISubject);
            }
            return typeof(Object);
        }
        /// <summary>
        /// Membership is tested with ==, which for interface-typed references is reference
        /// identity, so an equal but different object counts as not visible.
        /// </summary>
        internal bool IsRowElementVisible(IElement element)
        {
            return VisibleRowElements.FindIndex(el => el == element) >= 0;
        }
        internal bool IsColumnElementVisible(IElement element)
        {
            return VisibleColumnElements.FindIndex(el => el == element) >= 0;
        }
        #endregion

        #region Public

        /// <summary>
        /// Column 1 is handled as the sum column. In the other columns a compare cell has no data
        /// of its own and reads the difference flag from the cell one row above it, while an
        /// original cell reads its own flag.
        /// </summary>
        internal bool HasCellDifferences(int Row, int Col)
        {
            if(Col == 1)
            {
                return HasCellDifferencesSumCol(Row);
            }
            if (!IsCompareCell(Row, Col))
            {
                UntMatrixCellData cellData = GetMatrixCellData(Row, Col);
                if (cellData == null)
                {
                    return false;
                }
                return cellData.ContainsDifferences;
            }
            else
            {
                UntMatrixCellData cellData = GetMatrixCellData(Row-1, Col);
                if (cellData == null)
                {
                    return false;
                }
                return cellData.ContainsDifferences;
            }
        }
        /// <summary>
        /// An original row holds the sum as a double, and the compare row below it holds the sum as
        /// a string; for a compare row the roles are reversed. For example, 12.0 above "10" parses
        /// to 10 and reports a difference. A missing or unparsable string leaves its value at 0.
        /// </summary>
        internal bool HasCellDifferencesSumCol(int iRow)
        {
            double firstval = 0d;
            double secondval = 0d;
            if (!IsCompareCell(iRow, 1))
            {
                // The direct cast assumes the original row's sum cell holds a boxed double.
                firstval = (double)((UntisSimpleGrid)matrixGrid)[iRow, 1];
                string compareStr = ((UntisSimpleGrid)matrixGrid)[ iRow + 1, 1] as string;
                if (compareStr != null) double.TryParse(compareStr, out secondval);
            } else
            {
                string firstValStr = ((UntisSimpleGrid)matrixGrid)[ iRow, 1] as string;
                if(firstValStr != null) double.TryParse( firstValStr, out firstval );
                secondval = (double)((UntisSimpleGrid)matrixGrid)[ iRow-1, 1];
            }
            if (firstval != secondval)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A selection of one cell, or none, yields all visible rows. A larger selection yields the
        /// element of each row from Row1 to RowN, so the caller gets only the selected span.
        /// </summary>
        public List<IElement> GetVisibleRowElements()
        {
            GridSelection selection = ((UntisSimpleGrid)matrixGrid).Selection;
            if (selection.SelectedRange.Count == 0)
            {
                return VisibleRowElements;
            }
            Range range = selection.SelectedRange[0];
            if (range.RowCount == 1 && selection.SelectedRange[0].ColumnCount == 1)
            {
                return VisibleRowElements;
            }
            List<IElement> toReturn = new List<IElement>();
            for (int i = selection.SelectedRange[0].Row1; i <= selection.SelectedRange[0].RowN; i++)
            {
                toReturn.Add(GetRowElement(i));
            }
            return toReturn;
        }
        /// <summary>
        /// Uses the same rule as GetVisibleRowElements, but returns the elements of columns Col1 to
        /// ColN for a selection larger than one cell.
        /// </summary>
        public List<IElement> GetVisibleColumnElements()
        {
            GridSelection selection = ((UntisSimpleGrid)matrixGrid).Selection;
            if (selection.SelectedRange.Count == 0)
            {
                return VisibleColumnElements;
            }
            Range range = selection.SelectedRange[0];
            if (range.RowCount == 1 && selection.SelectedRange[0].ColumnCount == 1)
            {
                return VisibleColumnElements;
            }
            List<IElement> toReturn = new List<IElement>();
            for (int i = selection.SelectedRange[0].Col1; i <= selection.SelectedRange[0].ColN; i++)
            {
                toReturn.Add(GetColumnElement(i));
            }
            return toReturn;
        }
        /// <summary>
        /// A null element never matches. With subject groups on, a subject that has a group matches
        /// any lesson carrying that group, not just the subject itself. Classes go through the
        /// grouping-aware LessonMatchesClass, and every other element is looked up among the
        /// lesson's schedulable resources.
        /// </summary>
        public bool LessonMatchesElement(ILesson lesson, IElement element)
        {
            if(element == null)
            {
                return false;
            }
            bool toReturn = false;
            if (element is ISubject)
            {
                ISubject subject = element as ISubject;
                if (Einstellungen.Fachgruppen && subject.SubjectGroup != "")
                {
                    toReturn = lesson.HasSubjectGroup(subject.SubjectGroup);
                }
                else
                {
                    toReturn = lesson.HasSubject(subject);
                }
            }
            else if (element is IClass)
            {
                IClass aClass = element as IClass;
                toReturn = LessonMatchesClass(lesson, aClass);
            }
            else
            {
                ISchedulableResource elementResource = element as ISchedulableResource;
                toReturn = lesson.SchedulableResources.Contains(elementResource);
            }
            return toReturn;
        }

        /// <summary>
        /// A lesson belongs to a cell only when it matches both the row and the column element. The
        /// column test is skipped once the row fails.
        /// </summary>
        public bool LessonMatchesRowCol(ILesson lesson, IElement rowEl, IElement colEl)
        {
            bool rowBool = LessonMatchesElement(lesson, rowEl);
            if (!rowBool)
            {
                return false;
            }
            bool colBool = LessonMatchesElement(lesson, colEl);
            if (!colBool)
            {
                return false;
            }
            return true;
        }

        public void CloseComboBox()
        {
            jalleRia1.CloseComboBox();
        }

        public void PopulateUntGrid()
        {
            RefreshUntGrid();
        }

        /// <summary>
        /// Returns the first element listed in the cell under the grid cursor. It returns null for
        /// a negative cursor position, a non-data cell or a cell with no elements.
        /// </summary>
        public IElement GetCurrentCellElement()
        {
            int row = ((UntisSimpleGrid)matrixGrid).Row;
            int col = ((UntisSimpleGrid)matrixGrid).Col;
            if (row < 0 || col < 0)
            {
                return null;
            }
            UntMatrixCellData cellData = ((UntisSimpleGrid)matrixGrid)[row, col] as UntMatrixCellData;
            if (cellData == null)
            {
                return null;
            }
            if (cellData.Elements == null || cellData.Elements.Count() == 0)
            {
                return null;
            }
            return cellData.Elements[0];
        }

        /// <summary>
        /// Returns the one entity type that is on neither axis, because cells show that third type.
        /// For example, teachers against classes gives subject, and teachers against subjects gives
        /// class. Two axes of the same type, or an unknown type, give UNDEFINED.
        /// </summary>
        public EntityType GetCellType()
        {
            if(HoricontalType == EntityType.LEHRER || VerticalType == EntityType.LEHRER)
            {
                if(HoricontalType == EntityType.KLASSE || VerticalType == EntityType.KLASSE)
                {
                    return EntityType.FACH;
                }
            }
            if (HoricontalType == EntityType.LEHRER || VerticalType == EntityType.LEHRER)
            {
                if (HoricontalType == EntityType.FACH || VerticalType == EntityType.FACH)
                {
                    return EntityType.KLASSE;
                }
            }
            if (HoricontalType == EntityType.FACH || VerticalType == EntityType.FACH)
            {
                if (HoricontalType == EntityType.KLASSE || VerticalType == EntityType.KLASSE)
                {
                    return EntityType.LEHRER;
                }
            }
            return EntityType.UNDEFINED;
        }
        public void SetZellen()
        {
            SetZellen(GetCellType());
        }

        /// <summary>
        /// The teacher comes from the current row when rows are teachers, otherwise from the
        /// current column when columns are teachers. GetClassOrSubjectForLessonProposal takes the
        /// opposite axis, so together they describe the cell under the cursor.
        /// </summary>
        public ITeacher GetTeacherForLessonProposal()
        {
            if (Einstellungen.ZeilenArt == EntityType.LEHRER)
            {
                return GetRowElement(((UntisSimpleGrid)matrixGrid).Row) as ITeacher;
            }
            if (Einstellungen.SpaltenArt == EntityType.LEHRER)
            {
                return GetColumnElement(((UntisSimpleGrid)matrixGrid).Col) as ITeacher;
            }
            return null;
        }

        public IElement GetClassOrSubjectForLessonProposal()
        {
            if (Einstellungen.ZeilenArt == EntityType.LEHRER)
            {
                return GetColumnElement(((UntisSimpleGrid)matrixGrid).Col);
            }
            if (Einstellungen.SpaltenArt == EntityType.LEHRER)
            {
                return GetRowElement(((UntisSimpleGrid)matrixGrid).Row);
            }
            return null;
        }
        /// <summary>
        /// True exactly when neither axis shows teachers, since it is the negation of
        /// IsProposalLessons.
        /// </summary>
        public bool IsProposalTeachers()
        {
            return !IsProposalLessons();
        }
        public bool IsProposalLessons()
        {
            if (Einstellungen.ZeilenArt == EntityType.LEHRER || Einstellungen.SpaltenArt == EntityType.LEHRER)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the row list from the form's sorted elements of the given type. An element counts
        /// as chosen only when its name is in the visibility map with the value true. Any other
        /// type returns early and leaves NewVisibleRowElements as it was.
        /// </summary>
        public void SetZeilen(EntityType type)
        {
            Dictionary<string, bool> visibilities = new Dictionary<string, bool>();
            IElement[] elements = null;
            string selectedTypeText;
            if (type == EntityType.LEHRER)
            {
                visibilities = ZeilenForm.Elements[LehrerText].Visibility;
                elements = ZeilenForm.Elements[LehrerText].SortedElements;
                selectedTypeText = m_bezeichnungLehrer;
            }
            else if (type == EntityType.KLASSE)
            {
                visibilities = ZeilenForm.Elements[KlassenText].Visibility;
                elements = ZeilenForm.Elements[KlassenText].SortedElements;
                selectedTypeText = m_bezeichnungKlasse;
            }
            else if (type == EntityType.FACH)
            {
                visibilities = ZeilenForm.Elements[FachText].Visibility;
                elements = ZeilenForm.Elements[FachText].SortedElements;
                selectedTypeText = m_bezeichnungFach;
            }
            else
            {
                return;
            }
            List<IElement> selectedElements = new List<IElement>();
            bool allVisible = true;
            foreach (IElement element in elements)
            {
                if (visibilities.ContainsKey(element.Name) && visibilities[element.Name])
                {
                    selectedElements.Add(element);
                }
                else
                {
                    allVisible = false;
                }
            }
            // When every element is chosen, an empty list is stored, so an empty
            // SelectedRowElements stands for "all rows" rather than "no rows".
            if (!allVisible)
            {
                Einstellungen.SelectedRowElements = selectedElements;
            }
            else
            {
                Einstellungen.SelectedRowElements = new List<IElement>();
            }
            // Filtering and sorting happen before the question-mark teacher is moved. This keeps
            // that teacher at index 0 even after a grouping sort.
            selectedElements = ApplyFilterToRows(selectedElements);
            NewVisibleRowElements = selectedElements;
            //move the first question mark teacher to the top
            if (type == EntityType.LEHRER)
            {
                // Only the first question-mark teacher is moved. Any later ones keep their sorted
                // positions.
                ITeacher firstTeacher = NewVisibleRowElements.Cast<ITeacher>().Where(t => t.IsQuestionMarkTeacher).FirstOrDefault();
                if (firstTeacher != null)
                {
                    NewVisibleRowElements.Remove(firstTeacher);
                    NewVisibleRowElements.Insert(0, firstTeacher);
                }
            }
            ZeilenForm.SetSelectedType(selectedTypeText);

        }
        #endregion
    }
}
