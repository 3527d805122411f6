/*
 * Kinds of change that a collection notification can report.
 */
namespace Fenmelor.DataModel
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
