/*
 * Declares the operations a combo box view offers: adding and removing whole provider sets or
 * single items, opening and closing the list, and editing the selection by index, by item, by
 * sequence or by string. Several setters take a bFilter flag, and PerformQuery runs a text query
 * while skipping the given excluded items.
 */
using System.Collections.Generic;

namespace Fenmelor.Forms.Controls
{
    public interface ICooleComboBoxView
    {
        string ComboBoxText { get; }

        void AddItems(IComboBoxItemProvider provider);
        void RemoveItem(IComboBoxItem e);

        void DropDown();
        void CloseUp();

        void AddOrRemoveSelectionItem(IComboBoxItem element);
        void AddSelectionItem(IComboBoxItem element);

        int FindItem(IComboBoxItemProvider provider);
        void RemoveSelectionItem(IComboBoxItem element);
        void SetSelectedIndex(int iSelect);
        void SetSelectedItem(IComboBoxItem element, bool bFilter);
        void SetSelectedItems(System.Collections.IEnumerable elements, bool bFilter);
        void SetSelectedItems(IEnumerable<IComboBoxItem> elements, bool bFilter);
        void SetSelectedItems(string strElements, bool bFilter);
        void ClearSelection();
        void UpdateSelectionText();
        void FinishEdit(bool bEscape = false);

        void PerformQuery( string strQuery,  List<IComboBoxItem> excluded);
        void InvalidateItems();
    }
}
