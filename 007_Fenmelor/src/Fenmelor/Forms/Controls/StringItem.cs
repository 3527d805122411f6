using System;
using System.Windows.Forms;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// Repräsentiert einen String
    /// </summary>
     public class StringItem: ComboBoxItemDefault
    {
        #region Attributes

        /// <summary>
        /// Bildet das Element für diese Liste ab
        /// </summary>
        private String _aString;

        #endregion

        #region ComboBoxItem Members

        /// <summary>
        /// Gibt das Element zurück.
        /// </summary>
        /// <returns></returns>
        public override object GetOrigin()
        {
            // Returns the string set by SetOrigin, not the base class field, which stays null.
            return _aString;
        }

        /// <summary>
        /// Setzt das Element.
        /// </summary>
        /// <returns></returns>
        public override void SetOrigin(object o)
        {
            // Throws InvalidCastException for anything but a string or null.
            _aString = (String)o;
        }

        /// <summary>
        /// Gibt den Typen der zugeschriebenen Datenbankidentity zurück
        /// </summary>
        /// <returns></returns>
        public override System.Type GetOriginType()
        {
            // Reports String whether or not a value has been set.
            return (typeof(String));
        }

        #endregion
    }
}
