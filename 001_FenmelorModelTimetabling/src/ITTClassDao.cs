using System.Collections.Generic;
using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Timetabling
{
    public interface ITTClassDao
    {
        IReadOnlyList<ITTClass> GetAll();

        /// <summary>
        /// The result is expected to be unique by db constraint.
        /// </summary>
        ITTClass GetByName(string name);

        ITTClass Create(ITTClass clazz);
        void Update(ITTClass aClass);
        void Delete(ITTClass aClass);
    }
}
