using System.Collections.Generic;
using System.Linq;
using Fenmelor.Model.Administration;

namespace Fenmelor.Services.Administration
{
    /// <summary>
    /// Joins classes into the class groups (super classes) they belong to, for the lesson export.
    /// The administration model holds no class-group relation, so each class stands for itself;
    /// a class named twice is given once.
    /// </summary>
    public sealed class SuperClassResolver
    {
        public IEnumerable<IClass> ResolveSuperClasses(IEnumerable<IClass> classes)
        {
            return classes.Distinct();
        }
    }
}
