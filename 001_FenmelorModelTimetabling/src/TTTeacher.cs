using Fenmelor.FrameworkExtensions.Accounting;
using Fenmelor.Model.Administration;
using System.Collections.Generic;
using System.Drawing;

namespace Fenmelor.Model.Timetabling
{
    /// <summary>
    /// A timetable teacher. Timetable teachers have departments.
    /// </summary>
    public sealed class TTTeacher :
        ITTTeacher,
        IEntity,
        IElement
    {
        /// <summary>
        /// Teacher identity is its Name, not this Id; GetLessonTeachers and GetDateSchemeForTeacher
        /// depend on that equality.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Reference to the departments.
        /// </summary>
        public HashSet<ITTDepartment> Departments { get; set; } = new HashSet<ITTDepartment>();
        /// <summary>
        /// Read-only view of the departments for ITTTeacher callers.
        /// </summary>
        IEnumerable<ITTDepartment> ITTTeacher.Departments { get { return Departments; } }
        /// <summary>
        /// Must be true, because otherwise it is forbidden to split this question mark teacher into teachers with unique requirements.
        /// </summary>
        public bool IsQuestionMarkTeacher { get; set; }
        /// <summary>
        /// Value with unit Kronen.
        /// </summary>
        public IValue WeeklyTarget { get; set; }
        /// <summary>
        /// Assigned home room.
        /// </summary>
        public ITTRoom HomeRoom { get; set; }
        /// <summary>
        /// Assigned home room group.
        /// </summary>
        public ITTRoomGroup HomeRoomGroup { get; set; }
        #region IEntity
        public bool Valid { get; set; } = true;
        #endregion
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
        /// Equal to any ITTTeacher with the same name; Name must not be null.
        /// </summary>
        public override bool Equals(object obj)
        {
            ITTTeacher c = obj as ITTTeacher;
            return c != null && Name.Equals(c.Name);
        }

        /// <summary>
        /// Name hash keeps equal teachers in one bucket; renaming a teacher stored in a set breaks
        /// lookup.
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
    }
}
