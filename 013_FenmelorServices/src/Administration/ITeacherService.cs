/*
 * Declares listing, lookup by name and creation of teachers, where creation takes and returns a
 * teacher model.
 */
using System.Collections.Generic;
using Fenmelor.Model.Administration;

namespace Fenmelor.Services.Administration
{
    public interface ITeacherService
    {
        IEnumerable<ITeacher> GetAllTeachers();
        ITeacher GetTeacherByName(string name);
        ITeacher CreateTeacher(ITeacher teacher);
    }
}
