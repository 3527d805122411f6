/*
 * Declares listing, lookup by name and creation of reduction reasons, where creation takes just a
 * name string.
 */
using System.Collections.Generic;
using Fenmelor.Model.Administration;

namespace Fenmelor.Services.Administration
{
    public interface IReductionReasonService
    {
        IEnumerable<IReductionReason> GetAllReductionReasons();
        IReductionReason GetReductionReasonByName(string name);
        IReductionReason CreateReductionReason(string name);
    }
}
