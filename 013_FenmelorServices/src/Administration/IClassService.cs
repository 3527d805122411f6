/*
 * Declares listing, lookup by name and creation of administration classes, each returned as
 * IClass.
 */
using System.Collections.Generic;
using Fenmelor.Model.Administration;

namespace Fenmelor.Services.Administration
{
    public interface IClassService
    {
        IEnumerable<IClass> GetAllClasss();
        IClass GetClassByName(string name);
        IClass CreateClass(IClass clazz);
    }
}
