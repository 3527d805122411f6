/*
 * Event data holding one mutable Point, which UntisUserControl.OnParentFrameMove passes unchanged
 * down to nested controls.
 */
using System;


using System.Drawing;

namespace Fenmelor.Forms.Controls
{
    public class ParentFrameMoveEventArgs : EventArgs
    {
        public Point NewLocation { get; set; }

        public ParentFrameMoveEventArgs(Point location)
        {
            NewLocation = location;
        }
    }
}
