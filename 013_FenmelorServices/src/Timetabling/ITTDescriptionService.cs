/*
 * Declares read-only access to descriptions: a full list, lookup by name, and filtering by
 * description target.
 */
using System.Collections.Generic;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.Services.Timetabling
{
    public interface ITTDescriptionService
    {
        IReadOnlyList<ITTDescription> GetAllDescriptions();
        ITTDescription GetDescription(string name);
        IEnumerable<ITTDescription> GetDescriptionsByTarget(DescriptionTarget target);
    }
}
