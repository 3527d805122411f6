/*
 * Two enums: horizontal alignment choices, and which border directions apply.
 */
namespace Fenmelor.Forms.UntisGrid
{
    public enum AlignmentSettings
    {
        Left,
        Center,
        Right
    }

    public enum BorderDirection
    {
        Both,
        Horizontal,
        Vertical
    }
}
