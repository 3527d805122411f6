/*
 * Shared contract for lesson entities that create schedulables and are versioned per horizon. It
 * gives a department, a time range, slots, a per-resource value, colours, an ignore flag, male and
 * female pupil counts and a statistical code.
 */
namespace Fenmelor.DataModel
{
    using Fenmelor.FrameworkExtensions;
    using System.Collections.Generic;
    using System.Drawing;

    public interface IAbstractLesson : ISchedulableFactory, IEntity, ITTEntity
    {
        IDepartment Department { get; }
        DateTimeRange TimeRange { get; }
        double GetValue(ISchedulableResource resource);
        IEnumerable<ScheduleSlot> Slots { get; }
        Color BackColor { get; set; }
        Color ForeColor { get; set; }
        bool Ignored { get; set; }
        int PupilsMale { get; set; }
        int PupilsFemale { get; set; }
        string StatisticalCode { get; set; }
    }
}
