/*
 * Static layout helpers that place controls in a row or column with a 5-pixel gap, measure text
 * width, and hold a global scaling factor.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Fenmelor.Forms.Controls
{
    public class Utils
    {
        /// <summary>
        /// Returns the next free Y position so that calls can be chained to stack controls. For
        /// example, YPos 10 and Height 20 give 35.
        /// </summary>
        public static int SetYPos(Control ctrl, int YPos)
        {
            Point p = ctrl.Location;
            p.Y = YPos;
            ctrl.Location = p;
            YPos += ctrl.Height + 5;
            return YPos;
        }

        public static int SetXPos(Control ctrl, int XPos)
        {
            Point p = ctrl.Location;
            p.X = XPos;
            ctrl.Location = p;
            XPos += ctrl.Width + 5;
            return XPos;
        }

        /// <summary>
        /// An empty string returns 0 without measuring. Other strings use typographic format, so no
        /// extra padding is added to the width.
        /// </summary>
        public static float MeasureText(string str, Font f, Graphics g)
        {
            if (str == "") return 0.0f;
            SizeF fr = g.MeasureString(str, f, new PointF(0, 0), StringFormat.GenericTypographic);
            return fr.Width;
        }

        private static float _ScalingFactor = 1.0f;
        public static float ScalingFactor
        {
            get
            {
                // A factor of zero is treated as unset and replaced with 1.
                if (_ScalingFactor == 0.0f) _ScalingFactor = 1f;
                return _ScalingFactor;
            }
            set { _ScalingFactor = value; }
        }
    }
}
