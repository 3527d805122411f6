/*
 * Fills the three grids of the lesson matrix control and keeps them in step. matrixGrid has
 * element headers on both axes, a sum row and a sum column. untGrid lists the lessons of one
 * matrix cell, and koppGrid lists the couplings of one lesson. PopulateUntGrid fills untGrid, then
 * hands its first lesson to PopulateKoppGrid and announces it through NotifyLessonSelected. The
 * header setters keep HoricontalType and VerticalType apart by retyping the other axis. The sum
 * calculators write row 1 and column 1 from the cell data of visible cells, and GetLessonList
 * picks the current term's parent lessons for a pair of resources.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1SuperTooltip;
using Fenmelor.DataModel;
using Fenmelor.Forms.UntisGrid;
using Fenmelor.Lingua;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// Matrix
    /// </summary>
    public partial class UntMatrix : UntisUserControl
    {
       #region Methods (private)
        /// <summary>
        /// Resets koppGrid to a single header row with iCols columns and writes localized captions
        /// at column indices 0 to 11, so iCols must be at least 12. PopulateKoppGrid fills each
        /// coupling into these same indices.
        /// </summary>
        private void SetKoppGridInfo(int iCols)
        {
            koppGrid.Rows = 1; 
            // Dropping to zero columns first discards any existing columns before the new count is
            // set.
            koppGrid.Cols = 0; 
            koppGrid.Cols = iCols;

            koppGrid[0, 0] = LingNet.Instance.Txt(1052);  // Lehrer
            koppGrid[0, 1] = LingNet.Instance.Txt(1053);  // Fach
            koppGrid[0, 2] = LingNet.Instance.Txt(1051);  // Klasse
            koppGrid[0, 5] = LingNet.Instance.Txt(21113); // w
            koppGrid[0, 3] = LingNet.Instance.Txt(1054);  // Raum
            koppGrid[0, 11] = LingNet.Instance.Txt(11221);// bevorzugte Räume
            koppGrid[0, 4] = LingNet.Instance.Txt(1055);  // Raumbedarf   
            koppGrid[0, 8] = LingNet.Instance.Txt(1011);  // Statistik  
            koppGrid[0, 6] = LingNet.Instance.Txt(21114); // m.    
            koppGrid[0, 10]= LingNet.Instance.Txt(1031);  // Bemerkung2 
            koppGrid[0, 7] = LingNet.Instance.Txt(1029);  // Bemerkung   
            koppGrid[0, 9] = LingNet.Instance.Txt(11058); // WF
        }
        /// <summary>
        /// Row 0 holds the captions, and lesson i goes to row i + 1 with its UntGridCellData stored
        /// as row data. An empty trailing row is always appended at the end. Afterwards the first
        /// lesson's couplings are shown and that lesson is announced.
        /// </summary>
        private void PopulateUntGrid(UntMatrixCellData data)
        {
            // Two columns hold the lesson number and weekly periods; a third column for yearly
            // periods is added only when ShowYearlyPeriods is set.
            untGrid.Cols = 2;
            if (ShowYearlyPeriods)
            {
                untGrid.Cols = 3;
            }

            // Without lessons, untGrid ends with the header row plus one empty row, the same
            // trailing row the filled path adds, and koppGrid shows only its header.
            if (data == null || data.Lessons == null)
            {
                untGrid.Rows = 1;
                PopulateKoppGrid(null, false);
                untGrid.Rows++;
                return;
            }

            // One row per lesson plus the header row.
            untGrid.Rows = data.Lessons.Count() + 1;
            untGrid[0, UntGridColumns.LessonNumber] = LingNet.Instance.Txt(11063);
            untGrid[0, UntGridColumns.WeeklyPeriods] = LingNet.Instance.Txt(1000);
            if (ShowYearlyPeriods)
            {
                untGrid[0, UntGridColumns.YearlyPeriods] = LingNet.Instance.Txt(19136);
            }

            // Remembers the first lesson's row data so the coupling grid and the selection notice
            // can use it after the loop; it stays null when Lessons is empty.
            UntGridCellData firstData = null;

            for (int i = 0; i < data.Lessons.Count(); i++)
            {
                ILesson lesson = data.Lessons[i];
                var cellData = new UntGridCellData(lesson);
                if (i == 0)
                {
                    firstData = cellData;
                }

                untGrid[i + 1, UntGridColumns.LessonNumber] = lesson.Id.ToString();

                // Lessons counted in yearly periods leave the weekly cell blank.
                if (lesson.Type != LessonType.YearlyPeriods)
                {
                    string weekly = lesson.WeeklyPeriods.ToString();
                    // With the half-hour flag, WeeklyPeriods is one more than the whole part, e.g.
                    // WeeklyPeriods 3 is shown as "2.5".
                    if (lesson.WeeklyPeriodsWithHalfHour)
                    {
                        weekly = (lesson.WeeklyPeriods - 1).ToString();
                        weekly += ".5";
                    }
                    untGrid[i + 1, UntGridColumns.WeeklyPeriods] = weekly;
                }
                else
                {
                    untGrid[i + 1, UntGridColumns.WeeklyPeriods] = "";
                }

                if (ShowYearlyPeriods)
                {
                    if (lesson.Type == LessonType.YearlyPeriods)
                    {
                        string yearly = lesson.YearlyPeriods.ToString();
                        // The same WeeklyPeriodsWithHalfHour flag governs the yearly text, e.g.
                        // YearlyPeriods 40 with the flag set shows "39.5".
                        if (lesson.WeeklyPeriodsWithHalfHour)
                        {
                            yearly = (lesson.YearlyPeriods - 1).ToString();
                            yearly += ".5";
                        }
                        untGrid[i + 1, UntGridColumns.YearlyPeriods] = yearly;
                    }
                    else
                    {
                        untGrid[i + 1, UntGridColumns.YearlyPeriods] = "";
                    }
                }

                // The stored row data lets SelectLessonUntGrid map a grid row back to its lesson
                // by reference.
                untGrid.SetRowData(i + 1, cellData);
            }

            // Passing false clears the koppGrid selection; with no lessons firstData is null and
            // koppGrid keeps only its header.
            PopulateKoppGrid(firstData, false);
            untGrid.Rows++;
            // Selects the first lesson row; when Lessons is empty, row 1 is the empty trailing
            // row.
            untGrid.Row = 1;
            // PopulateKoppGrid has already announced the first coupling, so listeners receive the
            // parent lesson last.
            if (firstData != null && firstData.Lesson != null)
            {
                NotifyLessonSelected(firstData.Lesson);
            }
        }
        /// <summary>
        /// Scans untGrid rows from 1 upward. A parent lesson is matched by reference. Any other
        /// lesson is treated as a coupling: the row whose parent holds it is selected, and then its
        /// coupling row is selected in koppGrid. If nothing matches, both selections stay as they
        /// were.
        /// </summary>
        private void SelectLessonUntGrid(ILesson lesson)
        {
            for (int iUntGrid = 1; iUntGrid < untGrid.Rows; iUntGrid++)
            {
                var data = untGrid.GetRowData(iUntGrid) as UntGridCellData;
                if (data == null)
                {
                    // The trailing empty row carries no row data and is skipped.
                    continue; 
                }

                if (lesson is IParentLesson)
                {
                    if (data.Lesson == lesson)
                    {
                        untGrid.Row = iUntGrid;
                        return; 
                    }
                } else
                {
                    var parent = data.Lesson as IParentLesson;
                    var child = lesson as ICoupling; 
                    if (parent.Couplings.Contains(child))
                    {
                        untGrid.Row = iUntGrid;

                        // koppGrid is not refilled here, so the coupling row is found only if
                        // koppGrid already lists this parent's couplings; otherwise the outer scan
                        // goes on.
                        for(int iKopp = 1; iKopp < koppGrid.Rows; iKopp++)
                        {
                            var dataKopp = koppGrid.GetRowData(iKopp) as ICoupling;
                            if (dataKopp == child)
                            {
                                koppGrid.Row = iKopp;
                                return; 
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A null argument leaves only the header row. Otherwise data.Lesson is cast to
        /// IParentLesson, and each coupling fills one row at the column indices captioned by
        /// SetKoppGridInfo, followed by an empty trailing row. The method then announces the first
        /// coupling and clears the selection unless bKeepSelection is true.
        /// </summary>
        private void PopulateKoppGrid(UntGridCellData data, bool bKeepSelection) 
        {
            if (data == null)
            {
                koppGrid.Rows = 1;
                return; 
            }

            IParentLesson parent = (IParentLesson)data.Lesson;

            koppGrid.Rows = parent.Couplings.Count() + 1;

            int iRow = 0;
            foreach (ICoupling kopp in parent.Couplings)
            {
                // The cell is blanked first, so a coupling without a subject shows an empty cell
                // instead of text left from earlier contents.
                koppGrid[iRow + 1, 1] = "";
                if (kopp.Subject != null)
                {
                    koppGrid[iRow + 1, 1] = kopp.Subject.Name;
                }
                // Classes go to column 2 and teachers to column 0, matching the caption positions.
                koppGrid[iRow + 1, 2] = ElementListToString(kopp.GetClasses());
                koppGrid[iRow + 1, 0] = ElementListToString(kopp.GetTeachers());

                koppGrid[iRow + 1, 5] = "";
                koppGrid[iRow + 1, 6] = "";
                int male = kopp.PupilsMale;
                int female = kopp.PupilsFemale;
                // Pupil counts are written only when positive; zero leaves the cell blank.
                if (male > 0)
                {
                    koppGrid[iRow + 1, 5] = male;
                }
                if (female > 0)
                {
                    koppGrid[iRow + 1, 6] = female;
                }
                // The same RoomRequirements list is rendered twice: with flag true into column 4
                // and with flag false into column 3.
                koppGrid[iRow + 1, 4] = RoomRequirementListToString(kopp.RoomRequirements, true);
                koppGrid[iRow + 1, 3] = RoomRequirementListToString(kopp.RoomRequirements, false);

                koppGrid[iRow + 1, 7] = kopp.Text1;
                koppGrid[iRow + 1, 10] = kopp.Text2;

                koppGrid[iRow + 1, 8] = kopp.StatisticalCode;

                koppGrid[iRow + 1, 9] = ValueOrFactorString(kopp); 

                koppGrid[iRow + 1, 11] = "";
                if (kopp.StudentGroup != null)
                {
                    koppGrid[iRow + 1, 11] = kopp.StudentGroup.Name; 
                }

                // The coupling itself is kept as row data, and SelectLessonUntGrid compares it by
                // reference.
                koppGrid.SetRowData(iRow + 1, kopp);
                iRow++;
            }

            koppGrid.Rows++;

            NotifyLessonSelected(parent.Couplings.First());

            if (!bKeepSelection)
            {
                // A row of -1 leaves no coupling selected; with bKeepSelection the current row
                // stays.
                koppGrid.Row = -1;
            }
        }
        /// <summary>
        /// InApplyEinstellungen stays set for the whole run and is cleared only after the filter
        /// has been applied.
        /// </summary>
        protected void ApplyEinstellungen()
        {
            InApplyEinstellungen = true; 

            // In ExpressMode both checkboxes are hidden and the editors of cells (0,1) and (1,0)
            // are removed, and the checkbox states from Einstellungen are not loaded.
            if (ExpressMode)
            {
                filterCheckbox.Visible = false;
                vorschlaegeCheckbox.Visible = false;

                matrixGrid.SetCellEditor(0, 1, null);
                matrixGrid.SetCellEditor(1, 0, null);
            } else
            {
                filterCheckbox.Checked = Einstellungen.FilterModus;
                vorschlaegeCheckbox.Checked = Einstellungen.VorschlagFarblich;
            }

            // Equal row and column types are resolved by changing the column type. LEHRER columns
            // become KLASSE, and any other equal pair turns the columns into LEHRER; for example,
            // KLASSE on both axes gives LEHRER columns. This runs before ApplySelectedElements, so
            // that call sees distinct types.
            if (Einstellungen.SpaltenArt == Einstellungen.ZeilenArt)
            {
                if (Einstellungen.SpaltenArt == EntityType.LEHRER)
                {
                    Einstellungen.SpaltenArt = EntityType.KLASSE; 
                }
                else
                {
                    Einstellungen.SpaltenArt = EntityType.LEHRER; 
                }
            }

            ApplySelectedElements();
            ApplyFonts();
            ApplyFilter();

            InApplyEinstellungen = false; 
        }
        /// <summary>
        /// Cell (1,1) lies where the sum row and the sum column meet. ApplyFonts calls this right
        /// after ChangeFont, so this cell keeps its own font over the grid-wide one.
        /// </summary>
        private void SetSumSymbol()
        {
            matrixGrid.SetCellFontName(1, 1, "Symbol");
            matrixGrid.SetCellFontBold(1, 1, true);
        }
        private void ApplyFonts()
        {
            matrixGrid.ChangeFont(Einstellungen.Schriftart);
            SetSumSymbol();

            untGrid.ChangeFont(Einstellungen.Schriftart);
            koppGrid.ChangeFont(Einstellungen.Schriftart);
        }
        /// <summary>
        /// Column 0 holds the row headers and column 1 the sums, so elements start at column 2. An
        /// empty list leaves two columns and keeps the types unchanged. The type comes from the
        /// first element, and an unknown type returns before anything is changed. If the rows then
        /// have the same type as the columns, SetZeilen switches them to the previous column type;
        /// for example, with KLASSE columns and LEHRER rows, new LEHRER columns turn the rows into
        /// KLASSE.
        /// </summary>
        private void SetUntMatrixHoricontal(IEnumerable<IElement> elements)
        {
            if (elements.Count() == 0)
            {
                matrixGrid.Cols = 2; 
                return;
            }
            // The previous column type is kept for that fallback.
            EntityType seType = HoricontalType; 
            EntityType stl = GetEntityType(elements.First());
            if (stl == EntityType.UNDEFINED)
            {
                return; 
            }

            matrixGrid.ResetColumnHeaderCheckboxes();

            // Ensures at least the header row and the sum row exist.
            if (matrixGrid.Rows == 0)
            {
                matrixGrid.Rows = 2;
            }
            matrixGrid.Cols = elements.Count() + 2;

            int iCol = 0;

            foreach (var element in elements)
            {
                matrixGrid[0, iCol + 2] = GetGroupingName(element);
                matrixGrid.SetColumnImageAlignment(iCol + 2, AlignmentSettings.Center);
                matrixGrid.SetCellAlignment(0, iCol + 2, AlignmentSettings.Left);
                bool isFilterElement = FilterColumnElements.Contains(element);
                // Header checkboxes appear only in FilterModus and are checked for elements
                // already in FilterColumnElements.
                if (Einstellungen.FilterModus)
                {
                    matrixGrid.SetColumnHeaderCheckbox(iCol + 2, isFilterElement, true);
                }

                iCol++;
            }

            HoricontalType = stl;
            if (VerticalType == HoricontalType)
            {
                SetZeilen(seType);
            }
        }
        /// <summary>
        /// Row counterpart of SetUntMatrixHoricontal, with elements from row 2 onward. In
        /// CompareMode each element found in CompareInfo gets a second row with the same name
        /// directly below it, and the row count adds RowElementsCompare.Count. For example, with
        /// elements A and B, where only B is compared and the count is 1, A is at row 2, B at rows
        /// 3 and 4, and Rows is 5.
        /// </summary>
        private void SetUntMatrixVertical(IEnumerable<IElement> elements)
        {
            if (elements.Count() == 0)
            {
                matrixGrid.Rows = 2;
                return;
            }

            EntityType sezType = VerticalType; 
            EntityType szType = GetEntityType(elements.First());
            if (szType == EntityType.UNDEFINED)
            {
                return;
            }

            matrixGrid.ResetRowHeaderCheckboxes();

            if (matrixGrid.Cols == 0)
            {
                matrixGrid.Cols = 2;
            }

            if (!CompareMode)
            {
                matrixGrid.Rows = elements.Count() + 2;
            }
            else
            {
                matrixGrid.Rows = elements.Count() + CompareInfo.RowElementsCompare.Count + 2;
            }

            int iRow = 0;
            
            foreach (var element in elements)
            {
                matrixGrid[iRow + 2, 0] = GetGroupingName(element);
                bool isFilterElement = FilterRowElements.Contains(element);
                // Row checkboxes are left out in CompareMode, where rows alternate between element
                // rows and compare rows.
                if (Einstellungen.FilterModus && !CompareMode)
                {
                    matrixGrid.SetRowHeaderCheckbox(iRow + 2, isFilterElement, true);
                }
                iRow++;                
                
                if (CompareMode && CompareInfo.ContainsRowElement(element))
                {
                    // iRow has already moved past the element's row, so the duplicate lands
                    // directly beneath it.
                    matrixGrid[iRow + 2, 0] = GetGroupingName(element);
                    iRow++;
                }
            }
            // As with columns, when the types now collide, SetSpalten gets the previous row type.
            VerticalType = szType;
            if (VerticalType == HoricontalType)
            {
                SetSpalten(sezType);
            }
        }
        /// <summary>
        /// Checks class, then teacher, then subject, so the first matching interface decides.
        /// Anything else yields UNDEFINED, which makes both header setters return without changes.
        /// </summary>
        private EntityType GetEntityType(IElement e)
        {
            if (e is IClass)
            {
                return EntityType.KLASSE; 
            }
            if (e is ITeacher)
            {
                return EntityType.LEHRER;
            }
            if (e is ISubject)
            {
                return EntityType.FACH; 
            }

            return EntityType.UNDEFINED; 
        }
        /// <summary>
        /// Headers use the same name the element filter uses.
        /// </summary>
        private string GetGroupingName(IElement element)
        {
            return GetElementNameForFilter(element);
        }
        /// <summary>
        /// Writes per-column totals into row 1 from visible rows 2 onward; Zellen modes other than
        /// the three handled ones leave row 1 untouched. In the period modes, pUsedLessons starts
        /// empty for each column and is passed to both CalculatePeriods calls before the cell's
        /// lessons are added, so each call sees the lessons of the visible cells above it. When
        /// yearly periods are positive, the text reads weekly/yearly, e.g. "24/960", and is
        /// centered.
        /// </summary>
        private void CalculateSumRow()
        {
            if (Einstellungen.Zellen == UntMatrixEinstellungen.ZellenEnum.WST_ANZEIGEN ||
                Einstellungen.Zellen == UntMatrixEinstellungen.ZellenEnum.UNR_ANZEIGEN)
            {
                for (int iCol = 2; iCol < matrixGrid.Cols; iCol++)
                {
                    float fVal = 0;
                    float fValYear = 0;
                    List<ILesson> pUsedLessons = new List<ILesson>(); 
                    for (int iRow = 2; iRow < matrixGrid.Rows; iRow++)
                    {
                        if (!matrixGrid.IsRowVisible(iRow))
                        {
                            continue; 
                        }
                        UntMatrixCellData data = matrixGrid[iRow, iCol] as UntMatrixCellData;
                        if (data != null)
                        {
                            fVal += data.CalculatePeriods(LessonType.WeeklyPeriods, null, pUsedLessons);
                            if (ShowYearlyPeriods)
                            {
                                fValYear += data.CalculatePeriods(LessonType.YearlyPeriods, null, pUsedLessons); 
                            }

                            if (data.Lessons != null)
                            {
                                pUsedLessons.AddRange(data.Lessons);
                            }
                        }
                    }
                    matrixGrid[1, iCol] = fVal;
                    if (ShowYearlyPeriods && fValYear > 0)
                    {
                        matrixGrid[1, iCol] = fVal + "/" + fValYear;
                        matrixGrid.SetCellAlignment(1, iCol, AlignmentSettings.Center);
                    }
                }
            }
            else if (Einstellungen.Zellen == UntMatrixEinstellungen.ZellenEnum.WERTE_ANZEIGEN)
            {
                // Value mode sums CalculateValue over the visible rows of the column.
                for (int iCol = 2; iCol < matrixGrid.Cols; iCol++)
                {
                    IElement element = GetColumnElement(iCol);

                    double dWert = 0;
                    for (int iRow = 2; iRow < matrixGrid.Rows; iRow++)
                    {
                        if (!matrixGrid.IsRowVisible(iRow))
                        {
                            continue; 
                        }
                        UntMatrixCellData data = matrixGrid[iRow, iCol] as UntMatrixCellData;
                        if (data != null)
                        {
                            dWert += data.CalculateValue(null);
                        }
                    }
                    // For a teacher column the summed cell values are replaced by the teacher's
                    // LessonValue, plus ReductionValue minus WeeklyTarget when
                    // IstSollBilanzAnzeigen is set; e.g. 20 + 2 - 24 gives -2.
                    if (element is ITeacher)
                    {
                        ITeacher dLehrer = element as ITeacher;
                        dWert = dLehrer.LessonValue;
                        if (Einstellungen.IstSollBilanzAnzeigen)
                        {
                            dWert += dLehrer.ReductionValue;
                            dWert -= dLehrer.WeeklyTarget;
                        }
                    }

                    matrixGrid[1, iCol] = dWert.ToString(DecimalFormat);
                }
            }
        }
        /// <summary>
        /// A first pass writes the lesson count of the visible columns into column 1 of each row.
        /// The period and value modes then overwrite it, so the count remains only in other Zellen
        /// modes. In CompareMode the compare rows get their own sum strings at the end.
        /// </summary>
        private void CalculateSumCol()
        {
            for (int iRow = 2; iRow < matrixGrid.Rows; iRow++)
            {
                float valSum = 0;
                for (int iCol = 2; iCol < matrixGrid.Cols; iCol++)
                {
                    if (!matrixGrid.IsColumnVisible(iCol))
                    {
                        continue; 
                    }
                    UntMatrixCellData data = matrixGrid[iRow, iCol] as UntMatrixCellData;
                    if (data != null && data.Lessons != null)
                    {
                        valSum += data.Lessons.Count();
                    }
                }
                matrixGrid[iRow, 1] = valSum;
            }

            // Same period logic as CalculateSumRow, run across the visible columns of one row and
            // accumulated in doubles.
            if (Einstellungen.Zellen == UntMatrixEinstellungen.ZellenEnum.WST_ANZEIGEN ||
                Einstellungen.Zellen == UntMatrixEinstellungen.ZellenEnum.UNR_ANZEIGEN)
            {
                for (int iRow = 2; iRow < matrixGrid.Rows; iRow++)
                {
                    double fVal = 0;
                    double fValYear = 0;
                    List<ILesson> pUsedLessons = new List<ILesson>(); 
                    for (int iCol = 2; iCol < matrixGrid.Cols; iCol++)
                    {
                        if (!matrixGrid.IsColumnVisible(iCol))
                        {
                            continue; 
                        }
                        UntMatrixCellData data = matrixGrid[iRow, iCol] as UntMatrixCellData;
                        if (data != null)
                        {
                            fVal += data.CalculatePeriods(LessonType.WeeklyPeriods, null, pUsedLessons);
                            if (ShowYearlyPeriods)
                            {
                                fValYear += data.CalculatePeriods(LessonType.YearlyPeriods, null, pUsedLessons);
                            }

                            if (data.Lessons != null)
                            {
                                 pUsedLessons.AddRange(data.Lessons); 
                            }
                        }
                    }
                    matrixGrid[iRow, 1] = fVal;
                    if (ShowYearlyPeriods && fValYear > 0)
                    {
                        matrixGrid[iRow, 1] = fVal + "/" + fValYear;
                        matrixGrid.SetCellAlignment(iRow, 1, AlignmentSettings.Center);
                    }
                }
            }
            else if (Einstellungen.Zellen == UntMatrixEinstellungen.ZellenEnum.WERTE_ANZEIGEN)
            {
                for (int iRow = 2; iRow < matrixGrid.Rows; iRow++)
                {
                    IElement element = GetRowElement(iRow);

                    double dWert = 0;
                    for (int iCol = 2; iCol < matrixGrid.Cols; iCol++)
                    {
                        if (!matrixGrid.IsColumnVisible(iCol))
                        {
                            continue;
                        }
                        UntMatrixCellData data = matrixGrid[iRow, iCol] as UntMatrixCellData;
                        if (data != null)
                        {
                            dWert += data.CalculateValue(null);
                        }
                    }
                    // Unlike the sum row, the summed cell values are kept, and the teacher
                    // adjustment is added on top only when IstSollBilanzAnzeigen is set; e.g.
                    // cells 20, reduction 2 and target 24 give -2.
                    if (Einstellungen.IstSollBilanzAnzeigen && element is ITeacher)
                    {
                        ITeacher le = element as ITeacher;

                        dWert += le.ReductionValue;
                        dWert -= le.WeeklyTarget;
                    }
                    matrixGrid[iRow, 1] = dWert.ToString(DecimalFormat);
                }
            }

            // Runs last so compare strings replace the values written above.
            if (CompareMode)
            {
                PopulateSumColCompare(); 
            }
        }
        /// <summary>
        /// For each compare row, GetElementIndexInCompareMode(iRow) minus StartRow indexes
        /// RowElementsCompare; an index at or past the end yields an empty sum. The text is
        /// compared with the row above, which holds the element's own sum. If they differ, for
        /// example "24" against "22", both cells are marked.
        /// </summary>
        private void PopulateSumColCompare()
        {
            for (int iRow = 2; iRow < matrixGrid.Rows; iRow++)
            {
                if (IsCompareCell(iRow, 0))
                {
                    int iComp = GetElementIndexInCompareMode(iRow) - StartRow;
                    string sumLessons = "";
                    if (iComp < CompareInfo.RowElementsCompare.Count)
                    {
                        sumLessons = CompareInfo.RowElementsCompare[iComp].SumString; 
                    }

                    matrixGrid[iRow, 1] = sumLessons; 

                    object upLesson = matrixGrid[iRow - 1, 1];
                    // A null cell above is never marked.
                    if(upLesson != null && upLesson.ToString() != sumLessons)
                    {
                        MarkDifference(iRow, 1);
                        MarkDifference(iRow - 1, 1);
                    }
                }
            }
        }
        /// <summary>
        /// Appends to arrUnt every lesson of kla whose teachers include le. The returned count also
        /// includes any items arrUnt held before the call.
        /// </summary>
        private int GetUnterrichtZuKlasseUndLehrer(IClass kla, ITeacher le, ref ArrayList arrUnt)
        {
            foreach (ILesson unt in kla.GetLessons())
            {
                if (unt.GetTeachers().Contains(le))
                {
                   arrUnt.Add(unt); 
                }
            }
            return arrUnt.Count; 
        }

        /// <summary>
        /// For a class resource, the grouping setting picks its first department (ABTEILUNGEN) or
        /// its lessons table (STUNDENTAFELN); other resources use neither. The kind of
        /// commonResource selects the filter: subject, schedulable resource or subject-group
        /// string. When a department or lessons table is set, the filter matches it together with
        /// commonResource instead of matching the resource itself. The returned queries are lazy
        /// and run when enumerated.
        /// </summary>
        private IEnumerable<ILesson> GetLessonList(ISchedulableResource resource, object commonResource)
        {
            IDepartment department = null;
            ILessonsTable lessonsTable = null;
            

            // для классов
            if (resource is IClass)
            {
                IClass classResource = resource as IClass;
                if (Einstellungen.Gruppierung == UntMatrixEinstellungen.GruppierungEnum.ABTEILUNGEN)
                {
                    if (classResource.Departments != null &&
                        classResource.Departments.Count() > 0)
                    {
                        department = classResource.Departments.First();
                    }
                }
                else if (Einstellungen.Gruppierung == UntMatrixEinstellungen.GruppierungEnum.STUNDENTAFELN &&
                    classResource.LessonsTable != null)
                {
                    lessonsTable = classResource.LessonsTable;
                }
            }


            // The term's parent lessons: those of the department or lessons table, else the
            // resource's, matched with the common resource on one coupling.
            IEnumerable<ILesson> lessons = resource.Context.GetSchedulableFactories<IParentLesson>().Where(lesson => lesson.BelongsToCurrentTerm());

            // ISubject is tested before ISchedulableResource, so an object that is both takes the
            // subject branch.
            if (commonResource is ISubject)
            {
                if (department != null)
                {
                    return lessons.Where(lesson => lesson.Department == department && lesson.HasSubject(commonResource as ISubject));
                }
                if (lessonsTable != null)
                {
                    return lessons.Where(lesson => lesson.HasLessonsTable(lessonsTable) && lesson.HasSubject(commonResource as ISubject));
                }

                return lessons.Where(lesson => lesson.HasSubjectAndResource(commonResource as ISubject, resource));
            }
            else if (commonResource is ISchedulableResource)
            {
                if (department != null)
                {
                    return lessons.Where(lesson => lesson.Department == department && lesson.SchedulableResources.Contains(commonResource as ISchedulableResource));
                }
                if (lessonsTable != null)
                {
                    return lessons.Where(lesson => lesson.HasLessonsTable(lessonsTable) && lesson.SchedulableResources.Contains(commonResource as ISchedulableResource));
                }

                return lessons.Where(lesson => lesson.HasAllResources(resource, commonResource as ISchedulableResource));
            }
            else if (commonResource is String)
            {
                if (department != null)
                {
                    return lessons.Where(lesson => lesson.Department == department && lesson.HasSubjectGroup(commonResource as string));
                }
                if (lessonsTable != null)
                {
                    return lessons.Where(lesson => lesson.HasLessonsTable(lessonsTable) && lesson.HasSubjectGroup(commonResource as string));
                }

                return lessons.Where(lesson => lesson.HasSubjectGroupAndResource(commonResource as string, resource));
            }
            // A null or any other kind of commonResource yields an empty list.
            return new List<ILesson>();  
        }
        #endregion
    }
}
