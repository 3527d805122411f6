/*
 * Choices for showing a cell button only with focus, or always.
 */
namespace Fenmelor.Forms.UntisGrid
{
    public enum ShowCellButtonSettings
    {
        Focus,
        Always
    }
}
