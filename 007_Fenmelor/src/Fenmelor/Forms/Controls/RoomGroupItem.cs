using System;
using System.Windows.Forms;
using System.Drawing;

using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// Repräsentiert einen IRoomGroup
    /// </summary>
     public class RoomGroupItem: ComboBoxItemDefault, IComboBoxItem
    {

        #region Attributes

        /// <summary>
        /// Bildet das Element für diese Liste ab
        /// </summary>
        private IRoomGroup _aRoomGroup;

        #endregion

        #region ComboBoxItem Members

        /// <summary>
        /// Gibt ein Bild des Elementes zurück
        /// </summary>
        /// <returns></returns>
        public override System.Drawing.Image GetImage()
        {
            // Every room group item shows the shared RoomGroupImage.
            return ( RoomGroupImage );
        }

        /// <summary>
        /// Gibt das Element zurück.
        /// </summary>
        /// <returns></returns>
        public override object GetOrigin()
        {
            // Returns the room group set by SetOrigin, or null before it is called.
            return _aRoomGroup;
        }

        /// <summary>
        /// Setzt das Element.
        /// </summary>
        /// <returns></returns>
        public override void SetOrigin(object o)
        {
            // Throws InvalidCastException for anything but an IRoomGroup or null.
            _aRoomGroup = (IRoomGroup)o;
        }

        /// <summary>
        /// Gibt den Typen der zugeschriebenen Datenbankidentity zurück
        /// </summary>
        /// <returns></returns>
        public override System.Type GetOriginType()
        {
            // Reports IRoomGroup whether or not a value has been set.
            return (typeof(IRoomGroup));
        }

        #endregion

    }
}
