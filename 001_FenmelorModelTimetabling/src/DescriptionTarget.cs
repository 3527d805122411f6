namespace Fenmelor.Model.Timetabling
{
    /// <summary>
    /// Used to specify a description context.
    /// Must be in this order for running program.
    /// </summary>
    public enum DescriptionTarget
    {
        /// <summary>
        /// The numeric values depend on this order; append new targets only before Unspecified,
        /// never reorder.
        /// </summary>
        SchedulingUnit,
        Teacher,
        Class,
        Room,
        Subject,
        Reduction,
        Cover,
        Unspecified
    }
}
