/*
 * Delegate signature taking a sender and CellEventArgs, named for column-resize notifications.
 */
namespace Fenmelor.Forms.UntisGrid
{
    public delegate void AfterResizeColumn(object sender, CellEventArgs e);
}
