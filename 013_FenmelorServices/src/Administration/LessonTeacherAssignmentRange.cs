/*
 * Wraps a lesson teacher assignment so it can be handled as a generic IRange of LocalDate, while
 * the assignment stays reachable through Assignment. Every bound and every comparison reads
 * Assignment.DateRange again on each call, so the wrapper follows whatever range the assignment
 * holds at that moment.
 */
using Fenmelor.FrameworkExtensions.Range;
using Fenmelor.Model.Administration;
using NodaTime;

namespace Fenmelor.Services.Administration
{
    internal sealed class LessonTeacherAssignmentRange : IRange<LocalDate>
    {
        /// <summary>
        /// A null assignment is accepted here, but every member that reads Assignment then throws
        /// NullReferenceException.
        /// </summary>
        public LessonTeacherAssignmentRange(LessonTeacherAssignment assignment)
        {
            Assignment = assignment;
        }

        public LessonTeacherAssignment Assignment { get; private set; }
        public LocalDate After { get { return Assignment.DateRange.After; } }
        public LocalDate Before { get { return Assignment.DateRange.Before; } }
        public LocalDate End { get { return Assignment.DateRange.End; } }
        public LocalDate Start { get { return Assignment.DateRange.Start; } }

        public bool Contains(IRange<LocalDate> otherRange)
        {
            return Assignment.DateRange.Contains(otherRange);
        }

        public bool Contains(LocalDate point)
        {
            return Assignment.DateRange.Contains(point);
        }

        public bool IntersectsWith(IRange<LocalDate> otherRange)
        {
            return Assignment.DateRange.IntersectsWith(otherRange);
        }

        public bool Touches(IRange<LocalDate> otherRange)
        {
            return Assignment.DateRange.Touches(otherRange);
        }

        /// <summary>
        /// Formats as "Teacher: " followed by the teacher, a comma, and the range's own string
        /// form.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Teacher: {0}, {1}", Assignment.Teacher, Assignment.DateRange);
        }
    }
}
