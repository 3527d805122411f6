using System;
using System.Windows.Forms;
using System.Drawing;

using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// Repräsentiert eine IDepartment
    /// </summary>
     public class DepartmentItem: ComboBoxItemDefault, IComboBoxItem
    {

        #region Attributes

        /// <summary>
        /// Bildet das Element für diese Liste ab
        /// </summary>
        private IDepartment _aDepartment;

        #endregion

        #region ComboBoxItem Members

        /// <summary>
        /// Gibt ein Bild des Elementes zurück
        /// </summary>
        /// <returns></returns>
        public override System.Drawing.Image GetImage()
        {
            // Every department item shows the shared DepartmentImage.
            return ( DepartmentImage );
        }

        /// <summary>
        /// Gibt das Element zurück.
        /// </summary>
        /// <returns></returns>
        public override object GetOrigin()
        {
            // Returns the department set by SetOrigin, or null before it is called.
            return _aDepartment;
        }

        /// <summary>
        /// Setzt das Element.
        /// </summary>
        /// <returns></returns>
        public override void SetOrigin(object o)
        {
            // Throws InvalidCastException for anything but an IDepartment or null.
            _aDepartment = (IDepartment)o;
        }

        /// <summary>
        /// Gibt den Typen der zugeschriebenen Datenbankidentity zurück
        /// </summary>
        /// <returns></returns>
        public override System.Type GetOriginType()
        {
            // Reports IDepartment whether or not a value has been set.
            return (typeof(IDepartment));
        }

        #endregion

    }
}
