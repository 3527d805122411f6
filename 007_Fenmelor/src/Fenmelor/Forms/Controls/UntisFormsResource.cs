using System.Drawing;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// Images of the forms (arrows, list and toolbar icons, element-type icons, the move icon of
    /// the drag cursor). The art is not in the repository: each entry is a blank placeholder of
    /// its size, made anew on every call as a resource manager hands out a new copy.
    /// </summary>
    internal static class UntisFormsResource
    {
        private static Bitmap Blank(int width = 16, int height = 16) => new Bitmap(width, height);

        internal static Bitmap arrowDown => Blank();
        internal static Bitmap arrowUp => Blank();
        internal static Bitmap checkmark => Blank();
        internal static Bitmap BlueArrowBottomRight => Blank(15, 16);
        internal static Bitmap ReadingGlass_16x16 => Blank();
        internal static Bitmap DeleteCross_16x16 => Blank();
        internal static Bitmap DeleteCrossB_16x16 => Blank();
        internal static Bitmap OpenFile_16x16 => Blank();
        internal static Bitmap Booklet => Blank();
        internal static Bitmap Document => Blank();
        internal static Bitmap Teacher => Blank();
        internal static Bitmap TeacherGroup => Blank();
        internal static Bitmap Student => Blank();
        internal static Bitmap Room => Blank();
        internal static Bitmap RoomGroup => Blank();
        internal static Bitmap Corridor => Blank();
        internal static Bitmap ClassImage => Blank();
        internal static Bitmap Department => Blank();
        internal static Bitmap Description => Blank();
        internal static Bitmap AbsenceReason => Blank();
        internal static Bitmap ReductionReason => Blank();
        internal static Bitmap LessonSequence => Blank();
        internal static Bitmap LessonGroup => Blank();
        internal static Bitmap Chain => Blank();
        internal static Bitmap BookBlue => Blank();
        internal static Bitmap Unterricht => Blank();
        /// <summary>The move icon GpCursor draws left of the drag text.</summary>
        internal static Bitmap SizeAllCursor => Blank(20, 20);
    }
}
