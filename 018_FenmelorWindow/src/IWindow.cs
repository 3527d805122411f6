/*
 * A managed window that can be shown, with or without string parameters, focused, closed, sized to
 * its optimum and moved through Location, Bounds or Size, and that reports bounds changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Fenmelor.Window
{
    public interface IWindow
    {
        void Close();
        void Show();

        void Show(IDictionary<String, String> parameters);

        void SetFocus();

        Boolean Focus { get; }

        Point Location { get; set; }
        Rectangle Bounds { get; set; }
        Size Size { get; set; }

        String Name { get; set; }

        void ResizeToOptimal();

        event EventHandler BoundsChanged;
    }
}
