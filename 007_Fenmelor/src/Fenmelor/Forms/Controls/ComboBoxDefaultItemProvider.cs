/*
 * Turns data-model elements into plain ComboBoxItemDefault entries tagged as the blank type,
 * copying name, long name, colors and sort key and keeping the element itself as the origin. The
 * base item has no image and no slots, and its GetOriginType returns null, so these items carry
 * only text, colors and the origin object. The list-taking constructor drops null elements, so
 * Items may hold fewer entries than were passed.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    public class ComboBoxDefaultItemProvider : IComboBoxItemProvider
    {
        #region private data

        /// <summary>
        /// Klasse, welche die ausgegebenen Elemente enthält
        /// </summary>
        private IEnumerable<ComboBoxItemDefault> _items;

        #endregion

        #region Constructors

        /// <summary>
        /// erzeugt diese Klasse
        /// </summary>
        /// <param name="aElement"></param>
        public ComboBoxDefaultItemProvider(IElement aElement)
        {
            _items = new List<ComboBoxItemDefault>();
            ComboBoxItemDefault newClassItem = new ComboBoxItemDefault();
            newClassItem.Name = aElement.Name;
            newClassItem.LongName = aElement.LongName;
            newClassItem.BackColor = aElement.BackColor;
            newClassItem.ForeColor = aElement.ForeColor;
            // The base SetOrigin stores the element as a plain object without any cast, so any
            // IElement is accepted as origin.
            newClassItem.SetOrigin(aElement);
            newClassItem.SortKey = aElement.SortKey;
            newClassItem.TypeKey = CooleComboBoxItemTypeEnum.TypeBlank;

            ((List<ComboBoxItemDefault>)_items).Add(newClassItem);

        }

        /// <summary>
        /// erzeugt diese Klasse
        /// </summary>
        /// <param name="elements"></param>
        public ComboBoxDefaultItemProvider(IEnumerable<IElement> elements)
        {
            _items = new List<ComboBoxItemDefault>();

            foreach (IElement elem in elements)
            {
                // Null entries are skipped rather than turned into items, so three elements with
                // one null give two items in input order.
                if (elem != null)
                {
                    ComboBoxItemDefault newElemItem = new ComboBoxItemDefault();
                    newElemItem.Name = elem.Name;
                    newElemItem.LongName = elem.LongName;
                    newElemItem.BackColor = elem.BackColor;
                    newElemItem.ForeColor = elem.ForeColor;
                    newElemItem.SetOrigin(elem);
                    newElemItem.SortKey = elem.SortKey;
                    newElemItem.TypeKey = CooleComboBoxItemTypeEnum.TypeBlank;

                    ((List<ComboBoxItemDefault>)_items).Add(newElemItem);
                }
            }
        }
        #endregion

        #region IComboBoxItemProvider Members
        /// <summary>
        /// gibt die Liste der erzeugten Objekte wieder
        /// </summary>
        IEnumerable<IComboBoxItem> IComboBoxItemProvider.Items
        {
            // Returns the same list instance on every call, in the order the items were added.
            get { return _items; }
        }

        #endregion
    }
}
