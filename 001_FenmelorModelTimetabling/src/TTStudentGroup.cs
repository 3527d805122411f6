using Fenmelor.Model.Administration;
using System.Collections.Generic;
using System.Drawing;

namespace Fenmelor.Model.Timetabling
{
    /// <summary>
    /// Represents a timetable student group. Used for class outlier groups and for course groups.
    /// When defined as the class outlier groups, the investigative studies might be regrouped.
    /// </summary>
    public sealed class TTStudentGroup :
        ITTStudentGroup,
        IEntity,
        IElement
    {
        /// <summary>
        /// Student group identity is its Name: Equals and GetHashCode use only Name.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Classes from which this student group is derived. May be the same class, if this class
        /// is very large and is split up for the lesson in two groups.
        /// </summary>
        public HashSet<ITTClass> Classes { get; set; } = new HashSet<ITTClass>();
        /// <summary>
        /// Read-only view of the source classes for ITTStudentGroup callers.
        /// </summary>
        IEnumerable<ITTClass> ITTStudentGroup.Classes { get { return Classes; } }
        /// <summary>
        /// Students of the student group.
        /// </summary>
        public HashSet<ITTStudent> Students { get; set; } = new HashSet<ITTStudent>();
        /// <summary>
        /// Read-only view of the students for ITTStudentGroup callers.
        /// </summary>
        IEnumerable<ITTStudent> ITTStudentGroup.Students { get { return Students; } }
        #region IElement
        public string Name { get; set; }
        public string LongName { get; set; }
        public Color? BackColor { get; set; }
        public Color? ForeColor { get; set; }
        public int SortKey { get; set; }
        public bool Printable { get; set; }
        public bool Marked { get; set; }
        #endregion
        #region Methods

        /// <summary>
        /// Equal to any ITTStudentGroup with the same name; Name must not be null.
        /// </summary>
        public override bool Equals(object obj)
        {
            ITTStudentGroup c = obj as ITTStudentGroup;
            return c != null && Name.Equals(c.Name);
        }

        /// <summary>
        /// Name hash keeps equal groups together; renaming a group stored in a set breaks lookup.
        /// </summary>
        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }

        #endregion
        #region IEntity
        public bool Valid { get; set; } = true;
        #endregion
    }
}
