using System;
using System.Drawing;

namespace Fenmelor.Forms
{
    /// <summary>
    /// Images of the statistics grid and time chart (expand/collapse icons, the lock button, the
    /// chart cursor). The art is not in the repository: each entry is a blank placeholder of its
    /// size, made anew on every call as a resource manager hands out a new copy.
    /// </summary>
    internal static class ValbeRaResource
    {
        private static Bitmap Blank() => new Bitmap(16, 16);

        internal static Bitmap plus => Blank();
        internal static Bitmap minus => Blank();
        internal static Bitmap locked => Blank();
        internal static Bitmap unlocked => Blank();

        /// <summary>The bytes of a .cur file: a blank 32x32 cursor with its hot spot in the middle.</summary>
        internal static byte[] TimeChartCursor
        {
            get
            {
                var cur = new byte[6 + 16 + 40 + 8 + 128 + 128];
                cur[2] = 2; cur[4] = 1;                                   // cursor file, one image
                cur[6] = 32; cur[7] = 32; cur[10] = 16; cur[12] = 16;     // 32x32, hot spot (16, 16)
                BitConverter.GetBytes(cur.Length - 22).CopyTo(cur, 14);
                cur[18] = 22;                                             // image data offset
                cur[22] = 40; cur[26] = 32; cur[30] = 64; cur[34] = 1; cur[36] = 1; // 1 bpp, colour and mask rows
                for (int i = cur.Length - 128; i < cur.Length; i++) cur[i] = 0xFF;  // mask: all transparent
                return cur;
            }
        }
    }
}
