/*
 * Describes one named data field with an identifier, a text, an untyped value and drag text.
 */
namespace Fenmelor.PseudoDataModel
{
    public interface IDataField
    {
        int Identifier { get; }
        string Name { get; }
        string Text { get; set; }
        object Value { get; set; }
        string DragText { get; }
    }
}
