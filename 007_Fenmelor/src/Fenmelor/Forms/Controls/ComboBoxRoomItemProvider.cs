/*
 * Wraps rooms as room-typed combo box items through four constructors: a single room or a
 * sequence, each with or without schedule slots. Every constructor copies names, colors and sort
 * key and links the item to its room via SetOrigin. The slot variants also hand the slots to each
 * item through SetScheduleSlots. Items returns the built list without any filtering.
 */
using System.Collections.Generic;
using Fenmelor.DataModel;
using Fenmelor.Forms.Controls;

namespace Fenmelor.Forms.Controls
{
    public class ComboBoxRoomItemProvider : IComboBoxItemProvider
    {
        private readonly List<RoomItem> _room;

        /// <summary>
        /// Without slots, SetScheduleSlots is never called for this item.
        /// </summary>
        public ComboBoxRoomItemProvider(IRoom aRoom)
        {
            _room = new List<RoomItem>();
            var newItem = new RoomItem();
            newItem.Name = aRoom.Name;
            newItem.LongName = aRoom.LongName;
            newItem.BackColor = aRoom.BackColor;
            newItem.ForeColor = aRoom.ForeColor;
            newItem.SetOrigin(aRoom);
            newItem.SortKey = aRoom.SortKey;
            newItem.TypeKey = CooleComboBoxItemTypeEnum.TypeRoom;
            _room.Add(newItem);
        }

        public ComboBoxRoomItemProvider(IEnumerable<IRoom> rooms)
        {
            _room = new List<RoomItem>();
            // One item per room, in enumeration order; a null sequence throws a
            // NullReferenceException at the foreach.
            foreach (IRoom aRoom in rooms)
            {
                var newItem = new RoomItem();
                newItem.Name = aRoom.Name;
                newItem.LongName = aRoom.LongName;
                newItem.BackColor = aRoom.BackColor;
                newItem.ForeColor = aRoom.ForeColor;
                newItem.SetOrigin(aRoom);
                newItem.SortKey = aRoom.SortKey;
                newItem.TypeKey = CooleComboBoxItemTypeEnum.TypeRoom;
                _room.Add(newItem);
            }
        }
        /// <summary>
        /// Same as the single-room constructor, plus the call that attaches the slots.
        /// </summary>
        public ComboBoxRoomItemProvider(IRoom aRoom, IEnumerable<ScheduleSlot> slots)
        {
            _room = new List<RoomItem>();

            var newItem = new RoomItem();
            newItem.Name = aRoom.Name;
            newItem.LongName = aRoom.LongName;
            newItem.BackColor = aRoom.BackColor;
            newItem.ForeColor = aRoom.ForeColor;
            newItem.SetOrigin(aRoom);
            newItem.SortKey = aRoom.SortKey;
            newItem.TypeKey = CooleComboBoxItemTypeEnum.TypeRoom;
            // The slots go in after the other fields are set; this code passes the sequence on as
            // given, without copying it.
            newItem.SetScheduleSlots(slots);
            _room.Add(newItem);
        }

        public ComboBoxRoomItemProvider(IEnumerable<IRoom> rooms, IEnumerable<ScheduleSlot> slots)
        {
            _room = new List<RoomItem>();
            // Every room in this loop receives the same slots sequence object, so all items are
            // handed one shared sequence.
            foreach (IRoom aRoom in rooms)
            {
                var newItem = new RoomItem();
                newItem.Name = aRoom.Name;
                newItem.LongName = aRoom.LongName;
                newItem.BackColor = aRoom.BackColor;
                newItem.ForeColor = aRoom.ForeColor;
                newItem.SetOrigin(aRoom);
                newItem.SortKey = aRoom.SortKey;
                newItem.TypeKey = CooleComboBoxItemTypeEnum.TypeRoom;
                newItem.SetScheduleSlots(slots);
                _room.Add(newItem);
            }
        }

        /// <summary>
        /// Returns the internal list itself through the explicit interface member.
        /// </summary>
        IEnumerable<IComboBoxItem> IComboBoxItemProvider.Items
        {
            get { return _room; }
        }
    }

}
