/*
 * Carries the inputs for creating an exam: timetable lessons, students, name and texts, per-lesson
 * teacher and room sets, and a date with From and To values.
 */
using Fenmelor.Model.Administration;
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
    public class TTExamCreateParams
    {
        public IEnumerable<ITTLesson> TTLessons { get; set; }
        public IEnumerable<ITTStudent> Students { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public string StatisticCode { get; set; }

        public IEnumerable<ExamLesson> ExamLessons { get; set; }
        public NodaTime.LocalDate Date { get; set; }
        public int From { get; set; }
        public int To { get; set; }
    }
}
