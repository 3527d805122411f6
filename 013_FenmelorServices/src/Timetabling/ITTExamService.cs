/*
 * Declares exam creation from parameters with an active flag, lookup, listing and deletion, plus a
 * student's exam collisions on one date across a period range.
 */
using System.Collections.Generic;
using Fenmelor.Model.Timetabling;
using NodaTime;

namespace Fenmelor.Services.Timetabling
{
    public interface ITTExamService
    {
        ITTExam CreateExam(TTExamCreateParams param, bool active);
        ITTExam GetExam(string name);
        IReadOnlyList<ITTExam> GetAllExams();
        void DeleteExam(ITTExam anExam);

        IEnumerable<ExamCollision> GetCollisionsByStudent(LocalDate date, int startPeriod, int endPeriod, ITTStudent student);
    }
}
