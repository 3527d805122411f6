/*
 * Exam entity tying lessons and students together with a name, text, statistic code and per-lesson
 * ExamLesson entries; the single Date and the start and end period sit under the deprecated
 * marker.
 */
using System.Collections.Generic;
using Fenmelor.Model.Administration;
using NodaTime;

namespace Fenmelor.Model.Timetabling
{
    public interface ITTExam : IEntity
    {
        IEnumerable<ITTLesson> Lessons { get; }
        IEnumerable<ITTStudent> Students { get; }
        string Name { get; }
        string Text { get; }
        string StatisticCode { get; }
        IEnumerable<ExamLesson> ExamLessons { get; }
        
        /* Deprecated: */
        LocalDate Date { get; }
        int StartPeriod { get; }
        int EndPeriod { get; }

        int Id { get; }
}
}
