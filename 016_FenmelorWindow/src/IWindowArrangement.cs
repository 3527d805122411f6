using System.Collections.Generic;

namespace Fenmelor.Window
{
    /// <summary>
    /// Represents a window arrangement.
    /// </summary>
    public interface IWindowArrangement
    {
        /// <summary>
        /// Shows all windows within the window arrangement.
        /// </summary>
        void ShowWindows();

        /// <summary>
        /// Gets all window compounds of this window arrangement.
        /// </summary>
        IEnumerable<WindowCompound> WindowCompounds { get; }

        /// <summary>
        /// Gets or sets the canvas of this window arrangement.
        /// </summary>
        WindowCanvas Canvas { get; set; }
    }
}
