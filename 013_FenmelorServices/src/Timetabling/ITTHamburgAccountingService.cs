/*
 * Declares two accounting results for one lesson teacher assignment: its real value and its real
 * periods.
 */
using Fenmelor.FrameworkExtensions.Accounting;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.Services.Timetabling
{
    public interface ITTHamburgAccountingService
    {
        IValue GetRealValue(LessonTeacherAssignment lessonTeacherAssignment);

        IValue GetRealPeriods(LessonTeacherAssignment lessonTeacherAssignment);
    }
}
