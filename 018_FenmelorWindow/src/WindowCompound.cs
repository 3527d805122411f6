/*
 * Pairs a window, or just a window name, with its show parameters and its sizing constraints. Show
 * passes the parameters to the window only when there are any. WindowName reads through to the
 * window once one is set, and it refuses to be changed from then on. Clone gives a copy with its
 * own parameter dictionary but the same window object.
 */
using System;
using System.Collections.Generic;

namespace Fenmelor.Window
{
    public class WindowCompound : ICloneable
    {
        public IWindow _window;
        private String _windowName;

        public WindowCompound()
        {
            // Parameters start out as an empty dictionary, so Show and Clone can read them without
            // a null check on a new compound; NoStretch starts at None, the enum default of 0.
            WindowParameters = new Dictionary<string, string>();
            ResizeToOptimal = false;
        }

        public IWindow Window
        {
            get { return _window; }
            set { _window = value; }
        }

        /// <summary>
        /// While a window is attached, the attached window's name is authoritative and any
        /// previously stored name is ignored; the stored name is used only when there is no window.
        /// </summary>
        public String WindowName
        {
            get
            {
                if (_window != null)
                    return _window.Name;

                return _windowName;
            }
            set
            {
                if (_window != null)
                    throw new WindowManagerException("There is already a concrete window set who's name cannot be changed.");

                _windowName = value;
            }
        }

        public PixelSize WidthMin { get; set; }
        public PixelSize WidthMax { get; set; }
        public PixelSize HeightMin { get; set; }
        public PixelSize HeightMax { get; set; }
        public IDictionary<String, String> WindowParameters { get; set; }

        public Boolean ResizeToOptimal { get; set; }

        public DimensionEnum NoStretch { get; set; }

        public void Show()
        {
            // A compound without a window is silently skipped; for example, empty parameters call
            // Show() and a single entry calls Show(parameters).
            if (_window != null)
            {
                if (WindowParameters.Count > 0)
                    _window.Show(WindowParameters);
                else
                    _window.Show();
            }
        }

        /// <summary>
        /// MemberwiseClone is shallow, so the window and the min/max size references are shared
        /// with the original; only the parameter dictionary is replaced by a copy.
        /// </summary>
        public WindowCompound Clone()
        {
            WindowCompound clone = (WindowCompound)this.MemberwiseClone();
            clone.WindowParameters = new Dictionary<String, String>(this.WindowParameters);

            return clone;
        }

        Object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
