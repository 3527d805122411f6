/*
 * Handles user input on the three grids of UntMatrix: matrixGrid, with elements on rows and
 * columns; untGrid, with the period rows of the chosen matrix cell; and koppGrid, with coupling
 * rows. Header cells (0,1) and (1,0) share one dropdown (gpC1DropDown), and
 * gpC1DropDown_ValueChanged writes the chosen entity type into Einstellungen. Selecting a matrix
 * cell leads through OnMatrixCellDataChanged to PopulateUntGrid, and selecting an untGrid row
 * feeds PopulateKoppGrid. Edits are turned into lesson changes or into UnterrichtCreated,
 * KopplungCreated and KopplungChanged events. CompareMode cancels matrix edits, and ExpressMode
 * suppresses the header dropdowns and the context menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fenmelor.DataModel;
using Fenmelor.Forms.UntisGrid;
using Fenmelor.Forms.Controls.ComboBox;
using System.Windows.Forms;

namespace Fenmelor.Forms.Controls
{
	public partial class UntMatrix : UntisUserControl
	{
		#region event handling
		// click auf einzelne Zelle, Setzen des cell editors
		private void matrixGrid_BeforeCellEdit(object sender, CellEventArgs e)
		{
			// In compare mode every matrix cell edit is cancelled, header cells included.
			if (this.CompareMode)
			{
				e.Cancel = true;
				return;
			}
			int iRow = e.Row;
			int iCol = e.Col;

			// Cell (0,1) picks the column entity type. The selection form is refilled before it is
			// attached as editor, so it reflects the current visibility flags. In express mode no
			// editor is attached.
			if (iRow == 0 && iCol == 1)
			{
				if (!this.ExpressMode)
				{
					this.InitSpaltenForm();
					this.matrixGrid.SetCellEditor(0, 1, gpC1DropDown);
				}
				return;
			}

			if (iRow == 1 && iCol == 0)
			{
				if (!this.ExpressMode)
				{
					this.InitZeilenForm();
					matrixGrid.SetCellEditor(1, 0, gpC1DropDown);
				}
				return;
			}

			// The button image is cleared first, so only cells that hold teacher proposals keep
			// the teacher image when the checks below pass.
			matrixGrid.SetCellButtonImage(iRow, iCol, null);

			if (!this.ExpressMode && this.Einstellungen.VorschlagFarblich && IsProposalTeachers())
			{
				UntMatrixCellData cell = matrixGrid[iRow, iCol] as UntMatrixCellData;
				if (cell != null && cell.ContainsTeacherProposals)
				{
					matrixGrid.SetCellButtonImage(iRow, iCol, UntisFormsResource.Teacher);
				}
			}

			// Data cells get a one-entry combo list for their column on every edit start.
			string[] list = new string[] { "..." };
			matrixGrid.SetComboList(iCol, list);
		}

		// Ändern des Cell-Editors. Wird ausgelöst durch click auf einzelne Zelle oder programmisch durch Aufruf von SetUpEditor
		private void matrixGrid_SetUpEditor(object sender, CellEventArgs e)
		{
			int row = e.Row;
			int col = e.Col;
			// The single dropdown serves both header cells, so its DropDownForm must be switched
			// to the matching form each time; other cells leave it unchanged.
			if (row == 0 && col == 1)
			{
                this.gpC1DropDown.DropDownForm = this.SpaltenForm;
			}
			if (row == 1 && col == 0)
			{
                this.gpC1DropDown.DropDownForm = this.ZeilenForm;
			}
		}


		// wird aufgerufen, wenn Editor gestartet wird (SetUpEditor sind bereits alle Werte gesetzt)
		private void gpC1DropDownControl1_DropDownOpened(object sender, EventArgs e)
		{
            // Both forms are reloaded, whichever one is currently shown.
            SpaltenForm.ElementSelectionDropDownForm_Load(this, EventArgs.Empty);
            ZeilenForm.ElementSelectionDropDownForm_Load(this, EventArgs.Empty);
		}

		private void gpC1DropDown_DropDownClosed(object sender, C1.Win.C1Input.DropDownClosedEventArgs e)
		{
			ElementSelectionDropDownFormValues data = (ElementSelectionDropDownFormValues)gpC1DropDown.Tag;
			ElementSelectionDropDownForm form = gpC1DropDown.DropDownForm as ElementSelectionDropDownForm;
			// The view is rebuilt only when the selection was confirmed; editing is finished in
			// either case.
			if (form.IsSelectionOK)
			{
				UpdateView();
			}
			matrixGrid.FinishEditing();
		}

		// Stellt den Inahlt des Editors wieder zurück
		private void matrixGrid_AfterCellEdit(object sender, CellEventArgs e)
		{
			// The header caption is rewritten from the form's ToString, so it shows the current
			// choice after the edit.
			if (e.Row == 0 && e.Col == 1)
			{
				matrixGrid[0, 1] = SpaltenForm.ToString();
				QuitElementForm();
			}
			if (e.Row == 1 && e.Col == 0)
			{
				matrixGrid[1, 0] = ZeilenForm.ToString();
				QuitElementForm();
			}
		}

		private void QuitElementForm()
		{
			// The cursor is parked at (0,0) and then moved to StartCol/StartRow only if they fit
			// the grid. For example, StartCol 5 with 4 columns leaves Col at 0. Redraw is off so
			// the two moves are not painted separately.
			matrixGrid.SetRedrawOff();
			matrixGrid.Col = 0;
			matrixGrid.Row = 0;
			if (StartCol < matrixGrid.Cols)
				matrixGrid.Col = StartCol;
			if (StartRow < matrixGrid.Rows)
				matrixGrid.Row = StartRow;
			matrixGrid.Redraw();
		}

		private void matrixGrid_DoubleClick(object sender, EventArgs e)
		{
			if (this.CompareMode)
				return;
			ShowNewLessonDialog();
		}

		private void matrixGrid_MouseDown(object sender, MouseEventArgs e)
		{
			// Only header cells react here: a single press starts editing and opens the dropdown
			// right away.
			if (this.ExpressMode || this.CompareMode)
				return;

			int row = matrixGrid.MouseRow;
			int col = matrixGrid.MouseCol;
			if (row == 0 && col == 1)
			{
				matrixGrid.StartEditing(0, 1);
				gpC1DropDown.OpenDropDown();
				return;
			}
			if (row == 1 && col == 0)
			{
				matrixGrid.StartEditing(1, 0);
				gpC1DropDown.OpenDropDown();
				return;
			}
		}

		private void matrixGrid_MouseClick(object sender, MouseEventArgs e)
		{
			if (this.ExpressMode)
				return;

			// Right click only; items are enabled before the menu is shown at the cursor.
			if (e.Button == MouseButtons.Right)
			{
				PrepareContextMenuItems();
				this.contextMenuStrip1.Show(Cursor.Position);
			}
		}

		private void PrepareContextMenuItems()
		{
			// The teacher-proposal item is available only when IsProposalTeachers holds; delete is
			// always enabled.
			if (IsProposalTeachers())
			{
				this.lehrervorschlagToolStripMenuItem.Enabled = true;
			}
			else
			{
				this.lehrervorschlagToolStripMenuItem.Enabled = false;
			}
			this.löschenToolStripMenuItem.Enabled = true;
		}


		private void matrixGrid_AfterSelectionChanged(object sender, CellRangeEventArgs e)
		{
			// Only the top-left cell of the new range counts. Rows and columns 0 and 1 are
			// headers, so only indexes above 1 are data cells.
			int currentRow = e.NewRange.Row1;
			int currentCol = e.NewRange.Col1;

			if (currentRow > 1 && currentCol > 1)
			{
                UntMatrixCellData c = matrixGrid[currentRow, currentCol] as UntMatrixCellData;
				// OnMatrixCellDataChanged, which fills untGrid, runs here only when the event has
				// a subscriber.
				if (this.MatrixCellDataChanged != null)
				{
                    MatrixCellDataChangedArgs argschanged = new MatrixCellDataChangedArgs(c);
					OnMatrixCellDataChanged(this, argschanged);
				}

				IElement elemRow = this.GetRowElement(currentRow);
				if (elemRow != null)
				{
					// Both the row element and then the column element are reported, so listeners
					// see two selections per cell.
					this.NotifyElementSelected(elemRow);
				}

				IElement elemCol = this.GetColumnElement(currentCol);
				if (elemCol != null)
				{
					this.NotifyElementSelected(elemCol);
				}
			}
		}

		private void matrixGrid_AfterHeaderCheckboxChanged(
            object sender,
            HeaderCheckboxChangedEventArgs e)
		{
			int iRow = e.Row;
			int iCol = e.Col;

			IElement elem = null;
			// Row 0 holds the column headers, so its checkboxes drive the column filter; any other
			// row drives the row filter.
			if (iRow == 0)
			{
				elem = GetColumnElement(iCol);
				if (e.NewValue)
				{
					AddElementToColumnFilter(elem);
				}
				else
				{
					RemoveElementColumnFilter(elem);
				}
			}
			else
			{
				elem = GetRowElement(iRow);
				if (e.NewValue)
				{
					AddElementToRowFilter(elem);
				}
				else
				{
					RemoveElementRowFilter(elem);
				}
			}
		}

		private void untGrid_AfterSelectionChanged(object sender, CellRangeEventArgs e)
		{
			int currRow = this.untGrid.Row;
			int currCol = this.untGrid.Col;

			int iMatrixRow = this.matrixGrid.Row;
			int iMatrixCol = this.matrixGrid.Col;
			// Row 0 is the header row.
			if (currRow <= 0)
				return;

			UntGridCellData cell = this.untGrid.GetRowData(currRow) as UntGridCellData;
            // PopulateKoppGrid receives the row data even when it is not UntGridCellData, in which
            // case cell is null.
            this.PopulateKoppGrid(cell, false);
			if (cell != null)
			{
                this.NotifyLessonSelected(cell.Lesson);
			}
		}

		private void untGrid_MouseClick(object sender, MouseEventArgs e)
		{
		}


		private void untGrid_BeforeCellEdit(object sender, CellEventArgs e)
		{
			UntGridCellData cell = this.untGrid.GetRowData(e.Row) as UntGridCellData;
			if (cell != null && cell.Lesson != null)
			{
				// A lesson whose type is not WeeklyPeriods may not be edited in the weekly column,
				// while a WeeklyPeriods lesson may be edited only there. Rows without a lesson are
				// not restricted.
				if (cell.Lesson.Type != LessonType.WeeklyPeriods && e.Col == UntGridColumns.WeeklyPeriods)
				{
					e.Cancel = true;
					return;
				}
				if (cell.Lesson.Type == LessonType.WeeklyPeriods && e.Col != UntGridColumns.WeeklyPeriods)
				{
					e.Cancel = true;
					return;
				}
			}
		}

		private void UpdateUntGridRow(int Row)
		{
			UntGridCellData cell = this.untGrid.GetRowData(Row) as UntGridCellData;
			if (cell != null && cell.Lesson != null)
			{
				// Yearly lessons show only yearly periods and all others only weekly periods; the
				// unused column is blanked so the two never both show a value. The yearly column is
				// there only with ShowYearlyPeriods (PopulateUntGrid).
				if (cell.Lesson.Type == LessonType.YearlyPeriods)
				{
					if (ShowYearlyPeriods)
						this.untGrid[Row, UntGridColumns.YearlyPeriods] = cell.Lesson.YearlyPeriods;
					this.untGrid[Row, UntGridColumns.WeeklyPeriods] = "";
				}
				else
				{
					this.untGrid[Row, UntGridColumns.WeeklyPeriods] = cell.Lesson.WeeklyPeriods;
					if (ShowYearlyPeriods)
						this.untGrid[Row, UntGridColumns.YearlyPeriods] = "";
				}
			}
			else
			{
				// A row without a lesson shows no periods in either column.
				this.untGrid[Row, UntGridColumns.WeeklyPeriods] = "";
				if (ShowYearlyPeriods)
					this.untGrid[Row, UntGridColumns.YearlyPeriods] = "";
			}
		}

		private void untGrid_AfterCellEdit(object sender, CellEventArgs e)
		{
			int iSelRow = this.untGrid.Row;
			int iSelCol = this.untGrid.Col;
			UntGridCellData cell = this.untGrid.GetRowData(iSelRow) as UntGridCellData;

			// Input such as "3.5" is split into the integer part and a half-hour flag, so "3.5"
			// becomes 3 with halfhour true. A null cell gives "" through Convert.ToString.
			string val = Convert.ToString(this.untGrid[iSelRow, iSelCol]);
			bool halfhour = false;
			if (val.EndsWith(".5"))
			{
				halfhour = true;
				val = val.Replace(".5", "");
			}
			int newval = 0;
			// Unparsable text is discarded by rewriting the row from its lesson; for example "abc"
			// restores the previous value.
			if (!int.TryParse(val, out newval))
			{
				this.UpdateUntGridRow(iSelRow);
				return;
			}
			// Values above 255 are reset the same way; for example "300" is rejected.
			if (newval > 255)
			{
				this.UpdateUntGridRow(iSelRow);
				return;
			}


			if (cell != null)
			{
				// The half-hour flag follows the latest input. "3.5" stores 4 periods with
				// WeeklyPeriodsWithHalfHour true, and a later "4" clears the flag. The flag is set
				// whichever column was edited.
				if (halfhour)
				{
					newval++;
					cell.Lesson.WeeklyPeriodsWithHalfHour = true;
				}
				if (!halfhour && cell.Lesson.WeeklyPeriodsWithHalfHour)
				{
					cell.Lesson.WeeklyPeriodsWithHalfHour = false;
				}
				if (iSelCol == UntGridColumns.WeeklyPeriods)
				{
					cell.Lesson.WeeklyPeriods = newval;
				}
				else
				{
					cell.Lesson.YearlyPeriods = newval;
				}
				this.NotifyLessonChanged(cell.Lesson);
			}
			else
			{
				// A row without a lesson asks the host to create one for the class, teacher and
				// subject of the current matrix cell. The half-hour part is not applied here, so
				// "3.5" yields Stunden 3.
				int row = this.matrixGrid.Row;
				int col = this.matrixGrid.Col;
				UnterrichtCreatedEventArgs args = new UnterrichtCreatedEventArgs();
				args.Classes = new IClass[] { this.GetClassOfCell(row, col) };
				args.Teachers = new ITeacher[] { this.GetTeacherOfCell(row, col) };
				args.Subject = this.GetSubjectOfCell(row, col);
				args.Stunden = newval;
				args.Type = LessonType.WeeklyPeriods;
				if (iSelCol == UntGridColumns.YearlyPeriods)
				{
					args.Type = LessonType.YearlyPeriods;
				}
				if (this.UnterrichtCreated != null)
				{
					this.UnterrichtCreated(this, args);
				}
			}
		}


		private void koppGrid_AfterSelectionChanged(object sender, CellRangeEventArgs e)
		{
			int currRow = this.koppGrid.Row;
			if (currRow < 0)
			{
				return;
			}
			// The coupling itself is passed to NotifyLessonSelected.
			ICoupling cell = this.koppGrid.GetRowData(currRow) as ICoupling;
			if (cell == null)
			{
				return;
			}
			this.NotifyLessonSelected(cell);

		}

        private void koppGrid_BeforeCellEdit(object sender, CellEventArgs e)
        {
            // Header row 0 and negative columns are never editable.
            if (e.Row <= 0 || e.Col < 0)
            {
                e.Cancel = true;
                return;
            }

            return;
        }

        private void koppGrid_CellClick(object sender, CellEventArgs e)
        {
            if (e.Row <= 0 || e.Col < 0)
                return;

            // Editing starts only for a single one-row selection. A multi-row selection is kept,
            // so that koppGrid_AfterCellEdit can apply a value to all selected couplings.
            Fenmelor.Forms.UntisGrid.GridSelection sel = this.koppGrid.Selection;
            if (sel == null)
                return;
            if (sel.SelectedRange.Count != 1)
                return;
            if (sel.SelectedRange[0].RowCount != 1)
                return;
            this.koppGrid.StartEditing(e.Row, e.Col);

            JalleRia combo = this.MapCooleComboBoxes[e.Col] as JalleRia;
            if (combo != null)
            {
                JalleRia gpCombo = combo as JalleRia;
                if (gpCombo != null)
                {
                    // When the click landed on the column combo's dropdown button, the list opens
                    // at once instead of needing a second click.
                    if (gpCombo.HitTest(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y).Type == CooleComboBoxHitTestEnum.DropDownButton)
                    {
                        gpCombo.OpenComboBox();
                    }
                }
            }
        }

        private void koppGrid_MouseDown(object sender, MouseEventArgs e)
        {
            int row = this.koppGrid.MouseRow;
            int col = this.koppGrid.MouseCol;
        }

        private void koppGrid_SetUpEditor(object sender, CellEventArgs e)
        {
            if (e.Row <= 0 || e.Col < 0)
                return;
            ICoupling cell = this.koppGrid.GetRowData(e.Row) as ICoupling;
            List<IElement> Elements = new List<IElement>();
            if (cell != null)
            {
                // Column map: 0 teacher, 1 subject, 2 classes, 3 subject rooms and 4 home rooms of
                // the room requirements. Other columns and rows without a coupling preselect
                // nothing.
                switch (e.Col)
                {
                    case 1:
                        Elements.Add(cell.Subject);
                        break;
                    case 0:
                        Elements.Add(cell.GetTeacher());
                        break;
                    case 2:
                        Elements.AddRange(cell.GetClasses());
                        break;
                    case 3:
                        Elements.AddRange(cell.RoomRequirements.Select(rq => rq.SubjectRoom));
                        break;
                    case 4:
                        Elements.AddRange(cell.RoomRequirements.Select(rq => rq.HomeRoom));
                        break;
                }
            }
            JalleRia combo = this.MapCooleComboBoxes[e.Col] as JalleRia;
            if (combo != null)
            {
                JalleRia gpCombo = combo as JalleRia;
                if (gpCombo != null)
                {
                    gpCombo.Visible = true;
                    gpCombo.SetSelectedElements(Elements, false);
                }
            }

        }

        private void koppGrid_StartCellEdit(object sender, CellEventArgs e)
        {
            if (e.Row <= 0 || e.Col < 0)
                return;

            JalleRia combo = this.MapCooleComboBoxes[e.Col] as JalleRia;
            if (combo != null)
            {
                JalleRia gpCombo = combo as JalleRia;
                if (gpCombo != null)
                {
                    // The column combo is reinitialised and hidden when a cell edit starts.
                    gpCombo.Init();
                    gpCombo.Visible = false;
                }
            }

        }

		#endregion

		#region Handle Events
		public void OnMatrixCellDataChanged(object sender, MatrixCellDataChangedArgs args)
		{
			// args.Data is passed on even when null. The first lesson is selected only when the
			// cell holds at least one.
			MarkCellsWithCoupling(args.Data);
			PopulateUntGrid(args.Data);
			if(args.Data != null && args.Data.Lessons != null && args.Data.Lessons.Count() > 0)
			{
				NotifyLessonSelected(args.Data.Lessons[0]);
			}

		}
		#endregion

		#region Form Life Cycle Events

		public override void OnParentFrameMove(ParentFrameMoveEventArgs e)
		{
			// The frame move is forwarded to jalleRia1 and to every combo in MapCooleComboBoxes,
			// so each can react to it.
			base.OnParentFrameMove(e);

			if (this.jalleRia1 != null)
				this.jalleRia1.OnParentFrameMove(e);
			foreach (JalleRia combo in this.MapCooleComboBoxes.Values)
			{
				combo.OnParentFrameMove(e);
			}
		}

		public override void OnParentFrameSize(ParentFrameSizeEventArgs e)
		{
			// Size changes are forwarded the same way as frame moves.
			base.OnParentFrameSize(e);

			if (this.jalleRia1 != null)
				this.jalleRia1.OnParentFrameSize(e);
			foreach (JalleRia combo in this.MapCooleComboBoxes.Values)
			{
				combo.OnParentFrameSize(e);
			}

		}

		public override void OnParentFrameClose(EventArgs e)
		{
			// Close is forwarded to jalleRia1 and every mapped combo after the base handling.
			base.OnParentFrameClose(e);

			if (this.jalleRia1 != null)
				this.jalleRia1.OnParentFrameClose(e);
			foreach (JalleRia combo in this.MapCooleComboBoxes.Values)
			{
				combo.OnParentFrameClose(e);
			}

		}

		#endregion

		private void jalleRia1_FinishedEdit(object sender, CooleComboBoxFinishedEditEventArgs e)
		{
			// Only items whose origin is an IElement are synchronized; others are skipped.
			foreach (IComboBoxItem item in e.SelectedElements)
			{
				if (item.GetOrigin() is IElement)
				{
					Synchronize((IElement)item.GetOrigin());
				}
			}
		}

		private void lehrervorschlagToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Nothing happens without a subscriber. The teacher comes from the currently selected
			// coupling.
			if (this.ContextMenuClicked != null)
			{
				ICoupling coupl = GetSelectedCoupling();
				ITeacher teacher = coupl.GetTeacher();
				ContextMenuClickedEventArgs args =
					new ContextMenuClickedEventArgs(ContextMenuClickedEventArgs.ContextMenuClickedEnum.TeacherProposal);
				args.Teacher = teacher;
				this.ContextMenuClicked(this, args);
			}
		}

		private void löschenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DeleteSelection();
		}

		private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
		{

		}

		private void splitContainer1_SizeChanged(object sender, EventArgs e)
		{
			// Below 21 pixels of height the split container is hidden rather than shown squeezed.
			if (this.splitContainer1.Height < 21)
			{
				this.splitContainer1.Visible = false;
				return;
			}
			this.splitContainer1.Visible = true;
		}

		internal UntMatrixCellData GetMatrixCellData(int iRow, int iCol)
		{
			// Lookup with bounds checks: outside the grid, or for content that is not
			// UntMatrixCellData such as header text, the result is null.
			if (iRow < 0 || iRow >= this.matrixGrid.Rows)
			{
                return null;
			}

			if (iCol < 0 || iCol >= this.matrixGrid.Cols)
			{
                return null;
			}

			object cell = this.matrixGrid[iRow, iCol];
			if (cell is UntMatrixCellData)
			{
				return (UntMatrixCellData)cell;
			}
            return null;
		}

		protected void SwapFilterElements()
		{
			// A temporary copy is needed because clearing the column list before copying would
			// lose it. For example, columns [A] and rows [B] become columns [B] and rows [A].
			List<IElement> tmpFilter = new List<IElement>();
			tmpFilter.AddRange(this.FilterColumnElements);
			this.FilterColumnElements.Clear();
			this.FilterColumnElements.AddRange(this.FilterRowElements);
			this.FilterRowElements.Clear();
			this.FilterRowElements.AddRange(tmpFilter);
		}

		public void gpC1DropDown_ValueChanged(object sender, EventArgs e)
		{
            bool bForRows = false;
            bool bForCols = false;

            ElementSelectionDropDownForm form = (ElementSelectionDropDownForm)this.gpC1DropDown.DropDownForm;
            // Which header is being changed is found by comparing the open form with the two form
            // instances.
            if (form == this.ZeilenForm)
                bForRows = true;
            if (form == this.SpaltenForm)
                bForCols = true;

			ElementSelectionDropDownFormValues data = (ElementSelectionDropDownFormValues)gpC1DropDown.Tag;

			// No settings change when the dropdown carries no data or asks for it to be ignored.
			if (data == null || data.DontUseData)
				return;

            if (bForCols)
			{
				// The selected index is cast straight to EntityType.
				EntityType selType = (EntityType)form.elementSelectionForm1.GetSelectedIndex();
				// Rows and columns must not share a type. With rows KLASSE and columns LEHRER,
				// choosing KLASSE for columns makes the rows LEHRER and swaps the filters.
				if (this.Einstellungen.ZeilenArt == selType)
				{
					this.Einstellungen.ZeilenArt = this.Einstellungen.SpaltenArt;
					this.SwapFilterElements();
				}
				if (selType == EntityType.LEHRER)
				{
					this.Einstellungen.SpaltenArt = EntityType.LEHRER;
					// The visibility flag for the chosen type is read from the dropdown data,
					// keyed by the type's display text.
					this.m_bTeacherVisibility = data.Visibilities[this.LehrerText];
				}
				else if (selType == EntityType.KLASSE)
				{
					this.Einstellungen.SpaltenArt = EntityType.KLASSE;
					this.m_bClassesVisibility = data.Visibilities[this.KlassenText];
				}
				else if (selType == EntityType.FACH)
				{
					this.Einstellungen.SpaltenArt = EntityType.FACH;
					this.m_bSubjectsVisibility = data.Visibilities[this.FachText];
				}
			}
			else if (bForRows)
			{
				EntityType selType = (EntityType)form.elementSelectionForm1.GetSelectedIndex();
				if (this.Einstellungen.SpaltenArt == selType)
				{
					this.Einstellungen.SpaltenArt = this.Einstellungen.ZeilenArt;
					this.SwapFilterElements();
				}
				if (selType == EntityType.LEHRER)
				{
					this.Einstellungen.ZeilenArt = EntityType.LEHRER;
					this.m_bTeacherVisibility = data.Visibilities[this.LehrerText];
				}
				else if (selType == EntityType.KLASSE)
				{
					this.Einstellungen.ZeilenArt = EntityType.KLASSE;
					this.m_bClassesVisibility = data.Visibilities[this.KlassenText];
				}
				else if (selType == EntityType.FACH)
				{
					this.Einstellungen.ZeilenArt = EntityType.FACH;
					this.m_bSubjectsVisibility = data.Visibilities[this.FachText];
				}
			}

			// Listeners are notified even when neither form matched.
			this.NotifiyEinstellungenChanged();
		}

		private void InitSpaltenForm()
        {
            // Clearing first keeps repeated openings from piling up entries; types are added in
            // the order teacher, class, subject.
            SpaltenForm.Elements.Clear();
            SpaltenForm.AddElements(this.LehrerText, m_teacher, m_bTeacherVisibility);
            SpaltenForm.AddElements(this.KlassenText, m_classes, m_bClassesVisibility);
            SpaltenForm.AddElements(this.FachText, m_subjects, m_bSubjectsVisibility);
		}

		private void InitZeilenForm()
        {
			// Filled the same way as the column form.
			ZeilenForm.Elements.Clear();
			ZeilenForm.AddElements(this.LehrerText, m_teacher, m_bTeacherVisibility);
            ZeilenForm.AddElements(this.KlassenText, m_classes, m_bClassesVisibility);
            ZeilenForm.AddElements(this.FachText, m_subjects, m_bSubjectsVisibility);
		}

		private void koppGrid_AfterCellEdit(object sender, CellEventArgs e)
		{
			if (this.Disposing)
				return;

			int iRow = e.Row;
			int iCol = e.Col;

			String val = this.koppGrid[iRow, iCol] as String;
			// Cell text is tab-separated and only the first field is used; for example "X\tY"
			// gives "X".
			String[] tripel = val?.Split('\t');

			string listEntry = "";

			if(tripel != null)
			if (tripel.Count() > 0)
			{
				listEntry = tripel[0];
			}

			// The last row is the entry row for a new coupling. An empty value creates nothing;
			// otherwise the cell is reduced to the first field and KopplungCreated is raised for
			// the selected lesson.
			if (iRow == this.koppGrid.Rows - 1)
			{
				if (listEntry == null || listEntry == "")
				{
					return;
				}

				KopplungCreatedEventArgs args = new KopplungCreatedEventArgs(this.GetSelectedLesson());
				args.Info = KopplungenGridInfo.GetKopplungenGridInfo(iCol);
				args.NewValue = listEntry;
				this.koppGrid[iRow, iCol] = listEntry;
				if (this.KopplungCreated != null)
				{
					KopplungCreated(this, args);
				}
				return;
			}
			// not beyond the last row
			GridSelection sel = koppGrid.Selection;
			List<KopplungChangedEventArgs> l = new List<KopplungChangedEventArgs>();
            ILesson lesson = null;
			// Every row of every selected range that holds a coupling gets a change entry. The
			// events are raised only after all entries are collected.
			foreach (Range r in sel.SelectedRange)
			{
				for (int i = r.Row1; i <= r.RowN; i++)
				{
					// find ICoupling
					ICoupling c = this.koppGrid.GetRowData(i) as ICoupling;
					if (c == null)
					{
						continue;
					}
					// The lesson of the last coupling found is used below; it stays null if no
					// selected row holds a coupling.
					lesson = c.BaseLesson;

					KopplungChangedEventArgs args = new KopplungChangedEventArgs(c);
					args.Info = KopplungenGridInfo.GetKopplungenGridInfo(iCol);
					if (listEntry != null)
					{
						args.NewValue = listEntry;
						l.Add(args);
					}
				}
			}
			if (this.KopplungChanged != null)
			{
				foreach (KopplungChangedEventArgs args in l)
				{
					KopplungChanged(this, args);
				}
			}
			this.NotifyLessonChanged(lesson);
			// After the changes the coupling grid and the matrix are refreshed.
			PopulateKoppGrid(true);
			RefreshMatrixGrid(lesson);
			
		}

		public void FillElementsIntoComboBox()
		{
			// Each list is cast element by element to its specific interface, so a list must
			// contain only that kind of element, or the cast throws.
			if (this.m_teacher != null)
			{
				List<ITeacher> l = new List<ITeacher>();
				foreach (IElement elem in this.m_teacher)
				{
					l.Add((ITeacher)elem);
				}
				jalleRia1.AddElements(ComboBoxItemProviderFactory.CreateProvider(l));
			}
			if (this.m_classes != null)
			{
				List<IClass> l = new List<IClass>();
				foreach (IElement elem in this.m_classes)
				{
					l.Add((IClass)elem);
				}
				jalleRia1.AddElements(ComboBoxItemProviderFactory.CreateProvider(l));
			}
			if (this.m_subjects != null)
			{
				List<ISubject> l = new List<ISubject>();
				foreach (IElement elem in this.m_subjects)
				{
					l.Add((ISubject)elem);
				}
				jalleRia1.AddElements(ComboBoxItemProviderFactory.CreateProvider(l));
			}
		}
		private void filterCheckbox_CheckedChanged(object sender, EventArgs e)
		{
			// While settings are being applied to the controls, checkbox changes are not written
			// back, so no extra notification is raised.
			if (this.InApplyEinstellungen)
				return;

			// The checkbox state becomes the new filter mode.
			this.Einstellungen.FilterModus = this.filterCheckbox.Checked;

			this.NotifiyEinstellungenChanged();
			this.OnFilterModusChanged();
		}

		private void vorschlaegeCheckbox_CheckedChanged(object sender, EventArgs e)
		{
			if (this.InApplyEinstellungen)
				return;

			// A colour-proposal change rebuilds the view, so teacher-proposal marks appear or
			// disappear.
			this.Einstellungen.VorschlagFarblich = this.vorschlaegeCheckbox.Checked;

			this.NotifiyEinstellungenChanged();
			this.UpdateView();
		}

		private void OnFilterModusChanged()
		{
			matrixGrid.SetRedrawOff();
			// Leaving filter mode clears any existing filter.
			if (this.Einstellungen.FilterModus == false)
			{
				ClearFilter();
			}
			// Header checkboxes start at index 2 past the header rows and columns. All are reset
			// to unchecked and shown only while filter mode is on.
			for (int iCol = 2; iCol < matrixGrid.Cols; iCol++)
			{
				matrixGrid.SetColumnHeaderCheckbox(iCol, false, this.Einstellungen.FilterModus);
			}
			for (int iRow = 2; iRow < matrixGrid.Rows; iRow++)
			{
				matrixGrid.SetRowHeaderCheckbox(iRow, false, this.Einstellungen.FilterModus);
			}

			matrixGrid.Redraw();
		}

		private void panel3_MouseClick(object sender, MouseEventArgs e)
		{
			// A click on the panel closes the jalleRia1 combo.
			this.jalleRia1.CloseComboBox();
		}
	}
}
