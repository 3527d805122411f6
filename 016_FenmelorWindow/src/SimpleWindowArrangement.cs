using System;
using System.Collections.Generic;
using System.Drawing;
using Fenmelor.Services.Environment;

namespace Fenmelor.Window
{
    /// <summary>
    /// Arrangement rebuilt from a saved WindowArrangementInfo (see WindowManager.GetWindowArrangement).
    /// </summary>
    public class SimpleWindowArrangement : SavableWindowArrangement, IWindowArrangement
    {
        private readonly Dictionary<IWindow, Rectangle> _savedBounds = new Dictionary<IWindow, Rectangle>();

        /// <summary>
        /// A window that makes its form only when shown (the lesson window) drops bounds set before,
        /// so the saved bounds are set again once the windows are shown.
        /// </summary>
        void IWindowArrangement.ShowWindows()
        {
            ShowWindows();
            foreach (var saved in _savedBounds)
            {
                saved.Key.Bounds = saved.Value;
            }
        }

        /// <summary>
        /// A window already registered under the saved name is reused; otherwise one is created from
        /// the saved type name and registered. Each window gets its saved bounds and parameters.
        /// </summary>
        public static SimpleWindowArrangement CreateFrom(WindowArrangementInfo info, WindowManager windowManager)
        {
            var arrangement = new SimpleWindowArrangement();
            foreach (var windowInfo in info.WindowInfos)
            {
                IWindow window;
                if (windowManager.HasWindow(windowInfo.Name))
                {
                    window = windowManager.GetWindow(windowInfo.Name);
                }
                else
                {
                    window = WindowManager.CreateWindowFromTypeName(windowInfo.Type);
                    if (window == null)
                    {
                        throw new WindowManagerException(String.Format("A window of name {0} is not registered with the window manager, nor is the window type {1} instantiable.",
                            windowInfo.Name, windowInfo.Type));
                    }
                    window.Name = windowInfo.Name;
                    windowManager.RegisterWindow(window);
                }

                window.Bounds = arrangement._savedBounds[window] = new Rectangle(windowInfo.Left, windowInfo.Top, windowInfo.Width, windowInfo.Height);
                arrangement.Add(window, new Dictionary<string, string>(windowInfo.Parameters));
            }
            return arrangement;
        }
    }
}
