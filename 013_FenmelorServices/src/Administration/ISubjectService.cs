/*
 * Declares listing, lookup by name and creation of subjects, where creation takes and returns a
 * subject model.
 */
using Fenmelor.Model.Administration;
using System.Collections.Generic;

namespace Fenmelor.Services.Administration
{
    public interface ISubjectService
    {
        IEnumerable<ISubject> GetAllSubjects();
        ISubject GetSubjectByName(string name);
        ISubject CreateSubject(ISubject subject);
    }
}
