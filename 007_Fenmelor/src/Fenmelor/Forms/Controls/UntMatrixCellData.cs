/*
 * Holds what one matrix cell shows for a row element and column element pair: the elements and
 * lessons found there, plus the text, colors, sums and comparisons derived from them. Each lesson
 * is cast to `IParentLesson` and its couplings are walked. The owning `UntMatrix` decides through
 * `ContainsElements`, `LessonMatchesElement` and `LessonMatchesRowCol` which couplings belong to
 * the cell. Its `Einstellungen` choose what is displayed: weekly periods, values or lesson ids, on
 * one or several rows. `ToString` joins the rows of `GetPrintRows`, which falls back to
 * `ToStringOneRow`; `Empty`, `CompareTo` and `GetCompareString` are all built on that text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;

using Fenmelor.Lingua;
using Fenmelor.DataModel;
using Fenmelor.Forms.Controls;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// Cells order by their full display text through `CompareTo`, so two cells with equal text
    /// compare as equal even if their lessons differ.
    /// </summary>
    public class UntMatrixCellData : IComparable<UntMatrixCellData>
    {
        /// <summary>
        /// Elemente
        /// </summary>
        public IElement[] Elements { get; set; }

        /// <summary>
        /// Stunden (Kopplungen/Bloecke)
        /// </summary>
        public ILesson[] Lessons { get; set; }

        /// <summary>
        /// Set by both constructors; almost every property reads settings through it, so it must
        /// not be null.
        /// </summary>
        public UntMatrix Owner { get; private set; }

        /// <summary>
        /// Set only by the five-argument constructor; a cell built with the owner alone keeps null
        /// row and column elements.
        /// </summary>
        public IElement RowElement { get; protected set; }

        public IElement ColumnElement { get; protected set; }

        /// <summary>
        /// Elemente, auf das sich die Zelle bezieht (soll Zeilen und Spalte ausschließen),
        /// zb C-Block
        /// </summary>
        protected IElement ValueElement { get; set; }

        /// <summary>
        /// Enthält Zelle mehr als eine Datenzeile, dann true
        /// </summary>
        public Boolean ContainsDifferences { get; set; }

        /// <summary>
        /// Pruefen, ob diese Zelle Lehrerraten-Einträge enthält
        /// die auf  einen Vorschlag weisen etc.
        /// </summary>
        public Boolean ContainsTeacherProposals
        {
            // Returns false when proposal coloring is off or there are no lessons. With
            // `ProposalWhenQuestionMark`, a coupling whose teacher is not a question-mark teacher
            // is skipped, while a coupling with no teacher is still checked. The first coupling
            // for which `SuitableTeachersExist` holds under the qualified and not-full flags ends
            // the search with true.
            get
            {
                if (!Owner.Einstellungen.VorschlagFarblich)
                    return false;

                if (Lessons == null)
                    return false;

                foreach (ILesson lesson in Lessons)
                {
                    // Every entry of `Lessons` is expected to be an `IParentLesson`, because
                    // `Couplings` is read from the cast result without a null check.
                    IParentLesson parentLesson = lesson as IParentLesson;

                    foreach (ICoupling coupling in parentLesson.Couplings)
                    {
                        if (Owner.Einstellungen.ProposalWhenQuestionMark)
                        {
                            ITeacher teacher = coupling.GetTeacher();
                            if (teacher != null)
                            {
                                // Hat Kopplung keinen Lehrer vom Typ ?, dann können wir sie überspringen
                                //
                                if (teacher.IsQuestionMarkTeacher == false)
                                    continue;
                            }
                        }
                        if (coupling.SuitableTeachersExist(Owner.Einstellungen.ProposalWhenQualified, Owner.Einstellungen.ProposalWhenNotFull))
                            return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Only index 0 is consulted, and the lesson color wins over the element color. For
        /// example, a white first lesson with a yellow first element gives yellow, and both white
        /// give white.
        /// </summary>
        public Color BackColor
        {
            get
            {
                if( Lessons != null && Lessons.Count() > 0 && Lessons[0].BackColor != Color.White  )
                    return Lessons[0].BackColor;

                if( Elements != null && Elements.Count() > 0 && Elements[0].BackColor != Color.White )
                    return Elements[0].BackColor;

                return Color.White;
            }
        }

        /// <summary>
        /// Same precedence as `BackColor`, with black as the neutral color that lets the next
        /// source through.
        /// </summary>
        public Color ForeColor
        {
            get
            {
                if( Lessons != null && Lessons.Count() > 0 && Lessons[0].ForeColor != Color.Black )
                    return Lessons[0].ForeColor;

                if( Elements != null && Elements.Count() > 0 && Elements[0].ForeColor != Color.Black  )
                    return Elements[0].ForeColor;

                return Color.Black;
            }
        }

        public int RowCount
        {
            get
            {
                // Single-line mode, a null lesson array or an empty one count as one display row.
                if (Owner.Einstellungen.MatrixMehrzeilig == false || Lessons == null || Lessons.Count() == 0)
                    return 1;

                int count = 0;
                int j;
                int lessonCount = Lessons.Count();
                List<String> browslist = new List<String>();

                //-- Beachtet werden muss, dass angezeigt werden soll, wenn neben einer
                //-- Bloecke-Zeile auch Zeilen angezeigt werden, die sich auf keinen
                //-- Block beziehen ( zb Klasse ).
                //
                for (j = 0; j < lessonCount; j++)
                {
                    // Null array slots are skipped rather than counted.
                    if (Lessons[j] != null)
                    {
                        IParentLesson parentlesson = Lessons[j] as IParentLesson;

                        foreach (ICoupling coupling in parentlesson.Couplings)
                        {
                            if (Owner.ContainsElements(coupling, RowElement, ColumnElement))
                                count++;
                        }
                    }
                }

                return count;
            }
        }

        public bool Empty
        {
            get
            {
                // The full print rows are rebuilt on each call. `Trim` removes the line breaks
                // `ToString` appends, so a cell whose rows are all blank, or that has no rows,
                // counts as empty.
                return ToString().Trim() == "";
            }
        }

        /// <summary>
        /// The value element is fetched from the owner once here, based on the row and column, and
        /// reused by every value calculation of the cell.
        /// </summary>
        public UntMatrixCellData(UntMatrix owner,
            IElement rowElement,
            IElement colElement,
            IElement[] elements,
            ILesson[] lessons )
        {
            Elements = elements;
            Lessons = lessons;
            Owner = owner;
            RowElement = rowElement;
            ColumnElement = colElement;

            ValueElement = owner.GetElementForValueCalculation( rowElement, colElement );

            ContainsDifferences = false;
        }

        /// <summary>
        /// Leaves `Elements`, `Lessons` and the row and column elements null; `ToStringOneRow` then
        /// returns "", so such a cell reports `Empty` as true.
        /// </summary>
        public UntMatrixCellData(UntMatrix owner)
        {
            Owner = owner;
        }

        /// <summary>
        /// Wert fuer Zelle ermitteln
        /// </summary>
        /// <param name="element">Nur fuer diesen Lehrer/Klasse/Raum/Fach den Wert ermitteln</param>
        public double CalculateValue(IElement element)
        {
            // Sums `GetValue` over couplings that match `element` (every coupling when `element`
            // is null) and also match the cell's row and column.
            double res = 0;

            if (Lessons == null)
                return 0;

            foreach (ILesson lesson in Lessons)
            {
                IParentLesson parentLesson = lesson as IParentLesson;

                foreach (ICoupling coupling in parentLesson.Couplings)
                {
                    if (element == null || Owner.LessonMatchesElement (coupling, element ))
                    {
                        // The coupling is passed as an `ILesson` for the row/column test.
                        // `ValueElement` is handed to `GetValue` as `ISchedulableResource`, which
                        // is null when the value element is not one.
                        if( Owner.LessonMatchesRowCol( (ILesson)coupling, RowElement, ColumnElement ) )
                            res += coupling.GetValue( ValueElement as ISchedulableResource);
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Periods of lessons of one type. Yearly lessons count yearly periods. A half hour replaces
        /// one full period, so 3 weekly periods with a half hour count as 2.5.
        /// </summary>
        public float CalculatePeriods( LessonType lessonType, IElement element, List<ILesson> excludedLessons )
        {
            // Without lessons the sum is 0.
            if (Lessons == null)
                return 0;

            float res = 0;

            foreach (ILesson lesson in Lessons)
            {
                // Only lessons of the requested type count, so weekly and yearly sums are computed
                // by separate calls.
                if (lesson.Type == lessonType )
                {
                    float periods = lesson.WeeklyPeriods;
                    // Yearly lessons take their yearly count instead of the weekly one.
                    if( lesson.Type == Fenmelor.DataModel.LessonType.YearlyPeriods )
                        periods = lesson.YearlyPeriods;

                    if (lesson.WeeklyPeriodsWithHalfHour)
                    {
                        // The half hour replaces one full period, so 40 yearly periods become
                        // 39.5.
                        periods--;
                        periods += 0.5f;
                    }

                    // When couplings are not to be summed separately, a lesson's periods are added
                    // once per coupling that matches both the element and the row and column. For
                    // example, a 3-period lesson with two matching couplings adds 6.
                    if (Owner.Einstellungen.KopplungenInSummeBeruecksichtigen == false)
                    {
                        IParentLesson parentLesson = lesson as IParentLesson;

                        foreach (ICoupling coupling in parentLesson.Couplings)
                        {
                            if (element == null || Owner.LessonMatchesElement(coupling, element))
                            {
                                if (Owner.LessonMatchesRowCol( (ILesson)coupling, RowElement, ColumnElement ))
                                    res += periods;
                            }
                        }
                    }
                    else
                    {
                        //-- Wochenwochenstunden bei Lehrer muss nur einmal (ohne Kopplung) 
                        //-- aufgezaehlt sein.
                        //
                        if (excludedLessons == null || excludedLessons.Contains(lesson) == false)
                        {
                            res += periods;
                        }
                    }
                }
            }

            return (float)res;
        }

        public Boolean ContainsLesson(ILesson lesson)
        {
            if (Lessons == null)
                return false;

            // A parent lesson is looked up directly in `Lessons`.
            if (lesson is IParentLesson)
                return Lessons.Contains(lesson );

            // Any other lesson is treated as a coupling and searched in the couplings of each
            // parent lesson in the cell.
            ICoupling coupling = lesson as ICoupling;

            foreach (ILesson elem in Lessons)
            {
                IParentLesson pl = elem as IParentLesson;

                if (pl.Couplings.Contains(coupling) == true)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Unlike `ContainsLesson`, only direct membership in `Lessons` is tested, so a coupling
        /// never matches here. Each item is cast to `ILesson` by the loop.
        /// </summary>
        public Boolean ContainsAnyLesson(System.Collections.IEnumerable lessons)
        {
            if (lessons == null)
                return false;

            if (Lessons == null)
                return false;

            foreach ( ILesson lesson in lessons )
            {
                if (Lessons.Contains(lesson) == true)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Each print row is followed by a line break, so even a single-row cell ends with
        /// `Environment.NewLine`.
        /// </summary>
        public override string ToString()
        {
            String[] lns = GetPrintRows();
            StringBuilder sb = new StringBuilder();

            foreach( String s in lns )
            {
                sb.AppendLine(s);
            }

            return sb.ToString();
        }

        public string ToStringOneRow()
        {
            UntMatrix matrix = Owner;

            // Cells without lessons show nothing, even when elements exist.
            if (Lessons == null)
                return "";

            //
            // Auswertung pro Element
            //
            if (Elements != null && Elements.Count() > 0)
            {
                // Only `Elements[0]` is named. Weekly mode gives "Name (weekly)", or "Name (4/40)"
                // when yearly periods are shown and the yearly sum is positive. Because the filter
                // is `Elements[0]`, couplings for other elements of the cell are not counted.
                if( matrix.Einstellungen.Zellen == Fenmelor.Forms.Controls.UntMatrixEinstellungen.ZellenEnum.WST_ANZEIGEN )
                {
                    if (Elements[0] != null)
                    {
                        String s = "";

                        if (matrix.ShowYearlyPeriods)
                        {
                            // The yearly sum is computed first only to choose between the two
                            // formats; the weekly sum is computed inside each branch.
                            float periodsYearly = CalculatePeriods(Fenmelor.DataModel.LessonType.YearlyPeriods, Elements[0], null);
                            if (periodsYearly > 0)
                            {
                                s = Elements[0].Name + " ("
                                    + CalculatePeriods(Fenmelor.DataModel.LessonType.WeeklyPeriods, Elements[0], null)
                                    + "/" + periodsYearly
                                    + ")";
                            }
                            else
                            {
                                s = Elements[0].Name + " ("
                                    + CalculatePeriods(Fenmelor.DataModel.LessonType.WeeklyPeriods, Elements[0], null)
                                    + ")";
                            }

                        }
                        else
                        {
                            s = Elements[0].Name + " (" 
                                    + CalculatePeriods( Fenmelor.DataModel.LessonType.WeeklyPeriods, Elements[0], null )  
                                    + ")";
                        }

                        return s;
                    }
                    return "";
                }
                else if( matrix.Einstellungen.Zellen == Fenmelor.Forms.Controls.UntMatrixEinstellungen.ZellenEnum.WERTE_ANZEIGEN )
                {
                    // The value is computed for the first element only and formatted with the
                    // matrix's `DecimalFormat`.
                    return Elements[0].Name + " (" + CalculateValue(Elements[0]).ToString(matrix.DecimalFormat) + ")";
                }
                else if (matrix.Einstellungen.Zellen == Fenmelor.Forms.Controls.UntMatrixEinstellungen.ZellenEnum.UNR_ANZEIGEN )
                {
                    // Shows the id of the first parent lesson with a coupling for that element, or
                    // -1 when none matches.
                    return Elements[0].Name + " (" + GetFirstLessonId(Elements[0]) + ")";
                }

                // Any other display mode leaves the cell text blank.
                return "";
            }

            // Reached when lessons exist but no elements do; the value then covers every coupling
            // that matches the row and column.
            return "??? (" + CalculateValue(null).ToString(matrix.DecimalFormat) + ")";
        }

        public String[] GetPrintRows()
        {
            UntMatrix matrix = Owner;

            // Single-line mode, and multi-line mode without elements or lessons, both produce
            // exactly one row from `ToStringOneRow`.
            if (matrix.Einstellungen.MatrixMehrzeilig)
            {
                if (Elements == null
                    || Elements.Count() == 0
                    || Lessons == null
                    || Lessons.Count() == 0
                    )
                {
                    String[] rows = new String[1];
                    rows[0] = ToStringOneRow();
                    return rows;
                }

                int j;
                int lessonCount = Lessons.Count();
                List<String> browslist = new List<String>();

                // In multi-line mode each coupling accepted by `ContainsElements` becomes its own
                // row. It is labelled by its first teacher or first class when `Elements[0]` is of
                // that type, otherwise by its subject, and couplings lacking that label add no
                // row.
                if (matrix.Einstellungen.Zellen == UntMatrixEinstellungen.ZellenEnum.WST_ANZEIGEN)
                {
                    for (j = 0; j < lessonCount; j++)
                    {
                        if (Lessons[j] != null)
                        {
                            ILesson lesson = Lessons[j];

                            IParentLesson parentlesson = lesson as IParentLesson;

                            foreach (ICoupling coupling in parentlesson.Couplings)
                            {
                                if (matrix.ContainsElements(coupling, RowElement, ColumnElement))
                                {
                                    IElement workingelement = null;

                                    if (Elements[0] is ITeacher)
                                    {
                                        workingelement = coupling.GetTeachers().FirstOrDefault();
                                    }
                                    else if (Elements[0] is IClass)
                                    {
                                        workingelement = coupling.GetClasses().FirstOrDefault();
                                    }
                                    else
                                    {
                                        workingelement = coupling.Subject;
                                    }

                                    if (workingelement != null)
                                    {
                                            var s = workingelement.Name + " (" + coupling.WeeklyPeriods.ToString() + ")";

                                            if (coupling.WeeklyPeriodsWithHalfHour)
                                            {
                                                // With a half hour, 2 weekly periods show as 1.5;
                                                // `ToString` uses the current culture, so the
                                                // decimal separator follows it.
                                                float hp = coupling.WeeklyPeriods - 1 + 0.5f;
                                                s = workingelement.Name + " (" + hp.ToString() + ")";
                                            }
                                            browslist.Add(s);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (matrix.Einstellungen.Zellen == UntMatrixEinstellungen.ZellenEnum.WERTE_ANZEIGEN)
                {
                    // Shows each coupling's own `GetValue` for the cell's value element. Here the
                    // coupling is selected by `ContainsElements` only, not by
                    // `LessonMatchesRowCol` as in `CalculateValue`.
                    for (j = 0; j < lessonCount; j++)
                    {
                        if (Lessons[j] != null)
                        {
                            IParentLesson parentlesson = Lessons[j] as IParentLesson;

                            foreach (ICoupling coupling in parentlesson.Couplings)
                            {
                                if (matrix.ContainsElements(coupling, RowElement, ColumnElement))
                                {
                                    IElement workingelement = null;

                                    if (Elements[0] is ITeacher)
                                    {
                                        workingelement = coupling.GetTeachers().FirstOrDefault();
                                    }
                                    else if (Elements[0] is IClass)
                                    {
                                        workingelement = coupling.GetClasses().FirstOrDefault();
                                    }
                                    else
                                    {
                                        workingelement = coupling.Subject;
                                    }

                                    if (workingelement != null)
                                    {
                                        browslist.Add(workingelement.Name + " (" + coupling.GetValue( ValueElement as ISchedulableResource).ToString(matrix.DecimalFormat) + ")");
                                    }
                                }
                            }
                        }
                    }
                }
                else if( matrix.Einstellungen.Zellen == UntMatrixEinstellungen.ZellenEnum.UNR_ANZEIGEN )
                {
                    // Shows the id of each coupling's base lesson.
                    for (j = 0; j < lessonCount; j++)
                    {
                        if (Lessons[j] != null)
                        {
                            IParentLesson parentlesson = Lessons[j] as IParentLesson;

                            foreach (ICoupling coupling in parentlesson.Couplings)
                            {
                                if (matrix.ContainsElements(coupling, RowElement, ColumnElement))
                                {
                                    IElement workingelement = null;

                                    if (Elements[0] is ITeacher)
                                    {
                                        workingelement = coupling.GetTeachers().FirstOrDefault();
                                    }
                                    else if (Elements[0] is IClass)
                                    {
                                        workingelement = coupling.GetClasses().FirstOrDefault();
                                    }
                                    else
                                    {
                                        workingelement = coupling.Subject;
                                    }

                                    if (workingelement != null )
                                    {
                                        browslist.Add(workingelement.Name + " (" + coupling.BaseLesson.Id + ")");
                                    }
                                }
                            }
                        }
                    }
                }

                // May be empty when no coupling qualifies or the display mode is none of the
                // three; `ToString` then yields "".
                return browslist.ToArray();
            }

            String[] rww = new String[1];
            rww[0] = ToStringOneRow();
            return rww;
        }

        /// <summary>
        /// Requires non-null `Lessons`; `ToStringOneRow` checks that before calling. Returns the id
        /// of the first parent lesson, in array order, that has a coupling matching `element`, and
        /// -1 when none does.
        /// </summary>
        public int GetFirstLessonId( IElement element )
        {
            UntMatrix matrix = Owner;

            if (Lessons.Count() == 0)
                return -1;

            //
            // Auswertung pro Element
            //
            foreach (ILesson lesson in Lessons)
            {
                IParentLesson parentLesson = lesson as IParentLesson;

                foreach (ICoupling coupling in parentLesson.Couplings)
                {
                    if (matrix.LessonMatchesElement(coupling, element))
                    {
                        return parentLesson.Id;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Layout is text, "|", each lesson id followed by ";", then "|". For example, text "Mu
        /// (2)" with lessons 12 and 15 gives "Mu (2)" plus a line break, then "|12;15;|".
        /// </summary>
        public string GetCompareString()
        {
            String s = ToString();

            String VS = "|";
            String SEP = ";";

            StringBuilder sb = new StringBuilder();

            sb.Append(s);
            sb.Append(VS);

            // Lessons need to be compared, not the cell text, because cell text 
            // depends on the settings how to display it e.g. unr vs. count of lessons

            if (Lessons != null)
            {
                foreach (ILesson block in Lessons)
                {
                    sb.Append(block.Id);
                    sb.Append(SEP);
                }
            }

            sb.Append(VS);

            return sb.ToString();
        }

        #region IComparable<UntMatrixCellData> Members

        /// <summary>
        /// Compares the other cell's text with this one's rather than the reverse, so the sign is
        /// opposite to `String.Compare(this, other)` and an ascending sort orders cells by
        /// descending text.
        /// </summary>
        public int CompareTo(UntMatrixCellData data)
        {
            String s1 = data.ToString();
            String s2 = ToString();

            return String.Compare(s1, s2);
        }

        #endregion
    }
}
