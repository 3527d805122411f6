/*
 * Shows the windows of a RootArea under the control of an ILayouter. ShowWindows first lets the
 * layouter compute area bounds for the whole root, then brackets each compound's Show with
 * BeforeShowWindow and AfterShowWindow, and finishes with AfterShow on the root. RootArea and
 * Layouter must both be set before ShowWindows, Canvas or WindowCompounds are used, because each
 * of them dereferences those members without a null check.
 */
using System;
using System.Collections.Generic;

namespace Fenmelor.Window
{
    public class LayoutWindowArrangement : IWindowArrangement
    {
        private Dictionary<IWindow, IDictionary<String, String>> _windowParametersCollection;

        private ILayouter _layouter;

        public WindowCanvas Canvas
        {
            get { return RootArea.Canvas; }
            set { RootArea.Canvas = value; }
        }

        public RootArea RootArea { get; set; }

        public IEnumerable<WindowCompound> WindowCompounds 
        {
            get { return RootArea.WindowCompounds; }
        }

        /// <summary>
        /// The dictionary is created on first access, so this getter does not return null.
        /// </summary>
        public IDictionary<IWindow, IDictionary<String, String>> WindowParametersCollection
        {
            get
            {
                if (_windowParametersCollection == null)
                    _windowParametersCollection = new Dictionary<IWindow, IDictionary<String, String>>();

                return _windowParametersCollection;
            }
        }

        public ILayouter Layouter
        {
            get { return _layouter; }
            set { _layouter = value; }
        }

        public void ShowWindows()
        {
            _layouter.CalcAreaBounds(RootArea);

            foreach (var windowCompound in RootArea.WindowCompounds)
            {
                _layouter.BeforeShowWindow(windowCompound);
                windowCompound.Show();
                _layouter.AfterShowWindow(windowCompound);
            }

            _layouter.AfterShow(RootArea);
        }
    }
}
