using System;
using System.Windows.Forms;
using System.Drawing;

using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// Repräsentiert eine IDescription
    /// </summary>
     public class DescriptionItem: ComboBoxItemDefault, IComboBoxItem
    {

        #region Attributes

        /// <summary>
        /// Bildet das Element für diese Liste ab
        /// </summary>
        private IDescription _aDescription;

        #endregion

        #region ComboBoxItem Members

        /// <summary>
        /// Gibt ein Bild des Elementes zurück
        /// </summary>
        /// <returns></returns>
        public override System.Drawing.Image GetImage()
        {
            // Every description item shows the shared DescriptionImage.
            return ( DescriptionImage );
        }

        /// <summary>
        /// Gibt das Element zurück.
        /// </summary>
        /// <returns></returns>
        public override object GetOrigin()
        {
            // Returns the description set by SetOrigin, or null before it is called.
            return _aDescription;
        }

        /// <summary>
        /// Setzt das Element.
        /// </summary>
        /// <returns></returns>
        public override void SetOrigin(object o)
        {
            // Throws InvalidCastException for anything but an IDescription or null.
            _aDescription = (IDescription)o;
        }

        /// <summary>
        /// Gibt den Typen der zugeschriebenen Datenbankidentity zurück
        /// </summary>
        /// <returns></returns>
        public override System.Type GetOriginType()
        {
            // Reports IDescription whether or not a value has been set.
            return (typeof(IDescription));
        }

        #endregion
    }
}
