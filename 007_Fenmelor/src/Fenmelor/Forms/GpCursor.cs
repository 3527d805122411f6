/*
 * Builds a native Windows cursor that shows a move image with a text caption below it. GetCursor
 * measures the text, draws the SizeAllCursor resource image and the text onto a 32-bit bitmap, and
 * turns the bitmap into a cursor through CreateIconIndirect. The native handle is kept in the
 * static pCursor and destroyed at the start of the next GetCursor call on any instance.
 * CreateCursor builds an instance with the given colour, text and font.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Fenmelor.Forms.Controls;

namespace Fenmelor.Forms
{
    public class GpCursor
    {
        /// <summary>
        /// Matches the Win32 ICONINFO layout. With fIcon false, the result is a cursor that uses
        /// the hotspot fields.
        /// </summary>
        private struct IconInfo
        {
            public bool fIcon;
            public int xHotspot;
            public int yHotspot;
            public IntPtr hbmMask;
            public IntPtr hbmColor;
        };

        private int iWidth;
        private int iHeight;
        /// <summary>
        /// Shared by all instances. It holds the handle of the cursor created most recently.
        /// </summary>
        public static IntPtr pCursor;

        public Font Font { get; set; }
        public Color Color { get; set; }
        public string Text { get; set; }

        // ctor
        public GpCursor()
        {
            Font = new Font(FontFamily.GenericSerif, 7);
            Text = "";
            Color = Color.Gray;
        }
    
        /// <summary>
        /// Needs unsafe code because the address of the local IconInfo is passed to
        /// CreateIconIndirect.
        /// </summary>
        unsafe public Cursor GetCursor()
        {
             if (pCursor != System.IntPtr.Zero)
             {
                    DestroyIcon(pCursor);
             }
            
            Bitmap tempImg = new Bitmap(1, 1);
            Graphics gtemp = Graphics.FromImage(tempImg);
            SizeF tempSize = gtemp.MeasureString(Text, Font);

            // Adds 20 pixels of width for the image on the left and 10 of height as padding. For
            // example, text measuring 50 by 12 gives an area of 70 by 22.
            iWidth = (int)tempSize.Width;
            
            iWidth += 20;
            iHeight = (int)tempSize.Height;
            iHeight += 10;
            gtemp.Flush();

            // The 16 extra rows hold the text, which is drawn from y = iHeight at 20 pixels from
            // the left. The image is drawn at y = iHeight / 2 - 3.
            Bitmap bmpRes = new Bitmap(iWidth, iHeight + 16, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            RectangleF rectImg = new RectangleF(0, 0, iWidth, iHeight);
            Graphics gdi = Graphics.FromImage(bmpRes);
            GraphicsPath shapePath = new GraphicsPath();
            shapePath.AddRectangle(rectImg);
            Brush bru = new SolidBrush(Color);
            gdi.DrawString(Text, Font, bru, 20, iHeight);
            Image shape = new Bitmap(20, 20);
            shape = UntisFormsResource.SizeAllCursor;
            gdi.DrawImage(shape, 0, iHeight / 2 - 3);
            gdi.Flush();
            
            // Pure green pixels become transparent.
            bmpRes.MakeTransparent(System.Drawing.Color.FromArgb(0, 255, 0));

            IconInfo iconinfo = new IconInfo();
            iconinfo.fIcon = false;
            // The hotspot (10, 20) is the pixel of the cursor that follows the pointer position.
            iconinfo.xHotspot = 10;
            iconinfo.yHotspot = 20;
            // Mask and colour come from the same image. CreateIconIndirect copies the bitmaps, so
            // both are deleted right after the cursor is created.
            iconinfo.hbmMask = bmpRes.GetHbitmap();
            iconinfo.hbmColor = bmpRes.GetHbitmap();

            pCursor = CreateIconIndirect(new IntPtr(&iconinfo));

            if (iconinfo.hbmColor != System.IntPtr.Zero)
            {
                DeleteObject(iconinfo.hbmColor);
            }

            if (iconinfo.hbmMask != System.IntPtr.Zero)
            {
                DeleteObject(iconinfo.hbmMask);
            }

            tempImg.Dispose();
            gtemp.Dispose();
            bmpRes.Dispose();
            gdi.Dispose();
            bru.Dispose();
            shapePath.Dispose();
            shape.Dispose();
            // The returned Cursor wraps the handle that is also kept in pCursor.
            return new Cursor(pCursor);
        }

        [DllImport("user32.dll")]
        static extern IntPtr CreateIconIndirect(IntPtr iconInfo);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool DestroyIcon(IntPtr handle);
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        public static GpCursor CreateCursor(Color c, string text, Font f)
        {
            GpCursor res = new GpCursor();
            res.Font = f;
            res.Text = text;
            res.Color = c;
            return res;
        }

        public void CleanUp()
        {
        }

    }
}
