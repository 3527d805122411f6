using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Drawing;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// Gibt ein beliebiges IElement für die Verwendung in einer Liste wieder. 
    /// </summary>
    public class ComboBoxItemDefault: IComboBoxItem
    {

        /// <summary>
        /// Bildet das Element für diese Liste ab
        /// </summary>
        private object _aObject;

        #region IComboBoxItem Members

        /// <summary>
        /// kurzer Name dieses Items
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// voller Name dieses Items
        /// </summary>
        public string LongName { get; set; }

        /// <summary>
        /// Hintergrundfarbe dieses Items
        /// </summary>
        public virtual System.Drawing.Color BackColor{get;set;}

        /// <summary>
        /// Vordergrundfarbe dieses Items
        /// </summary>
        public System.Drawing.Color ForeColor { get; set; }

        /// <summary>
        /// Sortierschlüssel (Klein nach groß) für die Anzeige der Liste gemäß der vorhandenen Liste der Elemente 
        /// </summary>
        public int SortKey { get; set; }

        /// <summary>
        /// Typenkennzeichnung für die Verwendung auf der Oberfläche (gibt die Typen der bildabbildenden Elemente wieder)
        /// </summary>
        public CooleComboBoxItemTypeEnum TypeKey { get; set; }

        /// <summary>
        /// gibt das Originalobjekt dieses Items wieder
        /// </summary>
        /// <returns></returns>
        public virtual object GetOrigin()
        {
            // Returns whatever was last passed to SetOrigin, or null if it was never called;
            // subclasses keep their own typed field instead.
            return _aObject;
        }

        /// <summary>
        /// setzt das Originalobjekt dieses Items
        /// </summary>
        /// <param name="o"></param>
        public virtual void SetOrigin(object o)
        {
            // No type check here, so any object is accepted; typed subclasses cast and throw
            // InvalidCastException on a wrong type.
            _aObject = o;
        }

        /// <summary>
        /// gibt ein Image für die Anzeige dieses Items wieder
        /// </summary>
        /// <returns></returns>
        public virtual System.Drawing.Image GetImage()
        {
            // The base item shows no icon; each typed subclass returns its own shared image.
            return null;
        }

        /// <summary>
        /// zeigt die Übereinstimmung dieses Items mit dem gegebenen String
        /// </summary>
        /// <param name="pattern"></param>
        /// <returns></returns>
        public virtual bool Matches(string pattern)
        {
            // Name and LongName are joined with a tab so one pattern cannot match across both,
            // e.g. "5a" + "Klasse" gives "5A\tKLASSE". Both sides are upper-cased, so the test
            // ignores case, and a null pattern throws.
            if ((Name + "\t" + LongName).ToUpper().Contains(pattern.ToUpper()))
                return true;
            return false;
        }

        /// <summary>
        /// vergibt die erste Ordnung auf der Basis eines gegebenen Filterstring
        /// </summary>
        /// <param name="pattern"></param>
        /// <returns></returns>
        public virtual Int32 Order1(string pattern)
        {
            // Zero-based position of the first case-insensitive match in "Name\tLongName", or -1
            // if there is none; a smaller value means an earlier match. An empty pattern gives 0.
            return (Name + "\t" + LongName).ToUpper().IndexOf(pattern.ToUpper());
        }

        /// <summary>
        /// vergibt die zweite Ordnung auf der Basis eines gegebenen Filterstring
        /// </summary>
        /// <param name="pattern"></param>
        /// <returns></returns>
        public virtual Int32 Order2(string pattern)
        {
            // Counts matching leading characters with case kept, e.g. "Ma" against
            // "Mathe\tMathematik" gives 2 and "ma" gives 0.
            return CountCaseSensitiveMatchings(pattern, Name + "\t" + LongName);
        }

        /// <summary>
        /// gibt den Text des "Hover"-Tooltips des Wertes wieder
        /// </summary>
        /// <returns></returns>
        public virtual string GetToolTipText()
        {
            // Null means the item shows no tooltip; LessonItem overrides this.
            return null;
        }

        /// <summary>
        /// Unterrichtseinheiten, welche (einzeln oder zusammen) als Basis dieses Items gelten können
        /// </summary>
        protected IEnumerable<DataModel.ScheduleSlot> Slots { get; set; }


        /// <summary>
        /// setzt die Slots dieses Items
        /// </summary>
        /// <param name="slots"></param>
        public virtual void SetScheduleSlots(IEnumerable<DataModel.ScheduleSlot> slots)
        {
            // The reference is stored as is and enumerated again on every BackColor read, so later
            // changes to the sequence change the colour.
            Slots = slots;
        }

        #endregion

        #region CountCaseSensitiveMatchings

        /// <summary>
        /// Returns the length of the common prefix of a and b, compared character by character with
        /// case kept. Comparing from the front of the shorter string keeps the index in range for
        /// both. Either string being null throws.
        /// </summary>
        protected static Int32 CountCaseSensitiveMatchings(string a, string b)
        {
            string longeststring;

            string shorteststring;

            Int32 countcharmatches = 0;

            if (a.Length >= b.Length)
            {
                longeststring = a;
                shorteststring = b;
            }
            else
            {
                longeststring = b;
                shorteststring = a;
            }

            for (int counter = 0; counter < shorteststring.Length; counter += 1)
            {
                // ToCharArray copies the whole string on each pass, so this loop is quadratic in
                // the prefix length.
                Char charlongest = longeststring.ToCharArray()[counter];
                Char charshortest = shorteststring.ToCharArray()[counter];

                // Stops at the first mismatch, so "abcx" and "abdx" give 2 and not 3.
                if (charlongest != charshortest) break;
                else
                    countcharmatches += 1;
            }
            return countcharmatches;
        }



        #endregion

        #region Images

        /// <summary>
        /// These images are loaded once per process and shared by every item, so callers must not
        /// dispose them.
        /// </summary>
        public static System.Drawing.Image TeacherImage = UntisFormsResource.Teacher;
        public static System.Drawing.Image BookBlueImage = UntisFormsResource.BookBlue;
        public static System.Drawing.Image ClassImageImage = UntisFormsResource.ClassImage;
        public static System.Drawing.Image ChainImage = UntisFormsResource.Chain;
        public static System.Drawing.Image UnterrichtImage = UntisFormsResource.Unterricht;
        public static System.Drawing.Image RoomImage = UntisFormsResource.Room;
        public static System.Drawing.Image RoomGroupImage = UntisFormsResource.RoomGroup;
        public static System.Drawing.Image StudentImage = UntisFormsResource.Student;
        public static System.Drawing.Image CorridorImage = UntisFormsResource.Corridor;
        public static System.Drawing.Image DepartmentImage = UntisFormsResource.Department;
        public static System.Drawing.Image LessonGroupImage = UntisFormsResource.LessonGroup;
        public static System.Drawing.Image LessonSequenceImage = UntisFormsResource.LessonSequence;
        public static System.Drawing.Image AbsenceReasonImage = UntisFormsResource.AbsenceReason;
        public static System.Drawing.Image DescriptionImage = UntisFormsResource.Description;
        public static System.Drawing.Image ReductionReasonImage = UntisFormsResource.ReductionReason;
        public static System.Drawing.Image TeacherGroupImage = UntisFormsResource.TeacherGroup;

        #endregion
        /// <summary>
        /// Gibt den Typen der zugeschriebenen Datenbankidentity zurück
        /// </summary>
        /// <returns></returns>
        public virtual System.Type GetOriginType()
        {
            // Null means the base item does not name its origin type; each subclass returns the
            // interface it wraps.
            return (null);
        }
    }
}
