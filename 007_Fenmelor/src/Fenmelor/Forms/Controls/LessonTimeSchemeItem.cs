using System;
using System.Windows.Forms;
using System.Drawing;

using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// Repräsentiert ein ILessonTimeScheme
    /// </summary>
     public class LessonTimeSchemeItem: ComboBoxItemDefault, IComboBoxItem
    {

        #region Attributes

        /// <summary>
        /// Bildet das Element für diese Liste ab
        /// </summary>
        private ILessonTimeScheme _aLessonTimeScheme;


        #endregion

        #region ComboBoxItem Members

        /// <summary>
        /// Gibt ein Bild des Elementes zurück
        /// </summary>
        /// <returns></returns>
        public override System.Drawing.Image GetImage()
        {
            // Time schemes share the LessonGroupImage icon; there is no image of their own.
            return ( LessonGroupImage );
        }

        /// <summary>
        /// Gibt das Element zurück.
        /// </summary>
        /// <returns></returns>
        public override object GetOrigin()
        {
            // Returns the time scheme set by SetOrigin, or null before it is called.
            return _aLessonTimeScheme;
        }

        /// <summary>
        /// Setzt das Element.
        /// </summary>
        /// <returns></returns>
        public override void SetOrigin(object o)
        {
            // Throws InvalidCastException for anything but an ILessonTimeScheme or null.
            _aLessonTimeScheme = (ILessonTimeScheme)o;
        }

        /// <summary>
        /// Gibt den Typen der zugeschriebenen Datenbankidentity zurück
        /// </summary>
        /// <returns></returns>
        public override System.Type GetOriginType()
        {
            // Reports ILessonTimeScheme whether or not a value has been set.
            return (typeof(ILessonTimeScheme));
        }

        #endregion

    }
}
