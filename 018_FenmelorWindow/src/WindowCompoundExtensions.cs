/*
 * Finds the first compound holding the given window by reference, or returns null when there is
 * none.
 */
using System.Collections.Generic;
using System.Linq;

namespace Fenmelor.Window
{
    public static class WindowCompoundExtensions
    {
        public static WindowCompound GetCompoundByWindow(this IEnumerable<WindowCompound> compounds, IWindow window)
        {
            return compounds
                .Where(compound => compound.Window == window)
                .FirstOrDefault();
        }
    }

}
