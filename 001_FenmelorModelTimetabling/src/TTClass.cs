using Fenmelor.Model.Administration;
using System.Collections.Generic;
using System.Drawing;

namespace Fenmelor.Model.Timetabling
{
    /// <summary>
    /// Timetable class whose identity is its Name, so two instances with equal names count as the
    /// same class in sets and lookups.
    /// </summary>
    public sealed class TTClass :
        ITTClass,
        IEntity,
        IElement
    {
        public int Id { get; set; }
        /// <summary>
        /// Class department.
        /// </summary>
        public ITTDepartment Department { get; set; }
        /// <summary>
        /// The class level, beginning from 0. Necessary for checking if the subject is taught in that level. 
        /// Only important, if a class is constrained to certain subjects.
        /// </summary>
        public int ClassLevel { get; set; }
        /// <summary>
        /// Reference to the lessons table. It must be loaded prior to store the lessons table,
        /// since the weekly periods are recalculated there, if the class changed the lessons table.
        /// </summary>
        public ITTLessonsTable LessonsTable { get; set; }
        /// <summary>
        /// Teachers that are in charge of this class.
        /// </summary>
        public HashSet<ITTTeacher> ClassTeachers { get; set; } = new HashSet<ITTTeacher>();
        /// <summary>
        /// Exposes the set read-only through the interface so callers of ITTClass cannot add or
        /// remove teachers.
        /// </summary>
        IEnumerable<ITTTeacher> ITTClass.ClassTeachers { get { return ClassTeachers; } }
        /// <summary>
        /// The class' home room.
        /// </summary>
        public ITTRoom HomeRoom { get; set; }
        /// <summary>
        /// The class' home room group.
        /// </summary>
        public ITTRoomGroup HomeRoomGroup { get; set; }

        #region IElement
        public string Name { get; set; }
        public string LongName { get; set; }
        public Color? BackColor { get; set; }
        public Color? ForeColor { get; set; }
        public int SortKey { get; set; }
        public bool Printable { get; set; }
        public bool Marked { get; set; }
        #endregion
        #region IEntity
        public bool Valid { get; set; } = true;
        #endregion
        #region WebUntis
        public bool WebUntisExcludeCentral { get; set; }
        #endregion
        #region Methods

        /// <summary>
        /// Equality compares only Name against any ITTClass, so an instance equals another
        /// implementation with the same name; Name must not be null here.
        /// </summary>
        public override bool Equals(object obj)
        {
            ITTClass c = obj as ITTClass;
            return c != null && Name.Equals(c.Name);
        }

        /// <summary>
        /// Must stay consistent with Equals: hashing the Name keeps equal classes in the same
        /// HashSet bucket. Renaming a class already in a HashSet loses it there.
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
