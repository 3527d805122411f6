/*
 * Data access contract for lessons tables: list all, find by name, create from a name, update and
 * delete.
 */
using System.Collections.Generic;
using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Timetabling
{
    public interface ITTLessonsTableDao
    {
        IReadOnlyList<ITTLessonsTable> GetAll();
        ITTLessonsTable GetByName(string name);
        ITTLessonsTable Create(string name);
        void Update(ITTLessonsTable lessonTable);
        void Delete(ITTLessonsTable lessonTable);
    }
}
