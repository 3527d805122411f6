/*
 * Data access contract for horizons. Create takes a parent horizon rather than a name, and one
 * active horizon is stored with SetActiveHorizon and read back with GetActiveHorizon.
 */
using System.Collections.Generic;
using Fenmelor.FrameworkExtensions.Accounting;
using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Timetabling
{
    public interface ITTHorizonDao
    {
        IEnumerable<ITTHorizon> GetAll();
        ITTHorizon GetByName(string name);

        ITTHorizon Create(ITTHorizon parent);
        void Update(ITTHorizon horizon);
        void Delete(ITTHorizon horizon);
        
        /* Singleton implementation of active horizon in the dao: */ 
        void SetActiveHorizon(ITTHorizon horizon);
        ITTHorizon GetActiveHorizon();
    }
}
