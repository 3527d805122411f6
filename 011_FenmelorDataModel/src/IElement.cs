/*
 * Display and ordering data of named elements; SortKey orders GetOrderedElements, and Name is what
 * the name lookups match.
 */
namespace Fenmelor.DataModel
{
    using System.Drawing;

    public interface IElement
    {
        string Name { get; }
        string LongName { get; }
        Color BackColor { get; }
        Color ForeColor { get; }
        int SortKey { get; }
        bool Printable { get; }
        IElement AllElements { get; }
    }
}
