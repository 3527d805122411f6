namespace Fenmelor.DataModel
{
    /// <summary>
    /// A term's default timetable: the schedulables planned in it.
    /// </summary>
    public interface ITimeTable : ISchedule, IEntity
    {
    }
}
