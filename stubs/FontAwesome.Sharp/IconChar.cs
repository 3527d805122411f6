// Stand-in for the FontAwesome.Sharp icon library: the icons the project uses, drawn as a plain
// placeholder glyph. Written from the calls the project makes; only those members.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace FontAwesome.Sharp
{
    public enum IconChar { Trash, Minus, MinusSquare, Retweet }

    public static class IconHelper
    {
        /// <summary>A size x size bitmap with a simple shape for the icon in the colour.</summary>
        public static Bitmap ToBitmap(this IconChar icon, int size, Color color)
        {
            var bitmap = new Bitmap(size, size);
            using (var g = Graphics.FromImage(bitmap))
            using (var pen = new Pen(color, System.Math.Max(1, size / 10)))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                int m = size / 5, w = size - 2 * m;
                switch (icon)
                {
                    case IconChar.Trash:
                        g.DrawRectangle(pen, m + w / 8, m + w / 5, w - w / 4, w - w / 5);
                        g.DrawLine(pen, m, m + w / 8, m + w, m + w / 8);
                        break;
                    case IconChar.MinusSquare:
                        g.DrawRectangle(pen, m, m, w, w);
                        g.DrawLine(pen, m + w / 4, size / 2, m + w - w / 4, size / 2);
                        break;
                    case IconChar.Minus:
                        g.DrawLine(pen, m, size / 2, m + w, size / 2);
                        break;
                    default:
                        g.DrawArc(pen, m, m, w, w, 30, 300);
                        break;
                }
            }
            return bitmap;
        }
    }
}
