/*
 * A set of window compounds placed on a canvas that can be shown together.
 */
using System.Collections.Generic;

namespace Fenmelor.Window
{
    public interface IWindowArrangement
    {
        void ShowWindows();

        IEnumerable<WindowCompound> WindowCompounds { get; }
        WindowCanvas Canvas { get; set; }
    }
}
