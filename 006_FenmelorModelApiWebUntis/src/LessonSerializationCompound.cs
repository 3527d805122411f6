using System.Linq;
using System.Collections.Generic;

using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Api.WebUntis
{
    /// <summary>
    /// One lesson as the lesson exchange sends it: the lesson, its teacher assignments (with
    /// their complementary data when they come from the web service), the Hamburg real values of
    /// each assignment, its periods and the lesson's complementary data.
    /// </summary>
    public sealed class LessonSerializationCompound
    {
        public Lesson Lesson { get; set; }

        public List<LessonTeacherAssignment> TeacherAssignments { get; set; }

        public IEnumerable<TeacherAssignmentSerializationCompound> TeacherAssignmentCompounds { get; set; }

        public Dictionary<LessonTeacherAssignment, HamburgRealValuesExportData> HamburgRealValues { get; set; }

        public List<Period> Periods { get; set; }

        public ComplementaryLessonData ComplementaryData { get; set; }
    }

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
