/*
 * Declares value calculations for timetable lessons, each in a unit the caller chooses. They cover
 * a lesson's fixed value and total factor, its value for one teacher or one class, and a teacher's
 * total lesson and reduction values.
 */
using Fenmelor.FrameworkExtensions.Accounting;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.Services.Timetabling
{
    public interface ITTAccountingService
    {
        IValue GetFixedLessonValue(ITTLesson lesson, IValueUnit unit);

        IValue GetTotalLessonFactor(ITTLesson lesson, IValueUnit unit);

        IValue GetLessonValueForTeacher(ITTLesson lesson, ITTTeacher teacher, IValueUnit unit);

        IValue GetLessonValueForClass(ITTLesson lesson, ITTClass aClass, IValueUnit unit);

        IValue GetTotalLessonValueForTeacher(ITTTeacher teacher, IValueUnit unit);

        IValue GetTotalReductionValueForTeacher(ITTTeacher teacher, IValueUnit unit);
    }
}
