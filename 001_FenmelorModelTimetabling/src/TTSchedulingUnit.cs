using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace Fenmelor.Model.Timetabling
{
    /// <summary>
    /// A scheduling unit.
    /// </summary>
    public sealed class TTSchedulingUnit :
        ITTSchedulingUnit,
        IEntity
    {
        /// <summary>
        /// Id is the identity of a scheduling unit: Equals and GetHashCode use only Id.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Date range. Is equal to the date range in the instance context. If more specific information is provided
        /// in the lessons, the date range is clopped by the AND conjunction of the lesson date ranges.
        /// </summary>
        public DateRange DateRange { get; set; }
        /// <summary>
        /// The lessons of this scheduling unit.
        /// </summary>
        public HashSet<ITTLesson> Lessons { get; set; } = new HashSet<ITTLesson>();
        /// <summary>
        /// Read-only view of the lessons for ITTSchedulingUnit callers.
        /// </summary>
        IEnumerable<ITTLesson> ITTSchedulingUnit.Lessons { get { return Lessons; } }
        /// <summary>
        /// The periods of this scheduling unit.
        /// </summary>
        public HashSet<ITTPeriod> Periods { get; set; } = new HashSet<ITTPeriod>();
        /// <summary>
        /// Read-only view of the periods for ITTSchedulingUnit callers.
        /// </summary>
        IEnumerable<ITTPeriod> ITTSchedulingUnit.Periods { get { return Periods; } }
        /// <summary>
        /// The minut period of this scheduling unit.
        /// </summary>
        public HashSet<ITTMinutPeriod> MinutPeriods { get; set; } = new HashSet<ITTMinutPeriod>();
        /// <summary>
        /// Read-only view of the minut periods for ITTSchedulingUnit callers.
        /// </summary>
        IEnumerable<ITTMinutPeriod> ITTSchedulingUnit.MinutPeriods { get { return MinutPeriods; } }
        /// <summary>
        /// Period distribution type.
        /// </summary>
        public PeriodDistributionType PeriodDistribution { get; set; }
        /// <summary>
        /// Sum of Weekly Periods in all Lessons.
        /// </summary>
        public decimal WeeklyPeriods { get; set; }
        /// <summary>
        /// Sum of Annual Periods in all Lessons.
        /// </summary>
        public int YearlyPeriods { get; set; }
        /// <summary>
        /// Background color in the tabel.
        /// </summary>
        public Color? BackColor { get; set; }
        /// <summary>
        /// Foreground color in the tabel.
        /// </summary>
        public Color? ForeColor { get; set; }
        /// <summary>
        /// Determines if this unit should be ignored by the scheduler. This correponds to the 
        /// Administration Element Ignored property. It is just kept here to accelerate access.
        /// </summary>
        public bool Ignored { get; set; }
        /// <summary>
        /// May not be in WebUntis.
        /// </summary>
        public bool WebUntisExclude { get; set; }
        /// <summary>
        /// Reference to the horizon.
        /// </summary>
        public ITTHorizon Horizon { get; set; }
        /// <summary>
        /// Reference to the time grid.
        /// </summary>
        public ITTTimeGrid TimeGrid { get; set; }
        /// <summary>
        /// Von MediaEdu benutzt, kann nicht gelesen werden.
        /// </summary>
        public string Text { get; set; }
        #region Methods
        /// <summary>
        /// Units are equal when their Ids match, regardless of lessons or periods.
        /// </summary>
        public override bool Equals(object obj)
        {
            ITTSchedulingUnit c = obj as ITTSchedulingUnit;
            return c != null && Id == c.Id;
        }

        /// <summary>
        /// The Id is the hash, consistent with Equals; do not change Id while the unit is in a set.
        /// </summary>
        public override int GetHashCode()
        {
            return Id;
        }

        public override string ToString()
        {
            // Lessons must not be null here; the date range prints empty if null.
            return string.Format("ID: {0}, Lines: {1}, Wst: {2}, Jst: {3}, Date range: {4}", Id, Lessons.Count, WeeklyPeriods, YearlyPeriods, DateRange);
        }
        #endregion

        #region IEntity
        public bool Valid { get; set; } = true;
        #endregion
    }

    /// <summary>
    /// Queries over the lessons of a scheduling unit.
    /// </summary>
    public static class TTSchedulingUnitExtensions
    {
        /// <summary>
        /// Returns the teachers of the lessons.
        /// </summary>
        public static IEnumerable<ITTTeacher> GetLessonTeachers(this ITTSchedulingUnit unit)
        {
            // Lessons without a teacher are skipped; Distinct uses teacher Equals, so teachers
            // with the same name appear once.
            return unit.Lessons.Select(ls => ls.Teacher).Where(t => t != null).Distinct();
        }

        /// <summary>
        /// Returns the subjects of the lessons.
        /// </summary>
        public static IEnumerable<ITTSubject> GetLessonSubjects(this ITTSchedulingUnit unit)
        {
            // Lessons without a subject are skipped; subjects are distinct by name.
            return unit.Lessons.Select(ls => ls.Subject).Where(t => t != null).Distinct();
        }

        /// <summary>
        /// Returns all classes. Iterates the lessons.
        /// </summary>
        public static IEnumerable<ITTClass> GetLessonClasses(this ITTSchedulingUnit unit)
        {
            // Classes of all lessons flattened, distinct by name; empty when the lessons only use
            // student groups.
            return unit.Lessons.SelectMany(ls => ls.Classes).Distinct();
        }

        /// <summary>
        /// Returns first class department, if there are any.
        /// </summary>
        public static ITTDepartment GetClassDepartment(this ITTSchedulingUnit unit)
        {
            // Takes the first department found in enumeration order; null when no class has one.
            var classes = unit.GetLessonClasses();
            return classes.Where(c => c.Department != null).Select(c => c.Department).FirstOrDefault();
        }

        /// <summary>
        /// Converts weekly periods to a string. Whole values are printed without digits after the separator,
        /// all others with one.
        /// </summary>
        public static string WeeklyPeriodsAsString(this ITTSchedulingUnit unit)
        {
            // Alle Wochenstunden, die kein ganzzahliges Vielfaches von 1 sind sollen eine Nachkommastelle haben.
            if (unit.WeeklyPeriods % 1 == 0)
                return string.Format(CultureInfo.InvariantCulture, "{0:F0}", unit.WeeklyPeriods); // Output: "12345"
            else
                return string.Format(CultureInfo.InvariantCulture, "{0:F1}", unit.WeeklyPeriods); // Output: "12345.1"
        }

        /// <summary>
        /// Gets the date scheme of the unit, i.e. the combined date scheme of its lessons.
        /// </summary>
        public static DateScheme GetDateScheme(this ITTSchedulingUnit unit)
        {
            // Sums the date schemes of all lessons; each lesson needs a LessonDateScheme, else
            // this throws.
            return unit.Lessons.Select(l => l.LessonDateScheme.DateScheme).ToArray().Sum();
        }

        /// <summary>
        /// Gets the date scheme of the unit for one teacher, i.e. the combined date scheme of its lessons, that is te based lesson.
        /// </summary>
        public static DateScheme GetDateSchemeForTeacher(this ITTSchedulingUnit unit, ITTTeacher teacher)
        {
            // Teacher match uses Equals, so lessons of a same-named teacher count as this
            // teacher's.
            var teacherLessons = unit.Lessons.Where(l => l.Teacher != null && l.Teacher.Equals(teacher));
            // A teacher with no lesson in the unit is an error rather than an empty scheme.
            if (!teacherLessons.Any())
                throw new DataModelError($"Teacher {teacher.Name} is not part of scheduling unit {unit.Id}");
            // Only the matching lessons' schemes are summed.
            return teacherLessons.Select(l => l.LessonDateScheme.DateScheme).ToArray().Sum();
        }
    }
}
