using System;
using System.Collections.Generic;
using System.Drawing;

namespace Fenmelor.Window
{
    /// <summary>
    /// Interface-Definition aller Window-Elemente.
    /// </summary>
    public interface IWindow : IDisposable
    {
        /// <summary>
        /// Closes the Window if it is opened.
        /// </summary>
        void Close();

        /// <summary>
        /// Shows the window, calls also a resize to optimal size if methods are present.
        /// </summary>
        void Show();

        /// <summary>
        /// Shows the window with the given parameters applied to the window handling method.
        /// This function automatically calls Window.Show()
        /// </summary>
        void Show(IDictionary<string, string> parameters);

        /// <summary>
        /// Sets the window to focus; calls additional method for properly setting the focus in Base.
        /// Focus order defined by focus lock stack if implemented.
        /// </summary>
        void SetFocus();

        /// <summary>
        /// Resizes the window to the optimal size.
        /// </summary>
        void ResizeToOptimal();

        /// <summary>
        /// Reports whether this window currently holds the input focus.
        /// </summary>
        bool Focus { get; }
        Point Location { get; set; }
        /// <summary>
        /// Per ILayouter, Bounds is read only after the window has been shown.
        /// </summary>
        Rectangle Bounds { get; set; }
        Size Size { get; set; }
        /// <summary>
        /// Registry key in WindowManager. It must be non-empty and unique when registered, and it
        /// is matched against link names and GetWindowsByPattern patterns.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// is fired if bounds changed
        /// </summary>
        event EventHandler BoundsChanged;
    }
}
