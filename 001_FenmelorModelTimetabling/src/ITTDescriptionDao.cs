/*
 * Data access contract for descriptions; besides name lookup and CRUD it can filter by one
 * DescriptionTarget, which returns an IEnumerable rather than the read-only list that GetAll
 * gives.
 */
using System.Collections.Generic;
using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Timetabling
{
    public interface ITTDescriptionDao
    {
        IReadOnlyList<ITTDescription> GetAll();
        IEnumerable<ITTDescription> GetByTarget(DescriptionTarget target);
        ITTDescription GetByName(string name);
        ITTDescription Create(string name);
        void Update(ITTDescription description);
        void Delete(ITTDescription description);
    }
}
