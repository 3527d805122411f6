/*
 * Declares class handling for timetabling: lookup by name, creation, deletion, a read-only full
 * list, and a department listing whose relation argument decides whether departmentless classes
 * are included.
 */
using System.Collections.Generic;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.Services.Timetabling
{
    public interface ITTClassService
    {
        ITTClass GetClassByName(string name);
        ITTClass CreateClass(ITTClass clazz);
        IReadOnlyList<ITTClass> GetAllClasses();
        IEnumerable<ITTClass> GetClassesByDepartment(ITTDepartment department, DepartmentRelation relation);
        void DeleteClass(ITTClass aClass);
    }
}
