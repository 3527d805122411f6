using System.Collections.Generic;
using System.Linq;

namespace Fenmelor.Window
{
    public static class WindowArrangementExtentions
    {
        /// <summary>
        /// Compounds that only carry a name and no window are skipped.
        /// </summary>
        public static IEnumerable<IWindow> GetWindows(this IWindowArrangement arrangement)
        {
            return arrangement.WindowCompounds
                .Select(compound => compound.Window)
                .Where(window => window != null);
        }

    }
}
