/*
 * Holds a timetable subject with its departments, display attributes and home room data. Equality,
 * hashing and ToString all use Name, so two instances with the same name count as equal in sets,
 * whatever their Id.
 */
using Fenmelor.Model.Administration;
using System.Collections.Generic;
using System.Drawing;

namespace Fenmelor.Model.Timetabling
{
    /// <summary>
    /// A timetable subject. 
    /// </summary>
    public sealed class TTSubject :
        ITTSubject,
        IEntity,
        IElement
    {
        public int Id { get; set; }

        /// <summary>
        /// Reference to the departments.
        /// </summary>
        public HashSet<ITTDepartment> Departments { get; set; } = new HashSet<ITTDepartment>();
        /// <summary>
        /// Gives interface callers a plain enumeration, while the HashSet stays reachable through
        /// the public property.
        /// </summary>
        IEnumerable<ITTDepartment> ITTSubject.Departments { get { return Departments; } }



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
        #region WebUntis
        public bool WebUntisExcludeCentral { get; set; }
        /// <summary>
        /// Home Room.
        /// </summary>
        public ITTRoom HomeRoom { get; set; }
        /// <summary>
        /// Home Room Group.
        /// </summary>
        public ITTRoomGroup HomeRoomGroup { get; set; }
        #endregion
        #region Methods

        public override bool Equals(object obj)
        {
            ITTSubject c = obj as ITTSubject;
            // Accepts any ITTSubject, not only TTSubject. Name must be set on this instance, since
            // Equals calls a method on it.
            return c != null && Name.Equals(c.Name);
        }

        public override int GetHashCode()
        {
            // Matches Equals: equal names give equal hash codes, so HashSet and Dictionary lookups
            // find subjects by name.
            return Name.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
        #endregion
    }
}
