/*
 * Declares listing, counting and name lookup of horizons, plus reading and switching the active
 * horizon.
 */
using Fenmelor.Model.Timetabling;
using System.Collections.Generic;

namespace Fenmelor.Services.Timetabling
{
    public interface ITTHorizonService
    {
        IEnumerable<ITTHorizon> GetAllHorizons();
        int GetHorizonCount();
        ITTHorizon GetHorizonByName(string name);
        ITTHorizon GetActiveHorizon();
        void ActivateHorizon(ITTHorizon horizon);
    }
}
