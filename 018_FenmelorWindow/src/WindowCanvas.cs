/*
 * A drawing region for windows; MainFrame returns one shared instance that is created on first
 * use.
 */
using System.Drawing;

namespace Fenmelor.Window
{
    public class WindowCanvas
    {
        private static WindowCanvas _mainFrameCanvas;

        public static WindowCanvas MainFrame
        {
            get
            {
                if (_mainFrameCanvas == null)
                    _mainFrameCanvas = new WindowCanvas();

                return _mainFrameCanvas;
            }
        }

        /// <summary>
        /// Holds the default empty rectangle until it is assigned.
        /// </summary>
        public Rectangle Region { get; set; }
    }
}
