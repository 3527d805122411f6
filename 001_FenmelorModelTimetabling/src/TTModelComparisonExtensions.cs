using Fenmelor.Model.Administration;
using System.Linq;

namespace Fenmelor.Model.Timetabling
{
    /// <summary>
    /// Comparisons between timetable entities and administration records, all by Name.
    /// </summary>
    public static class TTModelComparisonExtensions
    {
        /// <summary>
        /// The timetable teacher's Name must not be null; a null administration teacher yields
        /// false.
        /// </summary>
        public static bool EqualsTeacher(this ITTTeacher ttTeacher, ITeacher teacher)
        {
            return ttTeacher.Name.Equals(teacher?.Name);
        }

        public static bool EqualsSubject(this ITTSubject ttSubject, ISubject subject)
        {
            // Unlike the other comparisons, a null timetable subject name gives false instead of
            // throwing.
            return ttSubject.Name?.Equals(subject?.Name) ?? false;
        }

        public static bool EqualsClass(this ITTClass ttClass, IClass aClass)
        {
            // The timetable class's Name must not be null; a null administration class yields
            // false.
            return ttClass.Name.Equals(aClass?.Name);
        }

        public static bool EqualsStudentGroup(this ITTStudentGroup ttStudentGroup, IStudentGroup studentGroup)
        {
            return ttStudentGroup.Name.Equals(studentGroup?.Name);
        }

        /// <summary>
        /// Tests the identity of teacher, subject, class and student group. Hits with the teacher do not count part of the identity tuple.
        /// </summary>
        /// <param name="ttLesson">The TT lessons.</param>
        /// <param name="lesson">The administration lesson.</param>
        /// <returns>True, iff subject, class and student group are identical.</returns>
        public static bool IdentityEquals(this ITTLesson ttLesson, Lesson lesson)
        {
            // Cannot determine identity in that case.
            if (ttLesson.Subject == null || lesson.Subject == null || !EqualsSubject(ttLesson.Subject, lesson.Subject))
            {
                // Without a matching subject on both sides identity cannot be decided, so lessons
                // count as different.
                return false;
            }
            // Check student group, if exist.
            if (ttLesson.StudentGroup != null || lesson.StudentGroup != null)
            {
                // Either student group missing.
                if (ttLesson.StudentGroup?.EqualsStudentGroup(lesson.StudentGroup) != true) 
                {
                    // A student group on only one side, or different group names, makes the
                    // lessons different.
                    return false;
                }
            }
            else
            {
                // There is no student group. Check for the classes.
                if (ttLesson.Classes.Count() != lesson.Classes.Count())
                {
                    // Counts must match so that a subset of classes is not taken as equal;
                    // duplicate names still pass with equal counts.
                    return false;
                }
                // Each timetable class must have a name match in the administration classes; order
                // does not matter.
                if (ttLesson.Classes.Any(ttc => !lesson.Classes.Any(c => ttc.EqualsClass(c))))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Calculates an identity hash for Subject, Student Group and Class. Finds different identical lessons, but
        /// one teacher. The teacher does not matter for the identity.
        /// </summary>
        /// <param name="ttLesson">The TT Lesson.</param>
        /// <returns>The hash.</returns>
        public static int IdentityHash(this ITTLesson ttLesson)
        {
            // Teacher is left out so lessons with equal subject, group and classes hash alike; a
            // null subject contributes nothing.
            var str = "SG" + ttLesson.Subject?.Name;
            if (ttLesson.StudentGroup != null)
            {
                // A student group replaces the classes in the hash, as in IdentityEquals.
                str += ttLesson.StudentGroup.Name;
            }
            else
            {
                if (ttLesson.Classes.Count() > 0)
                {
                    foreach (ITTClass c in ttLesson.Classes.OrderBy(x => x.Name, System.StringComparer.Ordinal))
                    {
                        // Classes are appended in name order, so the same classes in another
                        // enumeration order give the same hash.
                        str += "CL" + c.Name;
                    }
                }
            }
            // String.GetHashCode is not stable across processes in every runtime, so the hash is
            // not for persisting.
            return str.GetHashCode();
        }

    }
}
