/*
 * Links a scheduling unit to its home room and its subject room.
 */
namespace Fenmelor.DataModel
{
    public interface IRoomRequirement
    {
        ISchedulingUnit Lesson { get; }
        IAbstractRoom HomeRoom { get; }
        IAbstractRoom SubjectRoom { get; }
    }
}
