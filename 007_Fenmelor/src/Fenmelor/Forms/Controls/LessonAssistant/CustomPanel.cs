/*
 * Draws a blue frame around a panel, with the top and bottom edges each drawn only when their flag
 * is set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Fenmelor.Forms.Controls.LessonAssistant
{
    class CustomPanel : Panel
    {
        public bool DrawBottomBorder { get; set; }
        public bool DrawTopBorder { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The top edge starts at -1, one pixel above the visible area, unless DrawTopBorder
            // moves it to 0. The bottom edge lands at Y1 + Y2. For example, with Height 20 and
            // both flags set, the frame runs from 0 to 19.
            Int32 Y1 = -1;
            Int32 Y2 = this.Height;
            if (DrawBottomBorder) Y2 = this.Height - 1;
            if (DrawTopBorder) Y1 = 0;
            using (Pen p = new Pen(Color.FromArgb(101, 147, 207)))
            {
                Rectangle rec = new Rectangle(0, Y1, this.Width - 1, Y2);
                e.Graphics.DrawRectangle(p, rec);
            }

        }
    }
}
