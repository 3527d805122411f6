/*
 * A named time horizon with a start and end, its global horizon, and the entity versions it holds.
 */
namespace Fenmelor.DataModel
{
    using System;
    using System.Collections.Generic;

    public interface ITTHorizon : IEntity
    {
        string Name { get; }
        ITTHorizon GlobalHorizon { get; }
        DateTime StartTime { get; }
        DateTime EndTime { get; }
        IEnumerable<ITTEntity> Entities { get; }
    }
}
