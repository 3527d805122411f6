/*
 * Data access contract for lesson date schemes: list all, find by name, create from a name, update
 * and delete.
 */
using System.Collections.Generic;
using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Timetabling
{
    public interface ITTLessonDateSchemeDao
    {
        IReadOnlyList<ITTLessonDateScheme> GetAll();
        ITTLessonDateScheme GetByName(string name);
        ITTLessonDateScheme Create(string name);
        void Update(ITTLessonDateScheme timeSchema);
        void Delete(ITTLessonDateScheme timeSchema);
    }
}
