/*
 * Declares the contract for items the combo box lists: two display names, colors, a sort key and a
 * CooleComboBoxItemTypeEnum tag, plus an origin object that GetOrigin and SetOrigin read and
 * replace. Matches, Order1 and Order2 each take a text pattern, and IComboBoxItemProvider hands a
 * whole sequence of items to a view at once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// Interface for comboboxitems
    /// </summary>
    public interface IComboBoxItem
    {
        // properties
        string Name{
            get;
            set;
        }
        string LongName{
            get;
            set;
        }
        Color BackColor{
            get;
            set;
        }
        Color ForeColor{
            get;
            set;
        }
        int SortKey{
            get;
            set;
        }
        CooleComboBoxItemTypeEnum TypeKey{
            get;
            set;
        }

        // methods
        Image GetImage();
        object GetOrigin();
        void SetOrigin(object o);
        bool Matches(string pattern);
        /// <summary>
        /// Order1 and Order2 both map a pattern to an int, so a caller can rank items by two
        /// separate keys for the same typed text.
        /// </summary>
        int Order1(string pattern);
        int Order2(string pattern);
        string GetToolTipText();
        void SetScheduleSlots(IEnumerable<ScheduleSlot> slots);
        Type GetOriginType();               // type of object, which can be cast into the to value
    }

    public interface IComboBoxItemProvider
    {
        IEnumerable<IComboBoxItem> Items { get; }
    }
}
