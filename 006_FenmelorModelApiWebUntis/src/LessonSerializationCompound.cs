using System.Linq;
using System.Collections.Generic;

using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Api.WebUntis
{
    public sealed class TeacherAssignmentSerializationCompound
    {
        public LessonTeacherAssignment TeacherAssignment { get; set; }

        public ComplementaryTeacherAssignmentData ComplementaryData { get; set; }
    }

    public static class LessonSerializationCompoundExtensions
    {

        /// <summary>
        /// Each compound becomes one entry keyed by its lesson. Two compounds with the same lesson
        /// throw ArgumentException, and a null lesson throws ArgumentNullException. The
        /// complementary data is dropped, and the assignments keep their compound order.
        /// </summary>
        public static Dictionary<
            Lesson,
            List<LessonTeacherAssignment>> GetLessonsDictionary(
            this IEnumerable<LessonSerializationCompound> compounds) =>
                compounds.ToDictionary(
                    c => c.Lesson,
                    c => c.TeacherAssignmentCompounds
                        .Select(tc => tc.TeacherAssignment)
                        .ToList());

    }

}
