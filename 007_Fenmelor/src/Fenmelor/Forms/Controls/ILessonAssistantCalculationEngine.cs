/*
 * Declares read-only statistics for the lesson assistant: counts about teacher and lesson
 * suggestions, subject shortages and teacher employment, plus reduction totals.
 */
using System.Collections.Generic;
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    public interface ILessonAssistantCalculationEngine
    {
        int GetTeacherSuggestionSubjectsCount();
        int GetTeacherSuggestionPeriodsCount();
        int GetLessonSuggestionTeachersCount();
        int GetSubjectShortageCount();
        /// <summary>
        /// The only member that returns the items themselves rather than a number.
        /// </summary>
        List<ISubject> GetSubjectShortageSubjects();
        int GetTeacherWhichReachTargetPercent();
        int GetUnderemployedTeacherCount();
        int GetOveremployedTeacherCount();
        int GetTeacherWhichReachTargetCount();

        double GetTotalReductions();
        int GetReductionCount();
    }
}
