/*
 * Builds the cells of a lesson matrix whose rows and columns are teachers, classes or subjects,
 * and handles the edits, filters and element selections made on it. For each data cell,
 * BuildCellData fetches the lessons that match the two axis elements, filters them by the current
 * settings and finds the couplings that match the row and column. It stores the result as
 * UntMatrixCellData in the grid, with colours and badge images. In compare mode every element
 * takes two grid rows: the upper row holds normal data and the lower one a compare value, and
 * differing pairs are marked. Much of the behaviour is switched by the shared Einstellungen
 * settings, and filter changes rebuild the matrix through ApplyFilter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fenmelor.Forms.UntisGrid;
using C1.Win.C1FlexGrid;
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
	/// <summary>
	/// UntMatrix Control
	/// </summary>
	public partial class UntMatrix : UntisUserControl
	{

		#region Methoden 2		

		/// <summary>
		/// With subject groups off the coupling must contain the subject itself; with them on only
		/// the subject's group has to match, so any two subjects of one group count as the same.
		/// </summary>
		private Boolean ContainsSubjectOrSubjectGroup(ICoupling coupling, ISubject subject)
		{
			if (!Einstellungen.Fachgruppen && !coupling.HasSubject(subject))
			{
				return false;
			}
			if (Einstellungen.Fachgruppen && !coupling.HasSubjectGroup(subject.SubjectGroup))
			{
				return false;
			}
				return true;
		}

		/// <summary>
		/// Teachers must be direct resources of the coupling. For classes the grouping mode
		/// decides: departments mode checks the base lesson's department, lessons-table mode
		/// accepts any coupled class with the same lessons table, and otherwise the class must be a
		/// resource. Elements of any other kind are accepted.
		/// </summary>
		private Boolean ContainsSchedulableResourceOrGrouping(ICoupling coupling, IElement element)
		{
			if (element is ITeacher && !coupling.SchedulableResources.Contains(element as ISchedulableResource))
			{
				return false;
			}
			if (element is IClass)
			{
				var theClass = element as IClass;
				if (Einstellungen.Gruppierung == UntMatrixEinstellungen.GruppierungEnum.ABTEILUNGEN)
				{
					if (!theClass.HasDepartment(coupling.BaseLesson.Department))
					{
						return false;
					}
				}
				else if (Einstellungen.Gruppierung == UntMatrixEinstellungen.GruppierungEnum.STUNDENTAFELN)
				{
					// A class can match a coupling it is not part of, as long as some class of
					// that coupling shares its lessons table.
					var classes = coupling.GetClasses().Where(c => c.LessonsTable == theClass.LessonsTable);
					if (classes.Count() == 0)
					{
						return false;
					}
				}
				else
				{
					if (!coupling.SchedulableResources.Contains(element as ISchedulableResource))
					{
						return false;
					}
				}
				
			}
			return true;
		}
		/// <summary>
		/// Applies the coupling checks to the row element and then the column element; elements
		/// that are neither subjects nor schedulable resources, including null, set no condition
		/// and pass.
		/// </summary>
		internal Boolean ContainsElements(ICoupling coupling, IElement element1, IElement element2)
		{
			if (element1 is ISubject && !ContainsSubjectOrSubjectGroup(coupling, element1 as ISubject))
				return false;

			if (element1 is ISchedulableResource && !ContainsSchedulableResourceOrGrouping(coupling, element1))
				return false;


			// Und auch nach der Spalte
			if (element2 is ISubject && !ContainsSubjectOrSubjectGroup(coupling, element2 as ISubject))
				return false;
			if (element2 is ISchedulableResource && !ContainsSchedulableResourceOrGrouping(coupling, element2))
				return false;

			return true;
		}

		
		/// <summary>
		/// Ermittelt die relevanten Elemente für eine Zelle und gibt sie zurück.
		/// </summary>
		/// <param name="celltype">celltype</param>
		/// <param name="lessonList">lessonList</param>
		/// <param name="rowEl">rowEl</param>
		/// <param name="colEl">colEl</param>
		/// <returns>IElement[]</returns>
		internal IElement[] GetRelevantElementsForCell(EntityType celltype, IEnumerable<ILesson> lessonList, IElement rowEl, IElement colEl)
		{
			// Adds one entry per matching coupling, so a lesson with two matching couplings adds
			// two entries; a null lesson list gives an empty array.
			var elements = new List<IElement>();

			if (lessonList == null)
			{
				return elements.ToArray();
			}

			foreach (var lesson in lessonList)
			{
				var parentLesson = lesson as IParentLesson;
				foreach (var coupling in parentLesson.Couplings)
				{

					// Zuerst muss das Kopplungselement immer die Spalte und Zeile enthalten.
					if (ContainsElements(coupling, rowEl, colEl))
					{
						// Nach welchem Element fragen wir denn bei der Erzeugung der UntMatixCellData ab ?!
						if (celltype == EntityType.LEHRER)
						{
							// FirstOrDefault adds null for a coupling with no teacher;
							// BuildCellData only checks the first entry for null.
							elements.Add(coupling.GetTeachers().FirstOrDefault());
						}
						else if (celltype == EntityType.KLASSE)
						{
							elements.Add(coupling.GetClasses().FirstOrDefault());
						}
						else
						{
							elements.Add(coupling.Subject);
						}
					}
				}
			}
			return elements.ToArray();
		}

		#region PopulateMatrix

		/// <summary>
		/// The cell type decides which two axis elements select lessons: teacher cells use class
		/// and subject (or subject group), class cells use teacher and subject, subject cells use
		/// class and teacher. Bold and image are reset first so marks from an earlier compare run
		/// do not remain.
		/// </summary>
		private void BuildCellData(int iRow, int iCol, EntityType type)
		{
			matrixGrid.SetCellFontBold(iRow, iCol, false);
			matrixGrid.SetCellImage(iRow, iCol, null);

			IEnumerable<ILesson> lessonList = null;

			if (type == EntityType.LEHRER)
			{
				lessonList = GetLessonList(GetClassOfCell(iRow, iCol), GetSubjectOrSubjectGroupOfCell(iRow, iCol));
			}
			else if (type == EntityType.KLASSE)
			{
				lessonList = GetLessonList(GetTeacherOfCell(iRow, iCol), GetSubjectOrSubjectGroupOfCell(iRow, iCol));
			}
			else
			{
				lessonList = GetLessonList(GetClassOfCell(iRow, iCol), GetTeacherOfCell(iRow, iCol));
			}

			// The filters are deferred Where calls, so lessonList is enumerated again by
			// FirstOrDefault, GetRelevantElementsForCell and each ToArray below.
			if (Einstellungen.IgnoriertenUntAusblenden)
			{
				lessonList = lessonList.Where(l => !l.Ignored);
			}
			if (Einstellungen.NurAktuelleWoche)
			{
				lessonList = lessonList.Where(l => l.TimeRange.Overlaps(Einstellungen.ZeitBereichWoche));
			}

			// Only used to test whether any lesson is left after filtering.
			ILesson lesson = lessonList.FirstOrDefault();

			var rowEl = GetRowElement(iRow);
			var colEl = GetColumnElement(iCol);
			if (lesson != null)
			{
				var relElements = GetRelevantElementsForCell(type, lessonList, rowEl, colEl);
				// When the first relevant element is null the cell still stores its lessons but no
				// elements, and its colours are not set here.
				if (relElements == null || relElements.Count() == 0 || relElements[0] == null)
				{
					var lessons = lessonList.ToArray();
					var cData = new UntMatrixCellData(this, rowEl, colEl, null, lessons);
					matrixGrid[iRow, iCol] = cData;
				}
				else
				{
					var lessons = lessonList.ToArray();
					var cData = new UntMatrixCellData(this, rowEl, colEl, relElements, lessons);
					matrixGrid[iRow, iCol] = cData;

					if (relElements.Length > 0 && relElements[0] != null)
					{
						// Element colours come from the cell data only when UseElementFarben is
						// on; otherwise the cell is reset to white on black.
						if (Einstellungen.UseElementFarben)
						{
							matrixGrid.SetCellBackgroundColor(iRow, iCol, cData.BackColor);
							matrixGrid.SetCellForegroundColor(iRow, iCol, cData.ForeColor);
						} else
						{
							matrixGrid.SetCellBackgroundColor(iRow, iCol, Color.White);
							matrixGrid.SetCellForegroundColor(iRow, iCol, Color.Black);
						}
					}

					// Example: three lessons, one of them with two couplings, and
					// KopplungMarkieren on give a badge showing 3 plus the chain image; an empty
					// array clears the cell's images.
					var images = new List<Image>();
					if (lessons.Length > 1)
						images.Add(CreateNumberOfLessonsBitmap(lessons));
					if (Einstellungen.KopplungMarkieren && ContainsCoupling(lessons))
						images.Add(UntisFormsResource.Chain);
					matrixGrid.SetCellImages(iRow, iCol, images.ToArray());
					
				}
			} else
			{
				// A cell with no lessons still gets an empty cell data object, so later casts to
				// UntMatrixCellData succeed.
				matrixGrid[iRow, iCol] = new UntMatrixCellData(this);
				matrixGrid.SetCellBackgroundColor(iRow, iCol, Color.White);
				matrixGrid.SetCellForegroundColor(iRow, iCol, Color.Black);
			}

			// Runs last so the proposal colour overrides element and default colours.
			var cd = matrixGrid[iRow, iCol] as UntMatrixCellData;
			if (cd != null && Einstellungen.VorschlagFarblich && cd.ContainsTeacherProposals)
			{
				matrixGrid.SetCellBackgroundColor(iRow, iCol, this.ProposalExistsColor);
			}
		}

		#endregion

		#region CompareMode
		/// <summary>
		/// Integer division maps each pair of grid rows to one element; for example row 5 gives 5 /
		/// 2 + 1 = 3. The caller subtracts StartRow.
		/// </summary>
		private Int32 GetElementIndexInCompareMode(int iGridRow)
		{
			return iGridRow / 2 + 1;	// Header Zeilen zählen nicht mit
		}

		/// <summary>
		/// Odd grid rows hold compare values and even rows normal data; the column plays no part.
		/// </summary>
		internal bool IsCompareCell(int iRow, int iCol)
		{
			if (iRow % 2 != 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads the normal cell in the row above; an empty string is returned when it has no cell
		/// data.
		/// </summary>
		private string GetPartnerCompareString(int iRow, int iCol)
		{
			var westCell = matrixGrid[iRow - 1, iCol] as UntMatrixCellData;
			if (westCell == null)
			{
				return "";
			}
			else
			{
				return westCell.GetCompareString();
			}
		}

		/// <summary>
		/// Color1 marks the normal row and Color2 the compare row, painted on the background or on
		/// the text depending on MarkBackground. The flag is set only where GetMatrixCellData
		/// returns data.
		/// </summary>
		private void MarkDifference(int iRow, int iCol)
		{
			Color c = CompareEinstellungen.Color1;
			if (IsCompareCell(iRow, iCol))
			{
				c = CompareEinstellungen.Color2;
			}
			if (CompareEinstellungen.DifferencesInBold)
			{
				matrixGrid.SetCellFontBold(iRow, iCol, true);
			}
			else
			{
				matrixGrid.SetCellFontBold(iRow, iCol, false);
			}
			if (CompareEinstellungen.MarkBackground)
			{
				matrixGrid.SetCellBackgroundColor(iRow, iCol, c);
			}
			else
			{
				matrixGrid.SetCellForegroundColor(iRow, iCol, c);
			}
			var matrixCellData = GetMatrixCellData(iRow, iCol);
			if (matrixCellData != null)
			{
				matrixCellData.ContainsDifferences = true;
			}

		}

		/// <summary>
		/// Reads the ContainsDifferences flags set by MarkDifference, from StartRow to the last
		/// grid row.
		/// </summary>
		private bool ColumnContainsDifferences(int iCol)
		{
			for (int row = StartRow; row < matrixGrid.Rows; row++)
			{
				var matrixCellData = GetMatrixCellData(row, iCol);
				if (matrixCellData != null && matrixCellData.ContainsDifferences)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// For a compare row the row above is checked as well, because MarkDifference flags the
		/// normal row of each differing pair.
		/// </summary>
		private bool RowContainsDifferences(int iRow)
		{
			for (int col = StartCol; col < matrixGrid.Cols; col++)
			{
				// Normale Datenzelle
				var matrixCellData = GetMatrixCellData(iRow, col);
				if (matrixCellData != null && matrixCellData.ContainsDifferences)
				{
					return true;
				}
				// Westliche Datenzelle
				if (IsCompareCell(iRow, col))
				{
					matrixCellData = GetMatrixCellData(iRow - 1, col);
					if (matrixCellData != null && matrixCellData.ContainsDifferences)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// The compare row reads the cell above it, so that normal row must already be built;
		/// SetZellenCompare visits rows in ascending order within each column, which ensures this.
		/// </summary>
		private void BuildCellDataCompare(int iRow, int iCol, EntityType type)
		{
			if (IsCompareCell(iRow, iCol))
			{
				// Hier und drunter Vergleichswerte
				matrixGrid.SetCellFontBold(iRow, iCol, false);

				// Example with StartRow 2: grid row 3 gives 3 / 2 + 1 = 2, minus 2 is element 0;
				// the column index is counted from StartCol the same way.
				int elementIndex = GetElementIndexInCompareMode(iRow) - StartRow;
				var cellCompareData = CompareInfo.GetCompareCellData(elementIndex, iCol - StartCol);

				// Display String wird in jedem Fall dargestellt
				var displayString = cellCompareData.DisplayString;
				// The compare row stores only the display string, not a UntMatrixCellData object.
				matrixGrid[iRow, iCol] = displayString;

				// Vergleich ist weich, wenn nur eine Zelle leer ist. Kann im Nachhinein aus dem CompareDataModel entfernt oder erweitert werden.
				if (cellCompareData.RawString != GetPartnerCompareString(iRow, iCol)) {
					MarkDifference(iRow, iCol);
					MarkDifference(iRow - 1, iCol); // westliche Zelle markieren
				} else
				{
					// Equal values reset only the compare cell; the normal cell above keeps the
					// colours BuildCellData gave it.
					matrixGrid.SetCellBackgroundColor(iRow, iCol, Color.White);
					matrixGrid.SetCellForegroundColor(iRow, iCol, Color.Black);
				}
			}
			else
			{
				BuildCellData(iRow, iCol, type);
			}
		}

		#endregion

		/// <summary>
		/// Fills the grid column by column, running through every data row of each column.
		/// </summary>
		private void SetZellen(EntityType type)
		{
			if (CompareMode)
			{
				SetZellenCompare(type);
			} else
			{
				for (int y = StartCol; y < matrixGrid.Cols; y++)
				{
					for (int x = StartRow; x < matrixGrid.Rows; x++)
					{
						BuildCellData(x, y, type);
					}
				}
			}
		}

		private void SetZellenCompare(EntityType type)
		{
			for (int y = StartCol; y < matrixGrid.Cols; y++)
			{
				for (int x = StartRow; x < matrixGrid.Rows; x++)
				{
					BuildCellDataCompare(x, y, type);
				}
			}
		}

		/// <summary>
		/// True as soon as any lesson has more than one coupling; an empty array gives false.
		/// </summary>
		private Boolean ContainsCoupling(ILesson[] lessons)
		{
			foreach (var lesson in lessons)
			{
				IParentLesson parentLesson = lesson as IParentLesson;
				if (parentLesson.Couplings.Count() > 1)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Draws a 16x16 round badge with the lesson count, widened to 22 pixels for counts of 10
		/// or more: a white filled ellipse with a dark red ring and dark red number. The ellipse is
		/// 2 pixels smaller than the bitmap to leave room for the 2 pixel pen.
		/// </summary>
		private Bitmap CreateNumberOfLessonsBitmap(ILesson[] lessons)
		{
			var height = 16;
			var width = 16;
			var count = lessons.Length;
			if (count >= 10)
			{
				width = 22;
			}
			var image = new Bitmap(width, height);

			var g = Graphics.FromImage(image);
			var solidbrushRed = new SolidBrush(Color.White);
			var solidbrushWhite = new SolidBrush(Color.DarkRed);

			var ellipseRect = new Rectangle(0, 0, width - 2, height - 2);

			g.FillEllipse(solidbrushRed, ellipseRect);
			g.DrawEllipse(new Pen(solidbrushWhite, 2), ellipseRect);

			g.DrawString(count.ToString(), new Font("Arial", 8, FontStyle.Bold), solidbrushWhite, new Rectangle(2, 1, width - 2, height - 2));
			return image;
		}
		
		/// <summary>
		/// The column is checked before the row; null when neither axis shows classes.
		/// </summary>
		private IClass GetClassOfCell(int iRow, int iCol)
		{
			var row = iRow;
			IClass c = null;
			if (HoricontalType == EntityType.KLASSE)
			{
				c = GetColumnElement(iCol) as IClass;
			}
			else if (VerticalType == EntityType.KLASSE)
			{
				c = GetRowElement(row) as IClass;
			}
			return c;
		}

		/// <summary>
		/// The column is checked before the row; null when neither axis shows teachers.
		/// </summary>
		private ITeacher GetTeacherOfCell(int iRow, int iCol)
		{
			var row = iRow;
			ITeacher t = null;
			if (HoricontalType == EntityType.LEHRER)
			{
				t = GetColumnElement(iCol) as ITeacher;
			}
			else if (VerticalType == EntityType.LEHRER)
			{
				t = GetRowElement(row) as ITeacher;
			}
			return t;
		}

		private ISubject GetSubjectOfCell(int iRow, int iCol)
		{
			var row = iRow;
			ISubject s = null;
			if (HoricontalType == EntityType.FACH)
			{
				s = GetColumnElement(iCol) as ISubject;
			}
			else if (VerticalType == EntityType.FACH)
			{
				s = GetRowElement(row) as ISubject;
			}
			return s;
		}
		
		/// <summary>
		/// Returns an object because the result is the subject's group string when Fachgruppen is
		/// on and the group is not empty, otherwise the ISubject or null.
		/// </summary>
		private Object GetSubjectOrSubjectGroupOfCell(int iRow, int iCol)
		{
			var row = iRow;
			ISubject s = null;

			if (HoricontalType == EntityType.FACH)
			{
				s = GetColumnElement(iCol) as ISubject;
			}
			else if (VerticalType == EntityType.FACH)
			{
				s = GetRowElement(row) as ISubject;
			}

			if (Einstellungen.Fachgruppen && s != null)
			{
				if (s.SubjectGroup != "")
				{
					return s.SubjectGroup;
				}
			}
			return s;
		}
		#endregion

		#region NewLesson
		/// <summary>
		/// Uses the grid's current cursor cell; clicks on header rows or columns do nothing.
		/// </summary>
		private void ShowNewLessonDialog()
		{
			int iRow = matrixGrid.Row;
			int iCol = matrixGrid.Col;

			// Leerfeld in der Matrix.
			if (iRow < StartRow || iCol < StartCol)
			{
				return;
			}

			var row = GetRowElement(iRow);
			var col = GetColumnElement(iCol);

			IElement[] elements = null;

			var cellType = GetCellType();
			if (cellType == EntityType.FACH)
				elements = m_subjects;
			else if (cellType == EntityType.KLASSE)
				elements = m_classes;
			else
				elements = m_teacher;

			var matrixCellData = GetMatrixCellData(iRow, iCol);
			ILesson lesson = null;
			// An existing lesson is edited only when the cell holds exactly one lesson with
			// exactly one coupling; that coupling is passed to the dialog. In every other case OK
			// leads to a creation request.
			if (matrixCellData != null && matrixCellData.Lessons != null && matrixCellData.Lessons.Count() == 1)
			{
				IParentLesson pLesson = matrixCellData.Lessons[0] as IParentLesson;
				if (pLesson.Couplings.Count() == 1)
				{
					lesson = pLesson.Couplings.FirstOrDefault();
				}
			}
			var dialog = new UntMatrixDialog(row, col, elements, lesson);
			DialogResult result = dialog.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				var element = dialog.SelectedElement;
				var wochenstunden = (Int32)(dialog.WeeklyPeriods);

				if (lesson != null)
				{
					// Weekly periods are written and notified only when they differ from the
					// current value.
					if (wochenstunden != lesson.WeeklyPeriods)
					{
						lesson.WeeklyPeriods = wochenstunden;
						NotifyLessonChanged(lesson);
					}
					ChangeElement(lesson, element);
				}
				else
				{
					// einen neuen Unterricht erstellen.
					var e = new UnterrichtCreatedEventArgs();
					e.Classes = new IClass[] { dialog.Class };
					e.Teachers = new ITeacher[] { dialog.Teacher };
					e.Subject = dialog.Subject;
					e.Stunden = wochenstunden;
					if (UnterrichtCreated != null)
					{
						UnterrichtCreated(this, e);
					}
				}
				// Sums are recalculated after both the edit and the creation path.
				CalculateSumCol();
				CalculateSumRow();
			}
		}
		#endregion

		#region Kopplungswechsel
		/// <summary>
		/// Ändert ein Element
		/// </summary>
		/// <param name="lesson">Unterricht</param>
		/// <param name="element">Element des Dialoges</param>
		private void ChangeElement(ILesson lesson, IElement element)
		{
			// Raises KopplungChanged with which kind of element changed and the new element's
			// name, then refreshes both grids; no event is raised when the element is already on
			// the lesson.
			if (element == null)
			{
				// Wenn es null ist, dann kam die Abfrage aus dem Coupling Kontext
				return;
			}

			var arguments = new KopplungChangedEventArgs(lesson as ICoupling);

			if (element is IClass)
			{
				// Keine Veränderung
				if (lesson.GetClasses().Contains(element as IClass))
				{
					return;
				}
				arguments.Info = KopplungenGridInfo.Info.KLASSE;
			}
			else if (element is ITeacher)
			{
				// Keine Veränderung
				if (lesson.GetTeachers().Contains(element as ITeacher))
				{
					return;
				}
				arguments.Info = KopplungenGridInfo.Info.LEHRER;
			}
			else
			{
				// Keine Veränderung
				if (lesson.Subject == element as ISubject)
				{
					return;
				}
				arguments.Info = KopplungenGridInfo.Info.FACH;
			}
			arguments.NewValue = element.Name;

			if (KopplungChanged != null)
			{
				KopplungChanged(this, arguments);
			}
			// The refresh follows the event so that changes made by its handlers are shown.
			RefreshMatrixGrid(lesson);
			RefreshUntGrid();
		}

		#endregion
		#region Unterrichtstool

		/// <summary>
		/// Returns the lesson of the current untGrid row, or null when no row is current or its row
		/// data is not UntGridCellData.
		/// </summary>
		private ILesson GetSelectedLesson()
		{
			var row = untGrid.Row;
			if (row >= 0)
			{
				var c = untGrid.GetRowData(row);
				if (c is UntGridCellData)
				{
					UntGridCellData cData = (UntGridCellData)c;
					return cData.Lesson;
				}
			}
			return null;
		}

		private UntGridCellData GetSelectedUntGridCellData()
		{
			var row = untGrid.Row;
			if (row >= 0)
			{
				var c = untGrid.GetRowData(row);
				if (c is UntGridCellData)
				{
					return (UntGridCellData)c;
				}
			}
			return null;
		}
		#endregion

		/// <summary>
		/// In compare mode two grid rows map to one element: with StartRow 2, grid rows 4 and 5
		/// both give (2 / 2) + 2 = 3. An index outside the visible elements gives null.
		/// </summary>
		internal IElement GetRowElement(int iRow)
		{
			var row = iRow;
			if (CompareMode)
			{ // Wenn Compare, dann wird die Zeilenelemente immer doppelt dargestellt.
				row = ((iRow - StartRow) / 2) + StartRow;	// Header Zeilen zählen nicht mit
			}
			var i = row - matrixGrid.FixedRows;
			if (i < 0 || i >= VisibleRowElements.Count)
			{
				return null;
			}
			return VisibleRowElements[i];
		}

		/// <summary>
		/// Uses a fixed offset of 2 rather than FixedRows; -1 is returned for an element that is
		/// not visible.
		/// </summary>
		private Int32 GetRowIndex(IElement element)
		{
			var idx = VisibleRowElements.IndexOf(element);
			if (idx < 0)
			{
				return idx;
			}
			// 2 für die Fixen Zeilen
			return idx + 2;
		}

		/// <summary>
		/// Only a negative index gives null here; there is no upper bound check.
		/// </summary>
		internal IElement GetColumnElement(int iCol)
		{
			var i = iCol - matrixGrid.FixedCols;
			if (i < 0)
			{
				return null;
			}
			return VisibleColumnElements[i];
		}

		private Int32 GetColumnIndex(IElement element)
		{
			var idx = VisibleColumnElements.IndexOf(element);
			if (idx < 0)
			{
				return idx;
			}
			// 2 für die Fixen Zeilen
			return idx + 2;
		}

		/// <summary>
		/// Every filter change rebuilds the matrix at once through ApplyFilter.
		/// </summary>
		private void AddElementToRowFilter(IElement element)
		{
			FilterRowElements.Add(element);
			ApplyFilter();
		}

		private void AddElementToColumnFilter(IElement element)
		{
			FilterColumnElements.Add(element);
			ApplyFilter();
		}

		private void RemoveElementRowFilter(IElement element)
		{
			FilterRowElements.Remove(element);
			ApplyFilter();
		}

		private void RemoveElementColumnFilter(IElement element)
		{
			FilterColumnElements.Remove(element);
			ApplyFilter();
		}

		private void ClearFilter()
		{
			FilterRowElements.Clear();
			FilterColumnElements.Clear();
			ApplyFilter();
		}

		#region ElementSelectionDropDownForm
		/// <summary>
		/// Any type other than subject or class falls back to the teacher label.
		/// </summary>
		private String GetStringForEntityType(EntityType Type)
		{
			if (Type == EntityType.FACH)
			{
				return FachText;
			}
			else if (Type == EntityType.KLASSE)
			{
				return KlassenText;
			}
			return LehrerText;
		}

		/// <summary>
		/// Copies the dictionary, so later writes to the form's dictionary do not change the stored
		/// visibilities.
		/// </summary>
		private void SetElementVisibilities(EntityType Type, Dictionary<String, Boolean> Visibilities)
		{
			if (Type == EntityType.FACH)
			{
				m_bSubjectsVisibility = new Dictionary<string, bool>(Visibilities);
			}
			else if (Type == EntityType.KLASSE)
			{
				m_bClassesVisibility = new Dictionary<string, bool>(Visibilities);
			} else
			{
				m_bTeacherVisibility = new Dictionary<string, bool>(Visibilities);
			}
		}

		/// <summary>
		/// With no selection every row or column element is made visible; otherwise all are hidden
		/// first and then only the selected names are shown again.
		/// </summary>
		private void ApplySelectedElements()
		{
			if (Einstellungen.SelectedRowElements == null || Einstellungen.SelectedRowElements.Count() == 0)
			{
				ClearSelectedRowElements(true);
			}
			else {
				ClearSelectedRowElements(false);
				var rowElementString = GetStringForEntityType(Einstellungen.ZeilenArt);

				var visibilities = ZeilenForm.Elements[rowElementString];

				foreach(var element in Einstellungen.SelectedRowElements)
				{
					// The indexer adds the name when it is not yet a key.
					visibilities.Visibility[element.Name] = true;
				}
				SetElementVisibilities(Einstellungen.ZeilenArt, visibilities.Visibility);
			}

			if (Einstellungen.SelectedColumnElements == null || Einstellungen.SelectedColumnElements.Count() == 0)
			{
				ClearSelectedColumnElements(true);
			}
			else
			{
				ClearSelectedColumnElements(false);
				var columnElementString = GetStringForEntityType(Einstellungen.SpaltenArt);

				var visibilities = SpaltenForm.Elements[columnElementString];

				foreach (var element in Einstellungen.SelectedColumnElements)
				{
					visibilities.Visibility[element.Name] = true;
				}
				SetElementVisibilities(Einstellungen.SpaltenArt, visibilities.Visibility);
			}
			
		}

		/// <summary>
		/// Keys are copied to a list first, so the dictionary is not being enumerated while its
		/// entries are written.
		/// </summary>
		private void ClearSelectedRowElements(bool Visibility)
		{
			var rowElementString = GetStringForEntityType(Einstellungen.ZeilenArt);

			var visibilities = ZeilenForm.Elements[rowElementString];

			var names = visibilities.Visibility.Keys.ToList();

			foreach (var name in names)
			{
				visibilities.Visibility[name] = Visibility;
			}
			SetElementVisibilities(Einstellungen.ZeilenArt, visibilities.Visibility);
		}

		private void ClearSelectedColumnElements(bool Visibility)
		{
			var columnElementString = GetStringForEntityType(Einstellungen.SpaltenArt);

			var visibilities = SpaltenForm.Elements[columnElementString];

			var names = visibilities.Visibility.Keys.ToList();

			foreach(var name in names)
			{
				visibilities.Visibility[name] = Visibility;
			}
			SetElementVisibilities(Einstellungen.SpaltenArt, visibilities.Visibility);
		}

		#endregion
		#region Matrix Sortieren
		#region Aktualisierungen
		/// <summary>
		/// Copies of both filter lists are taken first. When either filter has entries, the matrix
		/// is populated once with both filters empty, the copies are assigned back as new lists,
		/// and it is populated again. Sums, the filter text and the layout are then updated.
		/// </summary>
		private void ApplyFilter()
		{
			var rowElements = new List<IElement>(FilterRowElements);
			var colElements = new List<IElement>(FilterColumnElements);

			if (FilterRowElements.Count > 0 || FilterColumnElements.Count > 0)
			{
				FilterRowElements.Clear();
				FilterColumnElements.Clear();

				PopulateMatrixNormal();

				FilterRowElements = rowElements;
				FilterColumnElements = colElements;
			}
			PopulateMatrixNormal();

			#region Summe anpassen

			CalculateSumCol();
			CalculateSumRow();

			UpdateFilterText();

			NormalizeLayout();
			#endregion
		}
		#endregion

		/// <summary>
		/// Subjects give their group when Fachgruppen is on and the group is not empty. Classes
		/// give their first department or their lessons table name, depending on the grouping mode.
		/// Everything else falls back to the element's name; for example, a class with no
		/// departments in departments mode gives its own name.
		/// </summary>
		private string GetElementNameForFilter(IElement element)
		{
			if (element is ISubject)
			{
				if (Einstellungen.Fachgruppen)
				{
					var s = element as ISubject;
					if (s.SubjectGroup != "")
					{
						return s.SubjectGroup;
					}
				}
			} else if (element is IClass)
			{
				var c = element as IClass;
				if (Einstellungen.Gruppierung == UntMatrixEinstellungen.GruppierungEnum.ABTEILUNGEN)
				{
					if (c.Departments != null && c.Departments.Count() > 0)
					{
						return c.Departments.First().Name;
					}
				} else if (Einstellungen.Gruppierung == UntMatrixEinstellungen.GruppierungEnum.STUNDENTAFELN)
				{
					if (c.LessonsTable != null)
					{
						return c.LessonsTable.Name;
					}
				}
			}
			return element.Name;
		}

		#endregion

	}

}
