/*
 * Data access contract for departments with name lookup, creation from a name and updates, plus
 * one active department that is stored with SetActiveDepartment and read with GetActiveDepartment.
 */
using System.Collections.Generic;
using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Timetabling
{
    public interface ITTDepartmentDao
    {
        IReadOnlyList<ITTDepartment> GetAll();
        ITTDepartment GetByName(string name);
        ITTDepartment Create(string name);
        void Update(ITTDepartment department);
        void Delete(ITTDepartment department);
        
        /* Singleton implementation of active department on time of writing ever: */ 
        void SetActiveDepartment(ITTDepartment department);
        ITTDepartment GetActiveDepartment();
    }
}
