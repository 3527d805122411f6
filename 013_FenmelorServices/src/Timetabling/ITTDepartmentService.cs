/*
 * Declares department lookup, listing and deletion, plus reading the active department and setting
 * it with a separate call.
 */
using Fenmelor.Model.Timetabling;
using System.Collections.Generic;

namespace Fenmelor.Services.Timetabling
{
    public interface ITTDepartmentService
    {
        ITTDepartment GetDepartment(string name);
        IReadOnlyList<ITTDepartment> GetAllDepartments();
        void DeleteDepartment(ITTDepartment aDepartment);

        ITTDepartment GetActiveDepartment();
        void ActivateDepartment(ITTDepartment department);
    }
}
