namespace Fenmelor.Model.Timetabling
{
    /// <summary>
    /// LEGACY: Determines why two exams collide with each other.
    /// </summary>
    public enum ExamCollisionEnum
    {
        // Must be in this order where bigger number means less important.
        TimeCollision,
        /// <summary>
        /// A higher value means a less important collision, so reordering changes priority.
        /// </summary>
        DayCollision,
        WeekCollision
    }
}
