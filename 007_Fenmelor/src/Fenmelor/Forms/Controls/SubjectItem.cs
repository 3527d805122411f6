using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// Repräsentiert einen Subject
    /// </summary>
     public class SubjectItem: ComboBoxItemDefault, IComboBoxItem
    {

        #region Attributes

        /// <summary>
        /// Bildet das Element für diese Liste ab
        /// </summary>
        private ISubject _aSubject;
        
        #endregion

        #region ComboBoxItem Members

        /// <summary>
        /// Gibt ein Bild des Elementes zurück
        /// </summary>
        /// <returns></returns>
        public override System.Drawing.Image GetImage()
        {
            return ( BookBlueImage );
        }

        /// <summary>
        /// Gibt das Element zurück.
        /// </summary>
        /// <returns></returns>
        public override object GetOrigin()
        {
            return _aSubject;
        }

        /// <summary>
        /// Setzt das Element.
        /// </summary>
        /// <returns></returns>
        public override void SetOrigin(object o)
        {
            _aSubject = (ISubject)o;
        }

        /// <summary>
        /// Gibt den Typen der zugeschriebenen Datenbankidentity zurück
        /// </summary>
        /// <returns></returns>
        public override System.Type GetOriginType()
        {
            return (typeof(ISubject));
        }

        #endregion


        #region Matching mit Teacher

        /// <summary>
        /// zeigt die Übereinstimmung dieses Items mit dem gegebenen Lehrer
        /// </summary>
        /// <param name="teacher"></param>
        /// <returns></returns>
        public bool Matches(ITeacher teacher)
        {
            List<ISubject> teachersubjects = new List<ISubject>();

            foreach (ITeacherQualification qual in teacher.Qualifications)
            {
                // A qualification with no subject but a subject group counts as every subject in
                // that group. A null SubjectGroup is not equal to "" and also takes this path.
                if (qual.Subject == null && qual.SubjectGroup != "")
                {
                    foreach (ISubject subject in qual.GetSubjectsInSubjectGroup())
                    {
                        if (!teachersubjects.Contains(subject))
                        {
                            teachersubjects.Add(subject);
                        }
                    }
                    // Skips the add below, so a group qualification never puts null into the list.
                    continue;
                }

                // A qualification with neither subject nor group reaches this point and adds null
                // once.
                if (!teachersubjects.Contains(qual.Subject))
                {
                    teachersubjects.Add(qual.Subject);
                }
            }

            // Subjects the teacher already teaches in lessons count as well as formal
            // qualifications.
            foreach (ISchedulingUnit lesson in (teacher as ISchedulableResource).GetLessons())
            {
                foreach (ISubject subject in lesson.GetSubjects())
                {
                    if(!teachersubjects.Contains(subject))
                        teachersubjects.Add(subject);
                }
            }

            // An empty list, or one whose first entry is null, matches every subject.
            if (teachersubjects.FirstOrDefault() == null)
                return true;

            // Uses the list's equality check, so the wrapped subject must be the same instance or
            // compare equal.
            return (teachersubjects.Contains(_aSubject));
        }
        #endregion
    }
}
