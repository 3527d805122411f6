/*
 * An entity versioned per timetable horizon; BelongsToCurrentHorizon reads its Horizon and
 * Deleted.
 */
namespace Fenmelor.DataModel
{
    public interface ITTEntity : IEntity
    {
        ITTEntity GetVersion(ITTHorizon horizon);
        ITTEntity DoesNotExist { get; }
        ITTHorizon Horizon { get; }
        bool Deleted { get; }
    }
}
