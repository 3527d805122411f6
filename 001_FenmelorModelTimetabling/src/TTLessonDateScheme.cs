using Fenmelor.FrameworkExtensions;
using Fenmelor.Model.Administration;
using System;
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
    /// <summary>
    /// Represents a lesson date scheme on the GUI.
    /// </summary>
    public sealed class TTLessonDateScheme :
        ITTLessonDateScheme,
        IEntity,
        IElement
    {
        /// <summary>
        /// Id of the date scheme row; this type has no Equals override, so sets of date schemes
        /// compare by reference.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Since the first version of MediaEdu the lesson date scheme contains the date scheme as a property.
        /// Otherwise you would have to get it from the lesson and would then have to do a reference computation.
        /// The date scheme from the administration namespace is used instead of a copy or re-implementation.
        /// Read/Write.
        /// </summary>
        public DateScheme DateScheme { get; set; }
        /// <summary>
        /// Set of periodic weeks in the lesson date scheme. No duplicates, since stored in a HashSet.
        /// Read/Write.
        /// </summary>
        public HashSet<TTPeriodicWeek> PeriodicWeeks { get; set; } = new HashSet<TTPeriodicWeek>();
        /// <summary>
        /// Read-only view of the periodic weeks for ITTLessonDateScheme callers.
        /// </summary>
        IEnumerable<TTPeriodicWeek> ITTLessonDateScheme.PeriodicWeeks { get { return PeriodicWeeks; } }
        /// <summary>
        /// Element ignored or measurement values for this lesson ignored. 
        /// It is the same as Administration.Lesson.Ignored, which is not in the meta tabel.
        /// Read/Write.
        /// </summary>
        public bool Ignored { get; set; }
        /// <summary>
        /// The Fixed checkbox. This is the same as Administration.Lesson.Fixed, which is not in the meta tabel.
        /// The scheduler will not change the meetings and will build their invariance into the constraints.
        /// Read/Write.
        /// </summary>
		public bool Fixed { get; set; }
        #region IEntity
        /// <summary>
        /// Always valid; unlike other entities this flag cannot be cleared.
        /// </summary>
        public bool Valid { get { return true; } }
        #endregion
        #region IElement
        /// <summary>
        /// For use in the Lessons Table only.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// For use in the Lessons Table only.
        /// </summary>
        public string LongName { get; set; }
        /// <summary>
        /// For use in the Lessons Table only.
        /// </summary>
        public Nullable<System.Drawing.Color> BackColor { get; set; }
        /// <summary>
        /// For use in the Lessons Table only.
        /// </summary>
        public Nullable<System.Drawing.Color> ForeColor { get; set; }
        /// <summary>
        /// For use in the Lessons Table only.
        /// </summary>
        public int SortKey { get; set; }
        /// <summary>
        /// For use in the Lessons Table only.
        /// </summary>
        public bool Printable { get; set; }
        /// <summary>
        /// For use in the Lessons Table only.
        /// </summary>
        public bool Marked { get; set; }
        #endregion
    }
}
