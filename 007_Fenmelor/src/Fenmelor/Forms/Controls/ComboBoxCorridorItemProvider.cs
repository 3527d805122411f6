/*
 * Turns one corridor, or each corridor in a sequence, into a combo box item of the corridor type
 * and serves these items through IComboBoxItemProvider. The list is filled once, in the
 * constructor, and Items returns it unfiltered.
 */
using System.Collections.Generic;
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    public class ComboBoxCorridorItemProvider : IComboBoxItemProvider
    {
        private readonly List<CorridorItem> _corridor;

        public ComboBoxCorridorItemProvider(ICorridor aCorridor)
        {
            _corridor = new List<CorridorItem>();
            var newItem = new CorridorItem();
            // Name, colors and sort key are read from the corridor only here, when the item is
            // built; the item does not read them again later.
            newItem.Name = aCorridor.Name;
            newItem.LongName = aCorridor.LongName;
            newItem.BackColor = aCorridor.BackColor;
            newItem.ForeColor = aCorridor.ForeColor;
            newItem.SetOrigin(aCorridor);
            newItem.SortKey = aCorridor.SortKey;
            newItem.TypeKey = CooleComboBoxItemTypeEnum.TypeCorridor;
            _corridor.Add(newItem);
        }

        public ComboBoxCorridorItemProvider(IEnumerable<ICorridor> corridors)
        {
            _corridor = new List<CorridorItem>();
            // An empty sequence leaves the list empty, while a null sequence makes the foreach
            // throw a NullReferenceException.
            foreach (ICorridor aCorridor in corridors)
            {
                var newItem = new CorridorItem();
                newItem.Name = aCorridor.Name;
                newItem.LongName = aCorridor.LongName;
                newItem.BackColor = aCorridor.BackColor;
                newItem.ForeColor = aCorridor.ForeColor;
                newItem.SetOrigin(aCorridor);
                newItem.SortKey = aCorridor.SortKey;
                newItem.TypeKey = CooleComboBoxItemTypeEnum.TypeCorridor;
                _corridor.Add(newItem);
            }
        }

        /// <summary>
        /// Explicit implementation, so Items can be reached only through an IComboBoxItemProvider
        /// reference; it returns the internal list itself, not a copy.
        /// </summary>
        IEnumerable<IComboBoxItem> IComboBoxItemProvider.Items
        {
            get { return _corridor; }
        }
    }
}
