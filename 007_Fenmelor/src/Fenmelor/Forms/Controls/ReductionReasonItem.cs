using System;
using System.Windows.Forms;
using System.Drawing;

using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// Repräsentiert einen ReductionReason
    /// </summary>
     public class ReductionReasonItem: ComboBoxItemDefault, IComboBoxItem
    {

        #region Attributes

        /// <summary>
        /// Bildet das Element für diese Liste ab
        /// </summary>
        private IReductionReason _aReductionReason;


        #endregion

        #region ComboBoxItem Members

        /// <summary>
        /// Gibt ein Bild des Elementes zurück
        /// </summary>
        /// <returns></returns>
        public override System.Drawing.Image GetImage()
        {
            // Every reduction reason item shows the shared ReductionReasonImage.
            return ( ReductionReasonImage );
        }

        /// <summary>
        /// Gibt das Element zurück.
        /// </summary>
        /// <returns></returns>
        public override object GetOrigin()
        {
            // Returns the reduction reason set by SetOrigin, or null before it is called.
            return _aReductionReason;
        }

        /// <summary>
        /// Setzt das Element.
        /// </summary>
        /// <returns></returns>
        public override void SetOrigin(object o)
        {
            // Throws InvalidCastException for anything but an IReductionReason or null.
            _aReductionReason = (IReductionReason)o;
        }

        /// <summary>
        /// Gibt den Typen der zugeschriebenen Datenbankidentity zurück
        /// </summary>
        /// <returns></returns>
        public override System.Type GetOriginType()
        {
            // Reports IReductionReason whether or not a value has been set.
            return (typeof(IReductionReason));
        }

        #endregion

    }
}
