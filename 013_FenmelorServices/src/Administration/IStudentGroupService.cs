/*
 * Declares listing, lookup by name and creation of student groups, where creation takes a group
 * model and returns one.
 */
using System.Collections.Generic;
using Fenmelor.Model.Administration;

namespace Fenmelor.Services.Administration
{
    public interface IStudentGroupService
    {
        IEnumerable<IStudentGroup> GetAllStudentGroups();
        IStudentGroup GetStudentGroupByName(string name);
        IStudentGroup CreateStudentGroup(IStudentGroup studentGroup);
    }
}
