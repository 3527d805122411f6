using System;
using System.Windows.Forms;
using System.Drawing;

using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// Repräsentiert einen IRoom
    /// </summary>
     public class RoomItem: ComboBoxItemDefault, IComboBoxItem
    {

        #region Attributes

        /// <summary>
        /// Bildet das Element für diese Liste ab
        /// </summary>
        private IRoom _aRoom;

        #endregion

        #region ComboBoxItem Members

        /// <summary>
        /// Farbe "Available", wenn kein Slots übergeben wurden
        /// </summary>
        protected Color _BackColor;
        
        /// <summary>
        /// Hintergrundfarbe des Raumes
        /// </summary>
        /// <returns></returns>
        public override System.Drawing.Color BackColor
        {
            get
            {
                // Without slots the stored colour is returned and no availability check is made.
                if (Slots == null) return _BackColor;

                foreach (ScheduleSlot slot in Slots)
                {
                    // Red if the room is unavailable in any one slot; there is no standby colour.
                    if (!(_aRoom as ISchedulableResource).IsAvailable(slot)) return Color.Red;
                }

                return _BackColor;
            }
            set
            {
                // Only the base colour is stored; the getter may replace it with red.
                _BackColor = value;
            }
        }

        /// <summary>
        /// Gibt ein Bild des Elementes zurück
        /// </summary>
        /// <returns></returns>
        public override System.Drawing.Image GetImage()
        {
            return ( RoomImage );
        }

        /// <summary>
        /// Gibt das Element zurück.
        /// </summary>
        /// <returns></returns>
        public override object GetOrigin()
        {
            return _aRoom;
        }

        /// <summary>
        /// Setzt das Element.
        /// </summary>
        /// <returns></returns>
        public override void SetOrigin(object o)
        {
            _aRoom = (IRoom)o;
        }

        /// <summary>
        /// Gibt den Typen der zugeschriebenen Datenbankidentity zurück
        /// </summary>
        /// <returns></returns>
        public override System.Type GetOriginType()
        {
            return (typeof(IRoom));
        }

        #endregion

    }
}
