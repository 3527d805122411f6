/*
 * Horizon entity: a named time span that has an Id and is bounded by a DateRange.
 */
using Fenmelor.FrameworkExtensions.Accounting;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;
using NodaTime;

namespace Fenmelor.Model.Timetabling
{
    public interface ITTHorizon : IEntity
    {
        int Id { get; }
        string Name { get; }
        DateRange DateRange { get; }
    }
}
