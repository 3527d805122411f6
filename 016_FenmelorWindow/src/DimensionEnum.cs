namespace Fenmelor.Window
{
    /// <summary>
    /// Defines allowed Window Dimensions.
    /// </summary>
    public enum DimensionEnum
    {
        /// <summary>
        /// Horizontal dimension (X-axis)
        /// </summary>
        Horizontal = 1,

        /// <summary>
        /// Vertical dimension (Y-axix)
        /// </summary>
        Vertical = 2,

        /// <summary>
        /// Both dimensions
        /// </summary>
        Both = Horizontal | Vertical,

        /// <summary>
        /// Neither dimension
        /// </summary>
        None = 0
    }
}
