/*
 * Wraps one or more strings into StringItem entries for a combo box, using each string both as the
 * displayed Name and as the origin. Every item gets an empty LongName, a white background, black
 * text, sort key 0 and the string type tag, so items differ only by their text. The list is built
 * once in the constructor and returned as is by Items.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    public class ComboBoxStringItemProvider : IComboBoxItemProvider
    {
        #region private data

        /// <summary>
        /// Klasse, welche die ausgegebenen Elemente enthält
        /// </summary>
        private IEnumerable<StringItem> _string;

        #endregion

        #region Constructors

        /// <summary>
        /// erzeugt diese Klasse
        /// </summary>
        /// <param name="aString"></param>
        public ComboBoxStringItemProvider(string aString)
        {
            _string = new List<StringItem>();
            StringItem newStringItem = new StringItem();
            newStringItem.Name = aString;
            // With an empty LongName, Matches and Order1 search only the name followed by a tab.
            // For example, pattern "ab" on Name "xab" gives the text "XAB\t", so Order1 returns 1.
            newStringItem.LongName = "";
            newStringItem.BackColor = Color.White;
            newStringItem.ForeColor = Color.Black;
            newStringItem.SetOrigin(aString);
            // All string items share sort key 0, so sorting by SortKey puts no order among them.
            newStringItem.SortKey = 0;
            newStringItem.TypeKey = CooleComboBoxItemTypeEnum.TypeString;
            ((List<StringItem>)_string).Add(newStringItem);
        }

        /// <summary>
        /// erzeugt diese Klasse
        /// </summary>
        /// <param name="strings"></param>
        public ComboBoxStringItemProvider(IEnumerable<string> strings)
        {
            _string = new List<StringItem>();

            // Strings keep their input order; duplicates become separate items with equal names
            // and origins.
            foreach (string s in strings)
            {
                StringItem newStringItem = new StringItem();
                newStringItem.Name = s;
                newStringItem.LongName = "";
                newStringItem.BackColor = Color.White;
                newStringItem.ForeColor = Color.Black;
                newStringItem.SetOrigin(s);
                newStringItem.SortKey = 0;
                newStringItem.TypeKey = CooleComboBoxItemTypeEnum.TypeString;
                ((List<StringItem>)_string).Add(newStringItem);

            }
        }

        #endregion

        #region IComboBoxItemProvider Members
        /// <summary>
        /// gibt die Liste der erzeugten Objekte wieder
        /// </summary>
        IEnumerable<IComboBoxItem> IComboBoxItemProvider.Items
        {
            get { return _string; }
        }

        #endregion
    }
}
