/*
 * Carries data for combobox events and decides when the toolbar combobox shows its delete cross.
 * Finished-edit arguments hold the selected items, taken from a provider or from a given array.
 * Key-up arguments hold the released key and the current text, and hit-test info wraps one enum
 * value. CooleComboBoxToolbar overrides only the cross-icon rule.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Fenmelor.Forms.Controls.ComboBox
{
    public class CooleComboBoxFinishedEditEventArgs : EventArgs
    {
        public IComboBoxItem[] SelectedElements { get; protected set; }

        public CooleComboBoxFinishedEditEventArgs(IComboBoxItemProvider provider)
        {
            // ToArray takes a copy when the arguments are built, so later changes to the
            // provider's items are not reflected here.
            SelectedElements = provider.Items.ToArray();
        }

        public CooleComboBoxFinishedEditEventArgs(IComboBoxItem[] elements)
        {
            // Stored by reference, so the caller and these arguments share one array.
            SelectedElements = elements;
        }
    }
}

namespace Fenmelor.Forms.Controls
{

    public class CooleComboBoxKeyUpEditEventArgs : EventArgs
    {
        public Keys KeyCode { get; protected set; }
        public String Text { get; protected set; }

        public CooleComboBoxKeyUpEditEventArgs(Keys key, String text)
        {
            KeyCode = key;
            Text = text;
        }
    }

    public class CooleComboBoxHitTestInfo
    {
        public CooleComboBoxHitTestEnum Type { get; set; }

        public CooleComboBoxHitTestInfo(CooleComboBoxHitTestEnum type)
        {
            Type = type;
        }
    }

    public class CooleComboBoxToolbar : CooleComboBox
    {
        // Returns true if the delete cross icon should be displayed for the combobox
        protected override bool IsDeleteCrossIconToShow()
        {
            // When the cross is disabled, the result is false whatever the selection.
            if (PictureBoxCrossEnabled)
            {
                if (SelectionCount >= MinSelectCountDisplayCross)
                {
                    return true;
                }

                // Below the threshold, one selected timetable element filter still shows the
                // cross: with a threshold of 2, a single filter item returns true and any other
                // single item returns false.
                if (SelectionCount == 1)
                {
                    IComboBoxItem item = SelectedItems[0];
                    if (item != null && item.TypeKey == CooleComboBoxItemTypeEnum.TypeTimetableElementFilter)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
