/*
 * A horizon-versioned resource with departments and per-slot availability; HasDepartment filters
 * resources by Departments.
 */
namespace Fenmelor.DataModel
{
    using System.Collections.Generic;

    public interface ISchedulableResource : ITTEntity, IEntity
    {
        IEnumerable<IDepartment> Departments { get; }
        bool IsAvailable(ScheduleSlot slot);
    }
}
