using System;
using System.Windows.Forms;
using System.Drawing;

using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// Repräsentiert eine IClass
    /// </summary>
     public class ClassItem: ComboBoxItemDefault
    {

        #region Attributes

        /// <summary>
        /// Bildet das Element für diese Liste ab
        /// </summary>
        private IClass _aClass;

        #endregion

        #region ComboBoxItem Members

        /// <summary>
        /// Farbe "Available", wenn kein Slots übergeben wurden
        /// </summary>
        protected Color _BackColor;



        /// <summary>
        /// Hintergrundfarbe der Klasse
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
                    // Red if the class is unavailable in any one slot. Unlike TeacherItem, there
                    // is no standby colour.
                    if (!(_aClass as ISchedulableResource).IsAvailable(slot)) return Color.Red;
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
            return ( ClassImageImage );
        }

        /// <summary>
        /// Gibt das Element zurück.
        /// </summary>
        /// <returns></returns>
        public override object GetOrigin()
        {
            return _aClass;
        }

        /// <summary>
        /// Setzt das Element.
        /// </summary>
        /// <returns></returns>
        public override void SetOrigin(object o)
        {
            _aClass = (IClass) o;
        }

        /// <summary>
        /// Gibt den Typen der zugeschriebenen Datenbankidentity zurück
        /// </summary>
        /// <returns></returns>
        public override System.Type GetOriginType()
        {
            return (typeof(IClass));
        }

        #endregion
    }
}
