/*
 * Data access contract for timetable lessons, queried by Id, administration lesson, teacher or
 * horizon; the horizon variants narrow results to one horizon. Create takes a whole ITTLesson and
 * returns one.
 */
using System.Collections.Generic;
using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Timetabling
{
    public interface ITTLessonDao
    {
        IEnumerable<ITTLesson> GetAll();
        IEnumerable<ITTLesson> GetAllByHorizon(ITTHorizon horizon);
        IEnumerable<ITTLesson> GetByLessonAndHorizon(Administration.Lesson lesson, ITTHorizon horizon);
        IEnumerable<ITTLesson> GetByLesson(Administration.Lesson lesson);
        IEnumerable<ITTLesson> GetByTeacher(ITTTeacher teacher);
        ITTLesson GetById(int id);
        ITTLesson GetByIdAndHorizon(int id, ITTHorizon horizon);
        ITTLesson Create(ITTLesson ttLesson);
        void Update(ITTLesson ttLesson);
        void Delete(ITTLesson ttLesson);
    }
}
