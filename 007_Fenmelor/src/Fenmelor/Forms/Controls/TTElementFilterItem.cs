using System;
using System.Windows.Forms;
using System.Drawing;

using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// Repräsentiert einen TTElementFilter
    /// </summary>
     public class TTElementFilterItem : ComboBoxItemDefault, IComboBoxItem
    {

        #region Attributes

        /// <summary>
        /// Bildet das Element für diese Liste ab
        /// </summary>
        private ITTElementFilter _aTTElementFilter;

        #endregion

        #region ComboBoxItem Members

        /// <summary>
        /// Gibt ein Bild des Elementes zurück
        /// </summary>
        /// <returns></returns>
        public override System.Drawing.Image GetImage()
        {
            // Filter items have no icon, the same as the base class.
            return (null);
        }

        /// <summary>
        /// Gibt das Element zurück.
        /// </summary>
        /// <returns></returns>
        public override object GetOrigin()
        {
            // Returns the filter set by SetOrigin, or null before it is called.
            return _aTTElementFilter;
        }

        /// <summary>
        /// Setzt das Element.
        /// </summary>
        /// <returns></returns>
        public override void SetOrigin(object o)
        {
            // Throws InvalidCastException for anything but an ITTElementFilter or null.
            _aTTElementFilter = (ITTElementFilter)o;
        }

        /// <summary>
        /// Gibt den Typen der zugeschriebenen Datenbankidentity zurück
        /// </summary>
        /// <returns></returns>
        public override System.Type GetOriginType()
        {
            // Reports ITTElementFilter whether or not a value has been set.
            return (typeof(ITTElementFilter));
        }

        #endregion

    }
}
