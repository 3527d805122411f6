/*
 * Keeps the lesson matrix control in step with the data model and the user's choices. The Set*
 * methods register teachers, classes and subjects with the column and row chooser forms.
 * SetSpalten then derives the visible columns from the column chooser's visibility flags.
 * UpdateView rebuilds the matrix, fills the lower grid (untGrid) from the current matrix cell and
 * sizes the splitters. Delete paths go from matrix cells to untGrid rows to coupling rows in
 * koppGrid, ask for confirmation, destroy entities and end in UpdateView. External entity changes
 * come in through OnEntityChanged, which rebuilds only the affected cells and runs with CanNotify
 * cleared.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Lingua = Fenmelor.Lingua;
using Fenmelor.Forms.UntisGrid;
using System.Linq;
using DataModel = Fenmelor.DataModel;
using Fenmelor.Notification;

namespace Fenmelor.Forms.Controls
{
	public partial class UntMatrix
	{
        #region handlers

		/// <summary>
		/// Reads the column chooser's visibility map for the given entity type and turns it into
		/// the new list of visible column elements, in SortedElements order. Types other than
		/// teacher, class and subject leave everything unchanged.
		/// </summary>
		public void SetSpalten(UntMatrix.EntityType type)
		{
			Dictionary<string, bool> dict = new Dictionary<string, bool>();
			DataModel.IElement[] elements = null;
            string elementtyp;
			
			switch (type)
			{
				case UntMatrix.EntityType.LEHRER:
					dict = SpaltenForm.Elements[LehrerText].Visibility;
					elements = SpaltenForm.Elements[LehrerText].SortedElements;
                    elementtyp = m_bezeichnungLehrer;
					break;
				case UntMatrix.EntityType.KLASSE:
					dict = SpaltenForm.Elements[KlassenText].Visibility;
					elements = SpaltenForm.Elements[KlassenText].SortedElements;
                    elementtyp = m_bezeichnungKlasse;
					break;
				case UntMatrix.EntityType.FACH:
					dict = SpaltenForm.Elements[FachText].Visibility;
					elements = SpaltenForm.Elements[FachText].SortedElements;
                    elementtyp = m_bezeichnungFach;
					break;
				default:
					return;
			}
			
			List<DataModel.IElement> newVisibleCols = new List<DataModel.IElement>();
			// Stays true only if every element is marked visible; a name missing from the map
			// counts as hidden.
			bool bAllSelected = true;
			
			foreach (DataModel.IElement element in elements)
			{
				if (dict.ContainsKey(element.Name) && dict[element.Name])
				{
					newVisibleCols.Add(element);
				}
				else
				{
					bAllSelected = false;
				}
			}

			// When all elements are visible, an empty list is stored in the settings rather than
			// the full list. For example, with 5 teachers all ticked the settings get an empty
			// list, but with 4 of 5 ticked they get those 4.
			if (bAllSelected)
			{
				Einstellungen.SelectedColumnElements = new List<DataModel.IElement>();
			}
			else
			{
				Einstellungen.SelectedColumnElements = newVisibleCols;
			}
			
			// The filter is applied after the settings are written, so the stored selection holds
			// the chooser's choice and not the filtered result.
			newVisibleCols = ApplyFilterToColumns(newVisibleCols);
			
			NewVisibleColumnElements = newVisibleCols;


            // The Cast is valid only because the list comes from the teacher elements; any other
            // element in it would throw here.
            if (type == EntityType.LEHRER)
            {
                // Fragezeichenlehrer bekommt den ersten Platz, falls vorhanden.
                DataModel.ITeacher questionMarkTeacher = NewVisibleColumnElements.Cast<DataModel.ITeacher>().Where(t => t.IsQuestionMarkTeacher).FirstOrDefault();
                if (questionMarkTeacher != null)
                {
                    NewVisibleColumnElements.Remove(questionMarkTeacher);
                    NewVisibleColumnElements.Insert(0, questionMarkTeacher);
                }
            }

            // Schaltfläche Lehrer / Klassen aktivieren
            SpaltenForm.SetSelectedType(elementtyp);
			
		}

        /// <summary>
        /// Füllt die Schaltflächen Lehrer, Klassen, Fächer mit den entsprechenden Daten. 
        /// </summary>
		protected void UpdateData()
		{
			// Each list is reloaded in the data model's ordering, and each is registered under a
			// localized caption. Those captions become the keys into the chooser forms' Elements
			// dictionaries.
			SetTeacher(DataModel.ObjectContextExtensions.GetOrderedElements<DataModel.ITeacher>(DataModel.ObjectContext.NativeWrappers).ToArray(), Lingua.LingNet.Instance.Txt(1052, 2));
			SetClasses(DataModel.ObjectContextExtensions.GetOrderedElements<DataModel.IClass>(DataModel.ObjectContext.NativeWrappers).ToArray(), Lingua.LingNet.Instance.Txt(1051, 2));
			SetSubjects(DataModel.ObjectContextExtensions.GetOrderedElements<DataModel.ISubject>(DataModel.ObjectContext.NativeWrappers).ToArray(), Lingua.LingNet.Instance.Txt(1053, 2));
		}

		/// <summary>
		/// Redraws the whole control from current data and settings. DecimalFormat must be set
		/// first because cell and textbox formatting reads it.
		/// </summary>
		public void UpdateView()
		{
            int decimals = Fenmelor.DataModel.ObjectContext.NativeWrappers.UserSettings.ReadOption<int>("ValueCalculation", "DecimalDigits");
            // For example, a stored value of 2 gives "N2", so 1.5 is shown as 1.50.
            this.DecimalFormat = "N" + decimals;                        // Das Format festlegen, das für alle Zellen und Textboxen gilt

            // Pending matrix edits are committed before the cells are rebuilt; otherwise the edit
            // would be lost or written into a repopulated cell.
            this.matrixGrid.FinishEditing();
			
			// In filter mode ApplyFilter does the rebuild, and the untGrid refresh and layout
			// steps below are skipped.
			if (Einstellungen.FilterModus)
			{
				ApplyFilter();
			}
			else
			{
				PopulateMatrixNormal();
				this.matrixGrid.Refresh();
				
				RefreshUntGrid();									// Zeigt die Informationen in der untGrid an
				this.untGrid.Refresh();
                this.untGrid.AutoSizeColumn(0, true);
                this.untGrid.AutoSizeColumn(1, true);				// Spalte 'Gruppe' auf max. Breite bringen

                // Must run after both grids are filled, because it sizes the splitters from their
                // TrueHeight and TrueWidth.
                NormalizeLayout();

                base.Refresh();
			}

		}

        /// <summary>
        /// Aktualisiert das untere Datenraster.
        /// </summary>
        public void RefreshUntGrid()
		{
			// Uses the matrix's current cursor cell. If there is no cursor (negative index) or the
			// cell holds no data, untGrid keeps its previous content.
			int row = this.matrixGrid.Row;
			int col = this.matrixGrid.Col;
			if (row >= 0 && col >= 0)
			{
				UntMatrixCellData cellData = GetMatrixCellData(row, col);
				if (cellData != null)
				{
					PopulateUntGrid(cellData);
				}
			}
		}

        /// <summary>
        /// Nachdem eine Auswahl getroffen wurde in einem der Lehrer/Klassen/Fächer - Buttons wird diese Methode aufgerufen und die UebersichtsMatrix entsprechend angepasst.
        /// </summary>
		public void SetElements(DataModel.IElement[] elements)
		{
			// The type is taken from the first element only, so the array must be non-empty and is
			// assumed to hold one entity type. An unknown type is ignored.
			UntMatrix.EntityType type = GetEntityType(elements[0]);
			
			if (type == UntMatrix.EntityType.KLASSE)
			{
				SetClasses(elements, KlassenText);
			}
			else if (type == UntMatrix.EntityType.LEHRER)
			{
				SetTeacher(elements, LehrerText);
			}
			else if (type == UntMatrix.EntityType.FACH)
			{
				SetSubjects(elements, FachText);
			}
		}
		
	    /// <summary>
	    /// Returns the array most recently passed to SetClasses, SetTeacher or SetSubjects for that
	    /// type, or null for any other type.
	    /// </summary>
	    public DataModel.IElement[] GetElements(UntMatrix.EntityType type)
		{
			if (type == UntMatrix.EntityType.KLASSE)
			{
				return m_classes;
			}
			else if (type == UntMatrix.EntityType.LEHRER)
			{
				return m_teacher;
			}
			else if (type == UntMatrix.EntityType.FACH)
			{
				return m_subjects;
			}
			
			return null;
		}

        /// <summary>
        /// Stores the classes under the given caption in both the column and the row chooser,
        /// replacing any earlier entry with that key. The stored visibility copy is taken twice;
        /// the row chooser's copy overwrites the column chooser's.
        /// </summary>
        public void SetClasses(DataModel.IElement[] classes, string name)
        {
            this.m_bezeichnungKlasse = name;
            this.m_classes = classes;

            if (this.SpaltenForm.Elements.ContainsKey(name))       // Bereits vorhanden, entfernen
            {
                this.SpaltenForm.Elements.Remove(name);
            }
            // The old entry is removed first so that AddElements starts fresh and does not hit an
            // existing key.
            this.SpaltenForm.AddElements(name, classes);
            this.m_bClassesVisibility = new Dictionary<string, bool>(this.SpaltenForm.Elements[name].Visibility);


            if (this.ZeilenForm.Elements.ContainsKey(name))       // Bereits vorhanden, entfernen
            {
                this.ZeilenForm.Elements.Remove(name);
            }
            this.ZeilenForm.AddElements(name, classes);
            this.m_bClassesVisibility = new Dictionary<string, bool>(this.ZeilenForm.Elements[name].Visibility);
        }
		
		/// <summary>
		/// Works like SetClasses for teachers: both chooser forms get a fresh entry under the
		/// caption, and m_bTeacherVisibility ends up as a copy of the row chooser's visibility.
		/// </summary>
		public void SetTeacher(DataModel.IElement[] teacher, string name)
		{
            this.m_bezeichnungLehrer = name;
            this.m_teacher = teacher;

            if (this.SpaltenForm.Elements.ContainsKey(name))       // Bereits vorhanden, entfernen
            {
                this.SpaltenForm.Elements.Remove(name);
            }
            this.SpaltenForm.AddElements(name, teacher);
            this.m_bTeacherVisibility = new Dictionary<string, bool>(this.SpaltenForm.Elements[name].Visibility);


            if (this.ZeilenForm.Elements.ContainsKey(name))       // Bereits vorhanden, entfernen
            {
                this.ZeilenForm.Elements.Remove(name);
            }
            this.ZeilenForm.AddElements(name, teacher);
            this.m_bTeacherVisibility = new Dictionary<string, bool>(this.ZeilenForm.Elements[name].Visibility);
		}
		
		/// <summary>
		/// Works like SetClasses for subjects; m_bSubjectsVisibility ends up as a copy of the row
		/// chooser's visibility.
		/// </summary>
		public void SetSubjects(DataModel.IElement[] subjects, string name)
		{
            this.m_bezeichnungFach = name;
            this.m_subjects = subjects;

            if (this.SpaltenForm.Elements.ContainsKey(name))       // Bereits vorhanden, entfernen
            {
                this.SpaltenForm.Elements.Remove(name);
            }
            this.SpaltenForm.AddElements(name, subjects);
            this.m_bSubjectsVisibility = new Dictionary<string, bool>(this.SpaltenForm.Elements[name].Visibility);


            if (this.ZeilenForm.Elements.ContainsKey(name))       // Bereits vorhanden, entfernen
            {
                this.ZeilenForm.Elements.Remove(name);
            }
            this.ZeilenForm.AddElements(name, subjects);
            this.m_bSubjectsVisibility = new Dictionary<string, bool>(this.ZeilenForm.Elements[name].Visibility);
		}

        /// <summary>
        /// Fills the coupling grid from whatever untGrid row is currently selected.
        /// </summary>
        public void PopulateKoppGrid(bool bKeepSelection)
        {
            PopulateKoppGrid(GetSelectedUntGridCellData(), bKeepSelection);
        }



        #endregion




        #region other


        /// <summary>
        /// Richtet die Splitter so aus, dass sie die UntGrid mit der Matrix und den Kopplungen in der Bildschirmhöhe bequem bearbeitbar machen.
        /// </summary>
        public void NormalizeLayout()
        {
            // In express mode the lower grids are hidden and no splitter sizing happens.
            if (this.ExpressMode)
            {
                splitContainer2.Panel2Collapsed = true;     // Unteres Datenraster verstecken.
                return;
            }

            int heightMatrixGrid = this.matrixGrid.TrueHeight;
            // The upper panel gets the full matrix height plus the fixed filter-bar height, plus a
            // scrollbar's height when the matrix is wider than the control.
            int matrixSplitterDistance = heightMatrixGrid + UntMatrix.UNTMATRIX_HOEHEFILTER;

            if (this.matrixGrid.TrueWidth > this.Width)
            {
                matrixSplitterDistance += SystemInformation.HorizontalScrollBarHeight;
            }

            this.splitContainer2.SplitterDistance = matrixSplitterDistance;
            
            
            int heightUntGrid = this.untGrid.TrueHeight;
            int widthUntGrid = this.untGrid.TrueWidth;
            int heightKoppGrid = this.koppGrid.TrueHeight;

            // The 5 pixels add a small margin between untGrid and the coupling grid.
            this.splitContainer1.SplitterDistance = widthUntGrid + 5;


            int maxHeightBelowGrids = Math.Max(heightUntGrid, heightKoppGrid);

            // If the matrix and the taller of the two lower grids both fit, the sizing is done.
            if ((matrixSplitterDistance + maxHeightBelowGrids) < this.Height)
            {
                // Wir haben noch genug Platz.
                return;
            }

            // Otherwise the lower grids are guaranteed at least a fifth of the height. For
            // example, with Height 600 the reserve is 120; a splitter distance of 500 exceeds 480
            // and is cut to 480, while a distance of 450 is left as it is.
            int coefficient5 = this.Height / 5;

            if ((matrixSplitterDistance + coefficient5) > this.Height)
            {
                // Bildschirm ist zu klein, lasse Platz für die unteren Grids.
                splitContainer2.SplitterDistance = this.Height - coefficient5;
            }
        }


        #region lesson handling (delete, new, etc)

        /// <summary>
        /// Löscht die Stunden der ausgewählten Zellen der Matrix; bei einer einzelnen Zelle die im untGrid ausgewählten Stunden.
        /// </summary>
        public void DeleteSelection()
        {
            GridSelection selection = this.matrixGrid.Selection;
            if (selection.IsEmpty)
            {
                // Es ist keine Auswählung vorhanden.
                return;
            }

            // Only the first selected range is used.
            Range selectedRange = selection.SelectedRange[0];
            if (selectedRange.RowCount == 1 && selectedRange.ColumnCount == 1)
            {
                DeleteSelectionUntGrid();                           // Einzelne Lesson deleten
                return;
            }

            List<DataModel.ILesson> lessonsToRemove = new List<DataModel.ILesson>();
            List<string> ids = new List<string>();

            // A lesson can appear in several cells, for example under each of its teachers. The
            // Contains check keeps each lesson once, both in the confirmation list of ids and in
            // the delete loop.
            for (int iRow = selectedRange.Row1; iRow <= selectedRange.RowN; iRow++)
            {
                for (int iCol = selectedRange.Col1; iCol <= selectedRange.ColN; iCol++)
                {
                    UntMatrixCellData cellData = this.matrixGrid[iRow, iCol] as UntMatrixCellData;
                    if (cellData != null && cellData.Lessons != null)
                    {
                        foreach (DataModel.ILesson lesson in cellData.Lessons)
                        {
                            if (!lessonsToRemove.Contains(lesson))
                            {
                                // Nicht doppelt einfügen
                                ids.Add(lesson.Id.ToString());
                                lessonsToRemove.Add(lesson);
                            }
                        }
                    }
                }
            }

            if (lessonsToRemove.Count == 0)
            {
                return;
            }

            string msg = Lingua.LingNet.Instance.Txt(6505) + "\n";  // Willst du folgende Stunden löschen?
            msg += String.Join(", ", ids.ToArray());

            // Nothing is destroyed unless the user answers Yes.
            if (MessageBox.Show(msg, "", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            
            foreach (DataModel.ILesson lesson in lessonsToRemove)
            {
                // Each lesson is destroyed and then reported through NotifyLessonDeleted, one by
                // one; UpdateView runs once after all deletions.
                lesson.Context.DestroyEntity(lesson);
                NotifyLessonDeleted(lesson);
            }

            UpdateView();
        }


        /// <summary>
        /// Löscht die ausgewählten Stunden im untGrid
        /// </summary>
        protected void DeleteSelectionUntGrid()
		{
			List<DataModel.ILesson> lessonsToRemove = new List<DataModel.ILesson>();
            List<string> ids = new List<string>();

			GridSelection selection = this.untGrid.Selection;			// Muss eine Auswählung vorhanden sein
			if (selection.IsEmpty)
			{
				return;
			}
            else if (selection.SelectedRange.Count == 1 && this.koppGrid.Row > 0)       // Falls nur eine Zeile ausgewählt, handelt es sich ggf. um ein zu löschendes Coupling.
            {
                DeleteSelectionKoppGrid();
                return;
            }

			foreach (Range selectedRange in selection.SelectedRange)
			{
				for (int row = selectedRange.Row1; row <= selectedRange.RowN; row ++)
				{
					UntGridCellData data = this.untGrid.GetRowData(row) as UntGridCellData;
					
					if (data != null && !lessonsToRemove.Contains(data.Lesson))
					{
                        ids.Add(data.Lesson.Id.ToString());
						lessonsToRemove.Add(data.Lesson);
					}
				}
			}

			if (lessonsToRemove.Count == 0)
			{
				return;
			}

            string msg = Lingua.LingNet.Instance.Txt(6505) + "\n";  // Willst du folgende Stunden löschen?
            msg += String.Join(", ", ids.ToArray());

            if (MessageBox.Show(msg, "", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

			foreach (DataModel.ILesson lesson in lessonsToRemove)
			{
				lesson.Context.DestroyEntity(lesson);
                NotifyLessonDeleted(lesson);
			}
            
            UpdateView();
        }



        /// <summary>
        /// Entfernt Kopplungen
        /// </summary>
        protected void DeleteSelectionKoppGrid()
        {
            List<DataModel.ILesson> deletedLessons = new List<DataModel.ILesson>();
            List<string> deletedLessonsDescription = new List<string>();

            GridSelection selection = this.koppGrid.Selection;
            foreach (Range selectedRange in selection.SelectedRange)
            {
                for (int row = selectedRange.Row1; row <= selectedRange.RowN; row++)
                {
                    DataModel.ICoupling coupling = this.koppGrid.GetRowData(row) as DataModel.ICoupling;
                    if (coupling != null && !deletedLessons.Contains(coupling))
                    {
                        string description = "";
                        // The teacher part is left out when the coupling has no teacher, so a
                        // description can be just the subject name, or even empty.
                        if (DataModel.LessonExtensions.GetTeacher(coupling) != null) description += DataModel.LessonExtensions.GetTeacher(coupling).Name + ", ";
                        if (coupling.Subject != null) description += coupling.Subject.Name;
                        deletedLessonsDescription.Add(description);
                        deletedLessons.Add(coupling);
                    }
                }
            }

            if (deletedLessons.Count == 0)
                return;

            string msg = Lingua.LingNet.Instance.Txt(19169) + "\n";  // Willst du folgende Kopplung(en) löschen? 
            msg += String.Join("\n", deletedLessonsDescription.ToArray());

            if (MessageBox.Show(msg, "", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            // The parent is taken from the first selected coupling. The count comparison assumes
            // all selected rows belong to that same parent, as they do in the coupling grid of one
            // lesson.
            DataModel.IParentLesson parentLesson = (deletedLessons[0] as DataModel.ICoupling).BaseLesson;

            // Example: a lesson with 3 couplings and all 3 rows selected is destroyed as a whole;
            // with 2 of the 3 selected, the two couplings go to KopplungenDeleted handlers
            // instead.
            if (parentLesson.Couplings.Count() == deletedLessons.Count)
            {
                // alle Kopplungen sollen gelöscht werden, also den ganzen Unterricht löschen
                deletedLessons.Clear();
                parentLesson.Context.DestroyEntity(parentLesson);
                NotifyLessonDeleted(parentLesson);
            }

            // Noch restliche Kopplungen löschen
            if (deletedLessons.Count > 0)
            {
                IEnumerable<DataModel.ICoupling> couplings = deletedLessons.Cast<DataModel.ICoupling>();
                // This control does not remove the remaining couplings itself; it only raises the
                // event, so nothing happens to them if no handler is attached.
                if (KopplungenDeleted != null)
                {
                    KopplungenDeleted(this, new KopplungenDeletedEventArgs(couplings));
                }
            }
            UpdateView();
        }




        /// <summary>
        /// Moves the matrix cursor to the element while notifications are switched off through
        /// CanNotify; CanNotify is set back to true afterwards, whatever its earlier value.
        /// </summary>
        public void Update(DataModel.IElement currentElement)
		{
			CanNotify = false;
			
			Synchronize(currentElement);
			
			CanNotify = true;
		}
		
		/// <summary>
		/// Same as the element overload: notifications are off while the lesson is located, then
		/// CanNotify is set back to true.
		/// </summary>
		public void Update(DataModel.ILesson lesson)
		{
			CanNotify = false;
			
            Synchronize(lesson);

			CanNotify = true;
		}

		/// <summary>
		/// Rows are searched first. Only if the element is not a row element is a column looked up,
		/// and only the row or the column index changes, never both.
		/// </summary>
		public void Synchronize(DataModel.IElement currentElement)			// Die Liste an die Auswahl anpassen
		{
			int row = this.GetRowIndex(currentElement);
			int col;
			
			if (row >= 0)
			{
				this.matrixGrid.Row = row;
			}
			else
			{
				col = this.GetColumnIndex(currentElement);

				if (col >= 0)
				{
					this.matrixGrid.Col = col;
				}
			}
		}

        /// <summary>
        /// Keeps the current cell if it already holds the lesson. Otherwise the first matching cell
        /// is selected, and in both cases the lesson is then marked in untGrid.
        /// </summary>
        public void Synchronize(DataModel.ILesson lesson)			// Die Liste an die Auswahl anpassen
        {
            UntMatrixCellData cellOfLesson = null;
            if (this.matrixGrid.Row >= 0 && this.matrixGrid.Col >= 0)
            {
                // UntMatrixCellData besorgen in welche sich die Lesson befinden könnte.
                cellOfLesson = this.matrixGrid[this.matrixGrid.Row, this.matrixGrid.Col] as UntMatrixCellData;
            }

            if (cellOfLesson == null || !cellOfLesson.ContainsLesson(lesson))
            {
                // Dort gibts es den Lesson nicht, also die erste passende Zelle suchen und den Lesson markieren.
                SelectFirstCellThatMatches(lesson);
            }

            // unteres Datenraster -  mit Lesson besetzen
            SelectLessonUntGrid(lesson);
            
        }


		/// <summary>
		/// Rows and columns 0 and 1 are header rows and columns, so (2,2) is the first data cell.
		/// The grid needs more than two of each, or nothing is selected.
		/// </summary>
		public void SelectFirstCell()
		{
			if (this.matrixGrid.Rows > 2 && this.matrixGrid.Cols > 2)
			{
				this.matrixGrid.Row = 2;
				this.matrixGrid.Col = 2;
			}
		}

        /// <summary>
        /// Row 0 of koppGrid is the header. When no data row is current, the first data row is
        /// used, and null is returned when the grid has no data rows.
        /// </summary>
        public DataModel.ICoupling GetSelectedCoupling()
        {
            int row = this.koppGrid.Row;

            if (row < 1)
            {
                if (this.koppGrid.Rows > 1)
                {
                    row = 1;
                }
                else
                {
                    return null;
                }
            }

            DataModel.ICoupling coupling = this.koppGrid.GetRowData(row) as DataModel.ICoupling;

            return coupling;
        }

        /// <summary>
        /// Always returns a list, empty when the current cell has no data. Each lesson is converted
        /// with as, so a lesson that is not an IParentLesson is added as null.
        /// </summary>
        public List<DataModel.IParentLesson> GetLessonsInCurrentCell()
        {
            List<DataModel.IParentLesson> lessons = new List<DataModel.IParentLesson>();

            UntMatrixCellData cellData = GetMatrixCellData(this.matrixGrid.Row, this.matrixGrid.Col);

            if (cellData == null || cellData.Lessons == null)
            {
                return lessons;
            }

            foreach (DataModel.ILesson l in cellData.Lessons)
            {
                lessons.Add(l as DataModel.IParentLesson);
            }

            return lessons;
        }

        /// <summary>
        /// Resolves the row and column headers of a matrix cell, then applies the priority rule of
        /// the element overload.
        /// </summary>
        public DataModel.IElement GetElementForValueCalculation(int iRow, int iCol)
		{
			DataModel.IElement rowEl = this.GetRowElement(iRow);
			DataModel.IElement colEl = this.GetColumnElement(iCol);
			
			return GetElementForValueCalculation(rowEl, colEl);
		}

		/// <summary>
		/// Picks the element used for value calculation, in this order: the row class, the column
		/// class, the row teacher, and otherwise the column element. For example, a teacher row and
		/// class column gives the class; a teacher row and subject column gives the teacher.
		/// </summary>
		public DataModel.IElement GetElementForValueCalculation(DataModel.IElement rowEl, DataModel.IElement colEl)
		{
			DataModel.IElement el = rowEl;
			
			if (el is DataModel.IClass)
			{
				return el;
			}
			else if (colEl is DataModel.IClass)
			{
				return colEl;
			}
			else if (el is DataModel.ITeacher)
			{
				return el;
			}
			else
			{
				return colEl;
			}
		}

        /// <summary>
        /// Falls die Zeilen Klassen sind, werden die ausgewählten Klassen zurückgegeben, sonst eine leere Liste.
        /// </summary>
		public IEnumerable<DataModel.IClass> GetSelectedClasses()
		{
            List<DataModel.IClass> classes = new List<DataModel.IClass>();
            GridSelection selection = this.matrixGrid.Selection;

            if (selection.SelectedRange.Count == 0)
            {
                return classes;
            }

            Range selected = selection.SelectedRange[0];

            // If neither axis shows classes, the result is empty.
            if (Einstellungen.ZeilenArt != UntMatrix.EntityType.KLASSE && Einstellungen.SpaltenArt != UntMatrix.EntityType.KLASSE )
            {
                return classes;
            }

            // Only row classes are collected; when only the columns are classes, the list stays
            // empty. Rows whose element is not a class add a null entry.
            if (Einstellungen.ZeilenArt == UntMatrix.EntityType.KLASSE)
			{
                for (int i = selected.Row1; i <= selected.RowN; i++)
                {
                    DataModel.IClass c = GetRowElement(i) as DataModel.IClass;
                    classes.Add(c);
                }
                return classes;
			}
            return classes;
		}
		
		/// <summary>
		/// Builds a text snapshot for comparison: per row "name;code;index;sum#", then '~', the
		/// same fields per column, then '¦' and the cell string. Row entries take their sum from
		/// SumCol and column entries from SumRow, and the sum is left out when the index is past
		/// the end of that list.
		/// </summary>
		public string GetExportStringForCompare()
		{
            UntMatrixPrintInfo printInfo = new UntMatrixPrintInfo(this, VisibleRowElements, VisibleColumnElements);
            UntMatrixSumRowColInfo sumRowCol = printInfo.GetSumRowColInfo();

			StringBuilder sb = new StringBuilder();
			int numRows, numCols, i;
			DataModel.IElement el;

			numRows = VisibleRowElements.Count;

            for (i = 0; i < numRows; i ++)
            {
				el = VisibleRowElements[i];
                sb.Append(el.Name);
                sb.Append(';');
                sb.Append(GetElementLegacyCode(el));
                sb.Append(';');
                sb.Append(i);
                sb.Append(';');
                
                if (i < sumRowCol.SumCol.Count()) 
                {
                    sb.Append(sumRowCol.SumCol[i].ToString());
                }

                sb.Append('#');
            }
            numCols = VisibleColumnElements.Count;

			sb.Append('~');
			
			for (int j = 0; j < numCols; j ++)
            {
				el = VisibleColumnElements[j];

                sb.Append(el.Name);
                sb.Append(';');
                sb.Append(GetElementLegacyCode(el));
                sb.Append(';');
                sb.Append(j);
                sb.Append(';');

                if (j < sumRowCol.SumRow.Count())
                {
                    sb.Append(sumRowCol.SumRow[j].ToString());
                }
				
				sb.Append('#');
            }
            sb.Append('¦');
            
            sb.Append(GetAllCellsCompareString());
			
			return sb.ToString();
		}
		
		/// <summary>
		/// Writes one entry per data cell, row by row from StartRow and StartCol, each ended by
		/// '§'. Empty cells leave just the separator, so the position of each cell in the string
		/// stays fixed.
		/// </summary>
		public string GetAllCellsCompareString()
		{
            StringBuilder sb = new StringBuilder();
            char separator = '§';

			// Die Zellen
            for (int i = this.StartRow; i < this.matrixGrid.Rows; i++)
            {
                for (int j = this.StartCol; j < this.matrixGrid.Cols; j++)
                {
                    UntMatrixCellData cellData = this.matrixGrid[i, j] as UntMatrixCellData;
					
					if (cellData != null) 
					{
						sb.Append(cellData.GetCompareString());
					}
					
                    sb.Append(separator);
                }
            }

			return sb.ToString();
		}
		
		/// <summary>
		/// The export string is passed to UntMatrixCompareInfo along with this control; CompareMode
		/// is switched on only after that object has been built.
		/// </summary>
		public void StartCompareMode(string strExport)
		{
			CompareInfo = new UntMatrixCompareInfo(this, strExport);
			CompareMode = true;
		}
		
		/// <summary>
		/// Reloads teachers, classes and subjects before redrawing, so that new or renamed elements
		/// appear; F5 goes through here.
		/// </summary>
		public void RefreshMatrix()
		{
            this.UpdateData();					// neu selektieren
			this.UpdateView();
		}
		
		/// <summary>
		/// Commits pending edits in both lower grids.
		/// </summary>
		public void FinishEditing()
		{
			this.untGrid.FinishEditing();
			this.koppGrid.FinishEditing();
		}
		
		
		
		#endregion





        #region statics


        /// <summary>
        /// Joins class names with ", " and no trailing separator, for example "1a, 1b, 2a"; an
        /// empty sequence gives "".
        /// </summary>
        public static string ElementListToString(IEnumerable<DataModel.IClass> array)
		{
			bool bAppend = false;
			StringBuilder sb = new StringBuilder();
			
			foreach (DataModel.IElement el in array)
			{
				if (bAppend)
				{
					// Falls es nicht der erste Aufruf der Schleife war, muss
					// es eine Trennung im StringBuilder geben.
					sb.Append(", ");
				}
				
				sb.Append(el.Name);
				bAppend = true;
			}
			
			return sb.ToString();
		}
		
		public static string ElementListToString(DataModel.IClass[] array)
		{
			return ElementListToString(array.ToList());
		}
		
		/// <summary>
		/// Same joining as for classes, but null input gives "" instead of being enumerated.
		/// </summary>
		public static string ElementListToString(IEnumerable<DataModel.ITeacher> array)
		{
			if (array == null)
			{
				return "";
			}
			
			bool bAppend = false;
			StringBuilder sb = new StringBuilder();
			
			foreach (DataModel.IElement el in array)
			{
				if (bAppend)
				{
					sb.Append(", ");
				}
				
				sb.Append(el.Name);
				bAppend = true;
			}
			
			return sb.ToString();
		}
		
		public static string ElementListToString(DataModel.ITeacher[] array)
		{
			return ElementListToString(array.ToList());
		}
		
		/// <summary>
		/// Formats a coupling's value for display. A plain factor of exactly 1 gives "", and a
		/// plain factor or a Constant operator gives just the number. Equal, Sum, Multiply and
		/// Divide get the prefix "=", "+", "*" or "/"; for example Sum with 2 and format N2 gives
		/// "+2.00". Any other operator gives "".
		/// </summary>
		protected string ValueOrFactorString(DataModel.ICoupling coupling)
		{
            if (coupling.OperatorForValue == null && coupling.ValueOrFactor == 1.0)
            {
                return "";
            }

            string valueString = coupling.ValueOrFactor.ToString(DecimalFormat);

            if (coupling.OperatorForValue == null)
            {
                // Normaling factoring, like: '2'
                return valueString;
            }

            if (coupling.OperatorType == DataModel.ValueCalculationOperatorEnum.Constant)
            {
                // ValueCalculation, but no value overidden => Std, don't show text
                return valueString;
            }

            if (coupling.OperatorType == DataModel.ValueCalculationOperatorEnum.Equal)
            {
                return "=" + valueString;
            }
            if (coupling.OperatorType == DataModel.ValueCalculationOperatorEnum.Sum)
            {
                return "+" + valueString;
            }
            if (coupling.OperatorType == DataModel.ValueCalculationOperatorEnum.Multiply)
            {
                return "*" + valueString;
            }
            if (coupling.OperatorType == DataModel.ValueCalculationOperatorEnum.Divide)
            {
                return "/" + valueString;
            }

            return "";
		}
		
		/// <summary>
		/// Joins home-room or subject-room names depending on bHomeRoom. The separator is written
		/// even for requirements without such a room, so three requirements with the middle one
		/// empty give "R1, , R3".
		/// </summary>
		public static string RoomRequirementListToString(IEnumerable<DataModel.IRoomRequirement> array, bool bHomeRoom)
		{
			bool bAppend = false;
			StringBuilder sb = new StringBuilder();
			
			foreach (DataModel.IRoomRequirement rr in array)
			{
				if (bAppend)
				{
					sb.Append(", ");
				}
				if (bHomeRoom && rr.HomeRoom != null)
				{
					sb.Append(rr.HomeRoom.Name);
				}
				else if (!bHomeRoom && rr.SubjectRoom != null)
				{
					sb.Append(rr.SubjectRoom.Name);
				}
				
				bAppend = true;
			}

			return sb.ToString();
		}
		#endregion
		
		/// <summary>
		/// Intercepts key-down messages before the focused child control sees them: F5 reloads and
		/// redraws, Del deletes the selection. Returning true stops the key there, and every other
		/// key goes on as usual.
		/// </summary>
		protected override bool ProcessKeyPreview(ref Message m)
		{
			if (m.Msg == WM_KEYDOWN)
			{
				if ((int)m.WParam == 116)	// F5
				{
					RefreshMatrix();
					return true;
				}
				else if ((int)m.WParam == 46)	// Del
				{
					DeleteSelection();
					return true;
				}
			}
			
			return false;
		}


        /// <summary>
        /// Rebuilds only the cells affected by one lesson. These are the cells that hold the lesson
        /// now, so it can disappear from them, and the cells whose row and column it matches, so it
        /// can appear there.
        /// </summary>
        private void RefreshMatrixGrid(DataModel.ILesson lesson)
		{
            if (lesson == null)
            {
                return;
            }
			
			// The cell type is read once and used for every rebuilt cell.
			UntMatrix.EntityType type = GetCellType();
			
			for (int i = this.StartRow; i < this.matrixGrid.Rows; i++)
            {
                for (int j = this.StartCol; j < this.matrixGrid.Cols; j++)
                {
                    UntMatrixCellData cellData = this.matrixGrid[i, j] as UntMatrixCellData;
					
					if (cellData != null && cellData.ContainsLesson(lesson))
					{
						// Lesson ist in der Zelle vorhanden, Zelle neu aufbauen
						BuildCellData(i, j, type);
					}
					else if (LessonMatchesRowCol(lesson, i, j))
					{
						// Lesson ist in der Zelle nicht vorhanden, sollte aber vorhanden sein
						BuildCellData(i, j, type);
					}
				}
			}
		}

        /// <summary>
        /// Handles entity changes raised elsewhere. Changes sent by this control are ignored, since
        /// its own code has already updated the view.
        /// </summary>
        private void OnEntityChanged(object sender, EntityChangedEventArgs e)
        {
            if (sender == (object)this)
            {
                // ist interne Änderung vom UntMatrix, in dem Fall brauchen wir nicht auf den Event anzusprechen.
                return;
            }

            DataModel.ILesson lesson = e.Entity as DataModel.ILesson;
            if (lesson == null)
            {
                // wir interessieren uns nur für Unterrichtsänderungen
                return;
            }

            // CanNotify stays false for the whole update, including the cursor move in
            // Synchronize, and is set back to true at the end.
            this.CanNotify = false;

            // Matrix cells are rebuilt only for Altered changes. For other actions untGrid, the
            // sums and the selection are still refreshed.
            if (e.Action == CausingAction.Altered)
            {
			    RefreshMatrixGrid(lesson);
            }

            RefreshUntGrid();
			CalculateSumCol();
			CalculateSumRow();
			
            Synchronize(lesson);
			this.CanNotify = true;
		}
		
		private void matrixGrid_AfterResizeColumn(object sender, CellEventArgs e)
		{
			// Resizing any data column (index 2 or more) applies the new width to all data
			// columns, saves it in the settings and reports the settings change.
			if (e.Col > 1)
			{
				int width = this.matrixGrid.GetColumnWidth(e.Col);

				// Alle anderen Spalten auf die gleiche Breite bringen
				for (int i = 2; i < this.matrixGrid.Cols; i++)
				{
					this.matrixGrid.SetColumnWidth(i, width);
				}

				this.Einstellungen.GridColumnWidth = width;

				NotifiyEinstellungenChanged();
			}
		}
		
		/// <summary>
		/// Header columns before StartCol cannot be resized.
		/// </summary>
		private void matrixGrid_BeforeResizeColumn(object sender, CellEventArgs e)
		{
			// Die Titelspalte soll nicht von der Größe her veränderbar sein
			if (e.Col < this.StartCol)
			{
				e.Cancel = true;
			}
		}
		
		/// <summary>
		/// When proposals are highlighted in colour, the cell button asks for a proposal, raised
		/// for the first coupling of the cell's first lesson, and does nothing if the cell has no
		/// teacher proposals. Otherwise the button opens the new-lesson dialog.
		/// </summary>
		private void matrixGrid_CellButtonClick(object sender, CellEventArgs e)
		{
			int row = e.Row;
			int col = e.Col;

			if (this.Einstellungen.VorschlagFarblich)
			{
				// Nachschauen, ob es einen Vorschlag in der Zelle gibt
				UntMatrixCellData existingData = this.matrixGrid[row, col] as UntMatrixCellData;
				if (existingData != null && existingData.ContainsTeacherProposals)
				{
					// Ereignis über den Knopf auslösen
					DataModel.IParentLesson lesson = existingData.Lessons[0] as DataModel.IParentLesson;
					// The event is raised only when someone subscribes and the first lesson is a
					// parent lesson. First() then needs that lesson to have at least one coupling.
					if (ProposalRequested != null && lesson != null)
					{
						ProposalRequested(this, new ProposalRequestedEventArgs(lesson.Couplings.First()));
					}
				}
			}
			else
			{
				ShowNewLessonDialog();
			}
		} 

        #endregion  

    }
}
