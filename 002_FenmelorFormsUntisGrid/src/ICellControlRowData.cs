/*
 * Contract for row data exposing its cell controls through a get-only dictionary property.
 */
namespace Fenmelor.Forms.UntisGrid
{
    public interface ICellControlRowData
    {
        CellControlsDictionary RowControls { get; }
    }
}
