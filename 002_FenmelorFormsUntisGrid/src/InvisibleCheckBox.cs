using System.Windows.Forms;

namespace Fenmelor.Forms.UntisGrid
{
    internal class InvisibleCheckBox : CheckBox
    {
        public InvisibleCheckBox()
        {
            // With both styles set, all drawing, background included, goes through OnPaint.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        /// <summary>
        /// Draws nothing, so the box and its text stay invisible.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
        }
    }
}
