/*
 * Contract for grids that accept a GridInfo through a set-only property.
 */
namespace Fenmelor.Forms.UntisGrid
{
    public interface IBaseGrid
    {
        GridInfo GridInfo { set; }
    }
}
