using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Fenmelor.DataModel;


namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// Repräsentiert einen ITeacher
    /// </summary>
     public class TeacherItem: ComboBoxItemDefault, IComboBoxItem
    {

        #region Attributes

        /// <summary>
        /// Bildet das Element für diese Liste ab
        /// </summary>
        private ITeacher _aTeacher;

        #endregion

        #region ComboBoxItem Members

        /// <summary>
        /// Farbe "Available", wenn kein Slots übergeben wurden
        /// </summary>
        protected Color _BackColor;
        
        /// <summary>
        /// Hintergrundfarbe des Lehrers
        /// </summary>
        /// <returns></returns>
        public override System.Drawing.Color BackColor
        {
            get
            {
                // Without slots the stored colour is returned and no availability check is made.
                if (Slots == null) return _BackColor;

                // Standby is checked over all slots before availability, so a teacher who is on
                // standby in one slot and unavailable in another shows yellow, not red.
                foreach (ScheduleSlot slot in Slots)
                {
                    if (_aTeacher.IsStandby(slot))
                        return Color.Yellow;
                }

                foreach (ScheduleSlot slot in Slots)
                {
                    // Red if the teacher is unavailable in any one slot; all slots must be free to
                    // keep the stored colour.
                    if (!(_aTeacher as ISchedulableResource).IsAvailable(slot)) return Color.Red;
                }

                return _BackColor;
            }
            set
            {
                // Only the base colour is stored; the getter may replace it with yellow or red.
                _BackColor = value;
            }
        }


        /// <summary>
        /// Gibt ein Bild des Elementes zurück
        /// </summary>
        /// <returns></returns>
        public override System.Drawing.Image GetImage()
        {
            return (TeacherImage);
        }

        /// <summary>
        /// Gibt das Element zurück.
        /// </summary>
        /// <returns></returns>
        public override object GetOrigin()
        {
            return _aTeacher;
        }

        /// <summary>
        /// Setzt das Element.
        /// </summary>
        /// <returns></returns>
        public override void SetOrigin(object o)
        {
            _aTeacher = (ITeacher)o;
        }

        /// <summary>
        /// Gibt den Typen der zugeschriebenen Datenbankidentity zurück
        /// </summary>
        /// <returns></returns>
        public override System.Type GetOriginType()
        {
            return (typeof(ITeacher));
        }

        #endregion

        #region Matching mit Subject

        /// <summary>
        /// zeigt die Übereinstimmung dieses Items mit den gegebenen Subjekten
        /// </summary>
        /// <param name="subjects"></param>
        /// <returns></returns>
        public bool Matches(IEnumerable<ISubject> subjects)
        {
            List<ISubject> teacherSubjects = new List<ISubject>();

            // Only the direct Subject of each qualification is collected, so a qualification with
            // no subject adds null to the list.
            foreach (ITeacherQualification tq in _aTeacher.Qualifications)
            { 
                teacherSubjects.Add(tq.Subject);
            }

            ISubject ss = subjects.FirstOrDefault();

            // An empty subject filter matches every teacher.
            if (ss == null)
            {
                return true;
            }

            // True only if every subject of the teacher is in the filter. A teacher with no
            // qualifications passes any filter, and a null subject from a qualification fails
            // unless the filter holds null.
            return teacherSubjects.All(subject => subjects.Contains(subject));
        }

        #endregion
    }
}
