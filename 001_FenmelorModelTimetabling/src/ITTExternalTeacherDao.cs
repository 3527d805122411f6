/*
 * Data access contract for external teachers: list all, look up by name, create from a name,
 * update and delete.
 */
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
    public interface ITTExternalTeacherDao
    {
        IReadOnlyList<ITTExternalTeacher> GetAll();
        ITTExternalTeacher GetByName(string name);
        ITTExternalTeacher Create(string name);
        void Update(ITTExternalTeacher teacher);
        void Delete(ITTExternalTeacher teacher);
    }
}
