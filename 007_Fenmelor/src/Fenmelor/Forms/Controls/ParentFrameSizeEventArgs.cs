/*
 * Event data holding one mutable Size, which UntisUserControl.OnParentFrameSize passes unchanged
 * down to nested controls.
 */
using System;


using System.Drawing;

namespace Fenmelor.Forms.Controls
{
    public class ParentFrameSizeEventArgs : EventArgs
    {
        public Size NewSize { get; set; }

        public ParentFrameSizeEventArgs(Size size)
        {
            NewSize = size;
        }
    }
}
