/*
 * Read-only helpers over any IWindowArrangement. GetWindows lazily projects the compounds to their
 * windows and skips compounds without one. ToInfo builds a WindowArrangementInfo snapshot of the
 * compounds that have a window, taking bounds at call time and copying each parameter dictionary,
 * so later changes to the windows or to their parameters do not alter the info.
 */
using System.Collections.Generic;
using System.Linq;
using Fenmelor.Services.Environment;

namespace Fenmelor.Window
{
    public static class WindowArrangementExtentions
    {
        /// <summary>
        /// The sequence is lazy, so it reflects the arrangement's compounds at the time it is
        /// enumerated, not at the time of this call.
        /// </summary>
        public static IEnumerable<IWindow> GetWindows(this IWindowArrangement arrangement)
        {
            return arrangement.WindowCompounds
                .Select(compound => compound.Window)
                .Where(window => window != null);
        }

        /// <summary>
        /// The arrangement as it is saved: per window its name, its full type name (so that
        /// SimpleWindowArrangement.CreateFrom can recreate it), its current bounds and parameters.
        /// </summary>
        public static WindowArrangementInfo ToInfo(this IWindowArrangement arrangement, string name)
        {
            var info = new WindowArrangementInfo { Name = name };
            // Compounds without a window are skipped, because both their type and their bounds
            // come from the window.
            foreach (var compound in arrangement.WindowCompounds.Where(compound => compound.Window != null))
            {
                var bounds = compound.Window.Bounds;
                // The parameters are copied into a new dictionary, so the info does not share
                // state with the live compound.
                info.WindowInfos.Add(new WindowInfo
                {
                    Name = compound.WindowName,
                    Type = compound.Window.GetType().ToString(),
                    Left = bounds.Left,
                    Top = bounds.Top,
                    Width = bounds.Width,
                    Height = bounds.Height,
                    Parameters = new Dictionary<string, string>(compound.WindowParameters)
                });
            }
            return info;
        }

    }
}
