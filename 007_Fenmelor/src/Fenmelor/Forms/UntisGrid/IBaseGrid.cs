/*
 * Lets a grid be given its GridInfo through a write-only property.
 */
namespace Fenmelor.Forms.UntisGrid
{
    public interface IBaseGrid
    {
        GridInfo GridInfo { set; }
    }
}
