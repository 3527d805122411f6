/*
 * Base user control that passes parent-frame move, size and close notifications down its control
 * tree. Each method visits the direct children and calls the same method on those deriving from
 * this class, which repeat the step on their own children. The recursion only continues through
 * such children, so controls below an ordinary container are not reached. An override must call
 * the base method to keep notifying its nested controls.
 */
using System.Windows.Forms;

namespace Fenmelor.Forms.Controls
{
    public class UntisUserControl : UserControl
    {
        /// <summary>
        /// Visits direct children only; a child UntisUserControl continues the recursion in its own
        /// call.
        /// </summary>
        public virtual void OnParentFrameMove(ParentFrameMoveEventArgs e)
        {
            foreach (Control ctrl in Controls)
            {
                if (ctrl is UntisUserControl)
                {
                    (ctrl as UntisUserControl).OnParentFrameMove(e);
                }
            }
        }

        public virtual void OnParentFrameSize(ParentFrameSizeEventArgs e)
        {
            foreach (Control ctrl in Controls)
            {
                if (ctrl is UntisUserControl)
                {
                    (ctrl as UntisUserControl).OnParentFrameSize(e);
                }
            }
        }
        
        public virtual void OnParentFrameClose(System.EventArgs e)
        {
            foreach (Control ctrl in Controls)
            {
                if (ctrl is UntisUserControl)
                {
                    (ctrl as UntisUserControl).OnParentFrameClose(e);
                }
            }
        }
    }
}
