using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// Repräsentiert einen StudentGroup
    /// </summary>
     public class StudentGroupItem: ComboBoxItemDefault, IComboBoxItem
    {

        #region Attributes

        /// <summary>
        /// Bildet das Element für diese Liste ab
        /// </summary>
        private IStudentGroup _aStudentGroup;

        #endregion



        #region IComboBoxItem Members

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
            return _aStudentGroup;
        }

        /// <summary>
        /// Setzt das Element.
        /// </summary>
        /// <returns></returns>
        public override void SetOrigin(object o)
        {
            _aStudentGroup = (IStudentGroup)o;
        }

        /// <summary>
        /// Gibt den Typen der zugeschriebenen Datenbankidentity zurück
        /// </summary>
        /// <returns></returns>
        public override System.Type GetOriginType()
        {
            return (typeof(IStudentGroup));
        }

        #endregion

        #region 
        
        /// <summary>
        /// zeigt die Übereinstimmung dieses Items mit den gegebenen Klassen und/oder dem gegebenen Fach
        /// </summary>
        /// <param name="classes"></param>
        /// <param name="subject"></param>
        /// <returns></returns>
        public bool Matches(IEnumerable<IClass> classes, ISubject subject)
        {
            // A given subject must be the group's own subject; a null subject skips this test.
            if ((subject != null) && (subject != _aStudentGroup.Subject))
                return false;

            IEnumerable<IClass> ownClasses = this._aStudentGroup.Classes;

            // A null or empty class filter, or one whose first entry is null, matches every group.
            if (!(classes != null && classes.FirstOrDefault() != null))
                return true;

            // True only if all of the group's classes are in the filter; a group with no classes
            // passes.
            return (ownClasses.All(cl => classes.Contains(cl)));
        }

        #endregion

        /// <summary>
        /// zeigt die Übereinstimmung dieses Items mit dem gegebenen String
        /// </summary>
        /// <param name="pattern"></param>
        /// <returns></returns>
        public override bool Matches(string pattern)
        {
            // Unlike the base class, only Name is searched and LongName is ignored.
            if (Name.ToUpper().Contains(pattern.ToUpper()))
                return true;
            return false;
        }
    }
}
