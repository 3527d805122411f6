/*
 * Lists seven kinds of collection change, from Add to Move.
 */
namespace Fenmelor.DataModel.Deprecated
{
    public enum CollectionChangedAction
    {
        Add,
        Append,
        Remove,
        RemoveAll,
        Insert,
        Replace,
        Move
    }
}
