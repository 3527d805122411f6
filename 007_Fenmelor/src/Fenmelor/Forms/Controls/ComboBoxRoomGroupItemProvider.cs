/*
 * Builds room group combo box items from one room group or a sequence of them, copying names,
 * colors and sort key and linking each item to its source via SetOrigin. The list is fixed after
 * construction, and Items returns it unfiltered.
 */
using System.Collections.Generic;
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    public class ComboBoxRoomGroupItemProvider : IComboBoxItemProvider
    {
        private readonly List<RoomGroupItem> _roomGroup;

        public ComboBoxRoomGroupItemProvider(IRoomGroup aRoomGroup)
        {
            _roomGroup = new List<RoomGroupItem>();
            var newItem = new RoomGroupItem();
            // Values are read from the room group once, here; the item is not refreshed if the
            // group changes later.
            newItem.Name = aRoomGroup.Name;
            newItem.LongName = aRoomGroup.LongName;
            newItem.BackColor = aRoomGroup.BackColor;
            newItem.ForeColor = aRoomGroup.ForeColor;
            newItem.SetOrigin(aRoomGroup);
            newItem.SortKey = aRoomGroup.SortKey;
            newItem.TypeKey = CooleComboBoxItemTypeEnum.TypeRoomGroup;
            _roomGroup.Add(newItem);
        }

        public ComboBoxRoomGroupItemProvider(IEnumerable<IRoomGroup> roomGroups)
        {
            _roomGroup = new List<RoomGroupItem>();
            // Each group in the sequence yields one item, in order; a null sequence throws a
            // NullReferenceException, and an empty one leaves the list empty.
            foreach (IRoomGroup aRoomGroup in roomGroups)
            {
                var newItem = new RoomGroupItem();
                newItem.Name = aRoomGroup.Name;
                newItem.LongName = aRoomGroup.LongName;
                newItem.BackColor = aRoomGroup.BackColor;
                newItem.ForeColor = aRoomGroup.ForeColor;
                newItem.SetOrigin(aRoomGroup);
                newItem.SortKey = aRoomGroup.SortKey;
                newItem.TypeKey = CooleComboBoxItemTypeEnum.TypeRoomGroup;
                _roomGroup.Add(newItem);
            }
        }

        /// <summary>
        /// Visible only through IComboBoxItemProvider; the same internal list is returned on each
        /// call.
        /// </summary>
        IEnumerable<IComboBoxItem> IComboBoxItemProvider.Items
        {
            get { return _roomGroup; }
        }
    }
}
