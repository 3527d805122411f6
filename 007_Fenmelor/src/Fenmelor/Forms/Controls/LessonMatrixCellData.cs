/*
 * Holds one lesson-matrix cell, meaning the scheduling units and elements found where a row meets
 * a column, and turns them into display lines, colours, totals and comparison keys. Most members
 * walk Lessons and each unit's LessonTTCollection, and ask the controller whether a lesson belongs
 * to this cell's row and column. GetPrintRows builds the lines and ToString joins them and adds
 * difference marks. Empty, CompareTo and GetCompareString all build on ToString. A null Lessons
 * array is treated as an empty cell by the display and sum members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
	public class LessonMatrixCellData : IComparable<LessonMatrixCellData>
	{
		/// <summary>
		/// The value element is resolved once here from the row and column. CalculateValue and
		/// WERTE_ANZEIGEN output depend on it. ContainsDifferences starts false and is set from
		/// outside.
		/// </summary>
		public LessonMatrixCellData(LessonMatrixController controller, IElement rowElement, IElement colElement, 
			IElement[] elements, ISchedulingUnit[] lessons)
		{
			Elements = elements;
			Lessons = lessons;
			Controller = controller;
			RowElement = rowElement;
			ColumnElement = colElement;
			ValueElement = controller.GetElementForValueCalculation(rowElement, colElement);
			ContainsDifferences = false;
		}

		/// <summary>
		/// Leaves lessons, elements, row, column and value element null, so the display members
		/// fall back to their empty-cell results; for example, ToStringOneRow returns an empty
		/// string.
		/// </summary>
		public LessonMatrixCellData(LessonMatrixController controller)
		{
			Controller = controller;
		}

		public LessonMatrixController Controller
		{
			get;
			private set;
		}

		public IElement[] Elements
		{
			get;
			set;
		}

		public ISchedulingUnit[] Lessons
		{
			get;
			set;
		}

		public IElement RowElement
		{
			get;
			protected set;
		}

		public IElement ColumnElement
		{
			get;
			protected set;
		}

		protected IElement ValueElement
		{
			get;
			set;
		}

		public bool ContainsDifferences
		{
			get;
			set;
		}

		/// <summary>
		/// True only when VorschlagFarblich is on and some lesson reports suitable teachers under
		/// ProposalWhenQualified and ProposalWhenNotFull. With ProposalWhenQuestionMark on, a
		/// lesson whose teacher exists but is not a question-mark teacher is skipped. So only
		/// lessons with no teacher or with a question-mark teacher are checked.
		/// </summary>
		public bool ContainsTeacherProposals
		{
			get
			{
				if (!this.Controller.Settings.VorschlagFarblich) return false;
				if (Lessons == null) return false;
				bool result = false;
				foreach (ISchedulingUnit su in Lessons)
				{
					foreach (ILessonTT lesson in su.LessonTTCollection)
					{
						if (Controller.Settings.ProposalWhenQuestionMark)
						{
							ITeacher teacher = lesson.GetTeacher();
							if (teacher != null)
							{
								if (!teacher.IsQuestionMarkTeacher)
								{
									continue;
								}
							}
						}
						if (lesson.SuitableTeachersExist(this.Controller.Settings.ProposalWhenQualified, this.Controller.Settings.ProposalWhenNotFull))
						{
							return true;
						}
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Uses the first unit's colour unless it is white, then the first element's colour unless
		/// it is white, else white. A white unit with a yellow first element gives yellow.
		/// </summary>
		public Color BackColor
		{
			get
			{
				if (Lessons != null && Lessons.Count() > 0)
				{
					if (Lessons[0].BackColor != Color.White)
					{
						return Lessons[0].BackColor;
					}
				}
				if (Elements != null && Elements.Count() > 0)
				{
					if (Elements[0].BackColor != Color.White)
					{
						return Elements[0].BackColor;
					}
				}
				return Color.White;
			}
		}

		/// <summary>
		/// Follows the same order as BackColor, with black as the colour that passes on to the next
		/// source.
		/// </summary>
		public Color ForeColor
		{
			get
			{
				if (Lessons != null && Lessons.Count() > 0)
				{
					if (Lessons[0].ForeColor != Color.Black)
					{
						return Lessons[0].ForeColor;
					}
				}
				if (Elements != null && Elements.Count() > 0)
				{
					if (Elements[0].ForeColor != Color.Black)
					{
						return Elements[0].ForeColor;
					}
				}
				return Color.Black;
			}
		}

		/// <summary>
		/// Single-line mode or no lessons gives 1. Otherwise it counts each lesson the controller
		/// places in this row and column, which is the filter GetPrintRows uses, and the result can
		/// be 0.
		/// </summary>
		public int RowCount
		{
			get
			{
				if (!this.Controller.Settings.MatrixMehrzeilig)
				{
					return 1;
				}
				if (Lessons == null)
				{
					return 1;
				}
				if (Lessons.Count() == 0)
				{
					return 1;
				}
				int result = 0;
				int count = Lessons.Count();
				for (int i = 0; i < count; i++)
				{
					if (Lessons[i] != null)
					{
						foreach (ILessonTT lesson in Lessons[i].LessonTTCollection)
						{
							if (this.Controller.ContainsElements(lesson, RowElement, ColumnElement))
							{
								result++;
							}
						}
					}
				}
				return result;
			}
		}

		/// <summary>
		/// ToString ends every line with a line break, so trimming is needed; a cell whose lines
		/// are all blank counts as empty.
		/// </summary>
		public bool Empty
		{
			get
			{
				return ToString().Trim() == "";
			}
		}

		/// <summary>
		/// Sums GetValue over lessons lying in this row and column. When element is non-null, a
		/// lesson must also match that element; a null element sums the whole cell.
		/// </summary>
		public double CalculateValue(IElement element)
		{
			double result = 0;
			if (Lessons == null)
			{
				return 0.0;
			}
			foreach (ISchedulingUnit su in Lessons)
			{
				foreach (ILessonTT lesson in su.LessonTTCollection)
				{
					if (element == null || this.Controller.LessonMatchesElement(lesson, element))
					{
						if (this.Controller.LessonMatchesRowCol(lesson, RowElement, ColumnElement))
						{
							result += lesson.GetValue(ValueElement as ISchedulableResource);
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Only units of the given type count: yearly units use YearlyPeriods, the others
		/// WeeklyPeriods, and the half-hour flag turns 3 into 2.5. With
		/// KopplungenInSummeBeruecksichtigen off, a unit adds its periods once per matching lesson,
		/// so two matching coupled lessons of 3 add 6. With it on, each unit adds once unless it is
		/// in excludedLessons, without element or row/column checks.
		/// </summary>
		public float CalculatePeriods(LessonType lessonType, IElement element, List<ISchedulingUnit> excludedLessons)
		{
			if (Lessons == null)
			{
				return 0.0f;
			}
			float result = 0.0f;
			foreach (ISchedulingUnit su in Lessons)
			{
				if (su.Type == lessonType)
				{
					float periods = su.WeeklyPeriods;
					if(su.Type == LessonType.Yearly)
					{
						periods = su.YearlyPeriods;
					}
					if (su.WeeklyPeriodsWithHalfHour)
					{
						periods -= 1;
						periods += 0.5f;
					}
					if (!this.Controller.Settings.KopplungenInSummeBeruecksichtigen)
					{
						foreach (ILessonTT lesson in su.LessonTTCollection)
						{
							if (element == null || this.Controller.LessonMatchesElement(lesson, element))
							{
								if (this.Controller.LessonMatchesRowCol(lesson, RowElement, ColumnElement))
								{
									result += periods;
								}
							}
						}
					}
					else
					{
						if (excludedLessons == null || !excludedLessons.Contains(su))
						{
							result += periods;
						}
					}
				}
			}
			return (float)result;
		}

		public bool ContainsLesson(ISchedulingUnit lesson)
		{
			if (Lessons == null)
			{
				return false;
			}
			if (lesson != null)
			{
				return Lessons.Contains(lesson);
			}
			else
			{
				ILessonTT lessonAsLessonTT = lesson as ILessonTT;
				foreach (ISchedulingUnit su in Lessons)
				{
					if (su.LessonTTCollection.Contains(lessonAsLessonTT))
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Each item is cast to ISchedulingUnit while iterating, so the sequence must hold only
		/// such units. Returns true at the first one found in this cell.
		/// </summary>
		public bool ContainsAnyLesson(System.Collections.IEnumerable lessons)
		{
			if (lessons == null) return false;
			if (Lessons == null) return false;
			foreach (ISchedulingUnit lesson in lessons)
			{
				if (Lessons.Contains(lesson))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// In compare mode with DifferencesExclamation, the first line is wrapped in exclamation
		/// marks, so "Math (4)" becomes "!Math (4)!".
		/// </summary>
		public override string ToString()
		{
			string[] rows = GetPrintRows();
			if (this.Controller.CompareSettings != null)
			{
				if (this.ContainsDifferences && this.Controller.CompareSettings.DifferencesExclamation)
				{
					if (rows.Length > 0)
					{
						string row = "!" + rows[0] + "!";
						rows[0] = row;
					}
				}
			}
			StringBuilder sb = new StringBuilder();
			foreach (string row in rows)
			{
				sb.AppendLine(row);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Formats the first element's name with a number picked by Zellen. STUNDEN_ANZEIGEN gives
		/// weekly periods, or "Name (4/30)" when ShowYearlyPeriods is on and yearly periods are
		/// positive. WERTE_ANZEIGEN gives the value in DecimalFormat and UNR_ANZEIGEN the first
		/// matching unit id.
		/// </summary>
		public string ToStringOneRow()
		{
			if (this.Lessons == null)
			{
				return "";
			}
			if (this.Elements != null && this.Elements.Count() > 0)
			{
				if (this.Controller.Settings.Zellen == LessonMatrixSettings.ZellenEnum.STUNDEN_ANZEIGEN)
				{
					if (this.Elements[0] != null)
					{
                        string result = "";
                        if (this.Controller.ShowYearlyPeriods)
                        {
                            float yearlyPeriods = CalculatePeriods(LessonType.Yearly, this.Elements[0], null);
                            if (yearlyPeriods > 0)
                            {
                                result = this.Elements[0].Name + " (" + CalculatePeriods(LessonType.Weekly, this.Elements[0], null) + "/" + yearlyPeriods + ")";
                            }
                            else
                            {
                                result = this.Elements[0].Name + " (" + CalculatePeriods(LessonType.Weekly, this.Elements[0], null) + ")";
                            }
                        }
                        else
                        {
                            result = this.Elements[0].Name + " (" + CalculatePeriods(LessonType.Weekly, this.Elements[0], null) + ")";
                        }
                        return result;
					}
					else
					{
						return "";
					}
				}
				else if (this.Controller.Settings.Zellen == LessonMatrixSettings.ZellenEnum.WERTE_ANZEIGEN)
				{
					return this.Elements[0].Name + " (" + this.CalculateValue(this.Elements[0]).ToString(this.Controller.DecimalFormat) + ")";
				}
				else if (this.Controller.Settings.Zellen == LessonMatrixSettings.ZellenEnum.UNR_ANZEIGEN)
				{
					return this.Elements[0].Name + " (" + GetFirstLessonId(this.Elements[0]) + ")";
				}
				else
				{
					return "";
				}
			}
			// Lessons without elements show "???" and the whole-cell value.
			return "??? (" + this.CalculateValue(null).ToString(this.Controller.DecimalFormat) + ")";
		}

		/// <summary>
		/// In multi-line mode with both elements and lessons, this emits one line per lesson in
		/// this row and column; otherwise it returns the single ToStringOneRow line. The first
		/// element's kind picks what each line names: the lesson's first teacher, its first class,
		/// or its subject. Lessons with nothing to name, or a Zellen mode not handled, add no line.
		/// </summary>
		public string[] GetPrintRows()
		{
			if (this.Controller.Settings.MatrixMehrzeilig)
			{
				if (Elements == null || Elements.Count() == 0 || Lessons == null || Lessons.Count() == 0)
				{
					return new string[] { this.ToStringOneRow() };
				}
				else
				{
					int count = Lessons.Count();
					List<string> list = new List<string>();
					for (int i = 0; i < count; i++)
					{
						if (Lessons[i] != null)
						{
							foreach (ILessonTT lesson in Lessons[i].LessonTTCollection)
							{
								if (this.Controller.ContainsElements(lesson, RowElement, ColumnElement))
								{
									IElement elementToPrint = null;
									if (Elements[0] is ITeacher)
									{
										ITeacher teacher = lesson.GetTeachers().FirstOrDefault();
										elementToPrint = teacher;
									}
									else if (Elements[0] is IClass)
									{
										IClass _class = lesson.GetClasses().FirstOrDefault();
										elementToPrint = _class;
									}
									else
									{
										elementToPrint = lesson.Subject;
									}
									if (elementToPrint != null)
									{
                                        if (this.Controller.Settings.Zellen == LessonMatrixSettings.ZellenEnum.STUNDEN_ANZEIGEN)
                                        {
                                            // Always uses weekly periods, even for yearly units,
                                            // with the same half-hour reduction as
                                            // CalculatePeriods.
                                            string periods = lesson.SchedulingUnit.WeeklyPeriods.ToString();
                                            if (lesson.SchedulingUnit.WeeklyPeriodsWithHalfHour)
                                            {
                                                periods = (lesson.SchedulingUnit.WeeklyPeriods - 1 + 0.5f).ToString();
                                            }
                                            list.Add(elementToPrint.Name + " (" + periods + ")");
                                        }
                                        else if (this.Controller.Settings.Zellen == LessonMatrixSettings.ZellenEnum.WERTE_ANZEIGEN)
                                        {
                                            list.Add(elementToPrint.Name + " (" + lesson.GetValue(ValueElement as ISchedulableResource).ToString(this.Controller.DecimalFormat) + ")");
                                        }
                                        else if (this.Controller.Settings.Zellen == LessonMatrixSettings.ZellenEnum.UNR_ANZEIGEN)
                                        {
                                            list.Add(elementToPrint.Name + " (" + lesson.SchedulingUnit.Id + ")");
                                        }
									}
								}
							}
						}
					}
					return list.ToArray();
				}
			}
			else
			{
				return new string[] { this.ToStringOneRow() };
			}
		}

		/// <summary>
		/// Returns the id of the first unit, in Lessons order, that holds a lesson matching
		/// element, or -1.
		/// </summary>
		public int GetFirstLessonId(IElement element)
		{
			if (this.Lessons.Count() == 0)
			{
				return -1;
			}
			else
			{
				foreach (ISchedulingUnit su in this.Lessons)
				{
					foreach (ILessonTT lesson in su.LessonTTCollection)
					{
						if (this.Controller.LessonMatchesElement(lesson, element))
						{
							return su.Id;
						}
					}
				}
				return -1;
			}
		}

		/// <summary>
		/// Builds the text, a bar, each unit id followed by a semicolon, and a closing bar. Units
		/// 12 and 15 give text plus "|12;15;|".
		/// </summary>
		public string GetCompareString()
		{
			string matrix = this.ToString();
			string bar = "|";
			string semicolon = ";";
			StringBuilder sb = new StringBuilder();
			sb.Append(matrix);
			sb.Append(bar);
			if (Lessons != null)
			{
				foreach (ISchedulingUnit lesson in Lessons)
				{
					sb.Append(lesson.Id);
					sb.Append(semicolon);

				}
			}
			sb.Append(bar);
			return sb.ToString();
		}

		/// <summary>
		/// Compares the other cell's text with this one's, so sorting orders cells by descending
		/// text.
		/// </summary>
		public int CompareTo(LessonMatrixCellData data)
		{
			return String.Compare(data.ToString(), this.ToString());
		}
	}
}
