/*
 * Represents a scheduling unit in a combo box and shows the chain image when
 * IsAssociatedWithCoupling is set, otherwise the plain lesson image. Matches replaces the base
 * name search: the pattern is split on spaces, and every part must be found, ignoring case, in the
 * name of one of the unit's classes, subjects or teachers. A pattern that is a single number equal
 * to the unit's Id also matches. When the coupling flag is set, the tooltip is an HTML table with
 * one row per timetable lesson of the unit, giving teacher, classes and subject. SetOrigin must be
 * called before Matches or GetToolTipText, since both read the stored unit.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// Repräsentiert eine ILesson
    /// </summary>
     public class LessonItem:ComboBoxItemDefault
     {

        #region public properties & funktions

         /// <summary>
         /// Ist dieses Lesson einem (ehemaligen) Lessonsverbund zugehörig
         /// </summary>
         public bool IsAssociatedWithCoupling { get; set; }
         
        #endregion

        #region Attributes

        /// <summary>
        /// Bildet das Element für diese Liste ab
        /// </summary>
        private ISchedulingUnit _aLesson;

        #endregion

        #region ComboBoxItem Members

        /// <summary>
        /// Gibt ein Bild des Elementes zurück
        /// </summary>
        /// <returns></returns>
        public override System.Drawing.Image GetImage()
        {
            if (IsAssociatedWithCoupling) return (ChainImage);
            return (UnterrichtImage);
        }

        /// <summary>
        /// Gibt das Element zurück.
        /// </summary>
        /// <returns></returns>
        public override object GetOrigin()
        {
            return _aLesson;
        }

        /// <summary>
        /// Setzt das Element.
        /// </summary>
        /// <returns></returns>
        public override void SetOrigin(object o)
        {
            _aLesson = (ISchedulingUnit)o;
        }

        /// <summary>
        /// Gibt den Typen der zugeschriebenen Datenbankidentity zurück
        /// </summary>
        /// <returns></returns>
        public override System.Type GetOriginType()
        {
            return (typeof(ISchedulingUnit));
        }

        public override bool  Matches(string pattern)
        {
            // Splitting on a single space keeps empty parts, so two spaces in a row give an empty
            // part. Contains accepts the empty string, so that part counts as soon as the unit has
            // any class, subject or teacher.
            string[] aPatterns = pattern.Split(' ');
	        int nCountMatches=0;

            int id;

	        for (int i=0; i<aPatterns.Count();i++)
	        {
		        string sPattern = aPatterns[i];

                // Each part counts at most once, because the else-if chain stops at the first
                // category that hits. Example: "5a math" on a unit with class 5A and subject Math
                // gives two hits for two parts, so the method returns true.
                if (_aLesson.GetClasses().Where(c => (c.Name.ToUpper().Contains(sPattern.ToUpper()))).Any())
			        nCountMatches = nCountMatches + 1;
		        else if (_aLesson.GetSubjects().Where(t => (t.Name.ToUpper().Contains(sPattern.ToUpper()))).Any())
					nCountMatches = nCountMatches + 1;
		        else if (_aLesson.GetTeachers().Where(t => (t.Name.ToUpper().Contains(sPattern.ToUpper()))).Any())
                    nCountMatches = nCountMatches + 1;
	        }

            // The Id check runs only when there is exactly one part, so "17" matches a unit with
            // Id 17 even if no name contains 17, while "17 5a" needs both parts to hit names.
            if ((aPatterns.Count() == 1) && int.TryParse(aPatterns[0],out id) && (id == this._aLesson.Id))
                return true;

	        // All parts must hit; a single missed part makes the result false.
	        if (nCountMatches == aPatterns.Count()) return true;
	        return false;
        }

        /// <summary>
        /// gibt den Text des "Hover"-Tooltips des Wertes wieder
        /// </summary>
        /// <returns></returns>
        public override string GetToolTipText()
        {
            // Without the coupling flag no tooltip text is given, the same as in the base item.
            if (IsAssociatedWithCoupling)
            { 
                ISchedulingUnit l = this._aLesson;

                //lektionen suchen:
                string sTable1 = "";

                sTable1 += "<table>";
                sTable1 += "   <tr>";
                sTable1 += "       <td> <b>" + Lingua.LingNet.Instance.Txt(1902) + "</b>  </td>"; //lehrer
                sTable1 += "       <td> <b>" + Lingua.LingNet.Instance.Txt(6030) + "</b> </td>"; //klassen
                sTable1 += "       <td> <b>" + Lingua.LingNet.Instance.Txt(1904) + "</b></td>"; //fächer
                sTable1 += "   </tr>";

                // Each timetable lesson of the unit becomes one table row, in the order of the
                // collection.
                foreach (ILessonTT aLessonTT in l.LessonTTCollection)
                {
                    sTable1 += "   <tr>";
                    // A missing teacher still writes an empty cell, so that the three columns stay
                    // aligned.
                    if (aLessonTT.GetTeacher() != null)
                        sTable1 += "       <td> " + (aLessonTT.GetTeacher() as IElement).Name + " </td>";
                    else
                        sTable1 += "       <td></td>";

                    bool first = true;
                    // Collects the class names joined by commas; for example, classes 5A and 5B
                    // give "5A, 5B", and with no classes it stays empty.
                    string teacher = "";

                    if (aLessonTT.GetClasses().FirstOrDefault() != null)
                    {
                        foreach (IClass aClassTT in aLessonTT.GetClasses())
                        {
                            if (first)
                            {
                                first = false;
                                teacher = aClassTT.Name;
                            }
                            else
                            {
                                teacher += ", " + aClassTT.Name;
                            }
                        }

                    }

                    sTable1 += "       <td> " + teacher + " </td>";


                    // A null subject gives an empty cell, just like a missing teacher.
                    if (aLessonTT.Subject != null)
                        sTable1 += "       <td> " + aLessonTT.Subject.Name + " </td>";
                    else
                        sTable1 += "       <td></td>";
                    sTable1 += "   </tr>";

                }

                sTable1 += "</table>";

                // The result is a single HTML table string, and rendering it is left to whoever
                // shows the tooltip.
                return (sTable1);
            }
            return (null);
        }

        #endregion
    }
}
