namespace Fenmelor.Window
{
    /// <summary>
    /// Interface class that handles the layout of Window Arrangements and its windows.
    /// </summary>
    public interface ILayouter
    {
        /// <summary>
        /// Calculates the bounds for all WindowCompounds within the given RootArea.
        /// </summary>
        void CalcAreaBounds(RootArea rootArea);

        /// <summary>
        /// Positions a WindowCompound. This method is called when a window is about to be shown.
        /// </summary>
        void BeforeShowWindow(WindowCompound compound);

        /// <summary>
        /// Adjusts a WindowCompound. This method is called exactly after a window is shown
        /// but before Window.Bounds is called.
        /// </summary>
        void AfterShowWindow(WindowCompound compound);

        /// <summary>
        /// Fixes all WindowCompounds within the given RootArea. This method is called exactly after all compounds
        /// are behaviorally shown. Here, calling Window.Bounds is valid.
        /// </summary>
        void AfterShow(RootArea rootArea);
    }
}
