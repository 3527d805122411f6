using Fenmelor.FrameworkExtensions;
using Fenmelor.FrameworkExtensions.Accounting;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;
using System.Collections.Generic;
using System.Linq;

namespace Fenmelor.Model.Timetabling
{
    /// <summary>
    /// Represents a timetable lesson. One lesson is one line in the timetable table in Untis.
    /// In the timetable software the lessons together with the classes define the 
    /// scheduling units. The scheduling unit are the input for the scheduler.
    /// One lesson has a teacher, a subject, maybe a class and maybe a student group.
    /// One lesson has one date scheme with a weektime for each date and date range. In the last 
    /// year of school with homogenous students the weekly periods (DateScheme.Sum) is often used 
    /// to distribute the lessons to the periods. If there are the periods not in the weektimes of horizons, then they 
    /// may also be in the date ranges of the date scheme. 
    /// Read/Write.
    /// </summary>
    public sealed class TTLesson :
        ITTLesson,
        IEntity
    {
        /// <summary>
        /// Id is the identity of a lesson: Equals and GetHashCode use only Id, so two lessons with
        /// the same Id are one entry in a HashSet.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// If a class is so special, that it is not possible that the two lessons of one course could be combined to one period of two lessons,
        /// then a new scheduling unit will be created. In that case a teacher may teach two lessons in a row. The two lessons get different
        /// ids for the meetings. The teacher may get the course of the class, before the bell is ringing and 
        /// after the class left the pupils either tell the other pupils of the class to find the way to the course (bad) or he sends the
        /// unauthorized person to tell the other pupils (good). The historic data sets from the past should be consistend and therefore not
        /// changed. But it is not correct to keep the periods from the last year for the next one, because there could have been
        /// an update of the horizons. May be, that one was shortened. Then the schedule would create meetings at times, where the new date range
        /// is not valid. Therefore we need the scheduling function from scratch, with recreation of the meetings for this lesson.
        /// One lesson has one SchedulingUnit, created by the user.
        /// </summary>
        public ITTSchedulingUnit SchedulingUnit { get; set; }
        /// <summary>
        /// Horizon reference.
        /// </summary>
		public ITTHorizon Horizon { get; set; }
        /// <summary>
        /// The given date range for the lesson. It cliops the date range of the horizon. It is always kept consistent and
        /// does not have to be persisted.
        /// </summary>
        public DateRange ValidDateRange { get; set; }
        /// <summary>
        /// The lesson belongs (optionally) to a Lesson of the administration namespace. This is, after all, 
        /// the purpose of Untis.Timetabling. The reference allows to read back the IDs when updating the lesson.
        /// Read only.
        /// </summary>
        public Lesson Lesson { get; set; }
		/// <summary>
		/// Teacher of this lesson. May be null.
		/// Read/Write.
		/// </summary>
		public ITTTeacher Teacher { get; set; }
        /// <summary>
        /// Time table subject, referencing an Administration subject.
        /// Read/Write.
        /// </summary>
		public ITTSubject Subject { get; set; }
        /// <summary>
        /// Optional student group.
        /// Read/Write.
        /// </summary>
        public ITTStudentGroup StudentGroup { get; set; }


        /// <summary>
        /// Assigned classes.
        /// Only empty, iff student group is given.
        /// Read/Write.
        /// </summary>
        public HashSet<ITTClass> Classes { get; set; } = new HashSet<ITTClass>();
        /// <summary>
        /// Read-only view of the class set for ITTLesson callers.
        /// </summary>
        IEnumerable<ITTClass> ITTLesson.Classes { get { return Classes; } }
        /// <summary>
        /// A lesson date scheme as defined in LessonDateScheme.cs.
        /// It defines also the weekly slots, e.g. two 45 minut slots or only one 45 minut slot.
        /// </summary>
        public TTLessonDateScheme LessonDateScheme { get; set; }
        /// <summary>
        /// Interface view returns the concrete date scheme; it is null if LessonDateScheme is
        /// unset, which later breaks GetDateScheme on the scheduling unit.
        /// </summary>
        ITTLessonDateScheme ITTLesson.LessonDateScheme { get { return LessonDateScheme; } }
		/// <summary>
		/// Specific requirements for room groups. 
		/// </summary>
		public HashSet<ITTRoomRequirement> RoomRequirements { get; set; } = new HashSet<ITTRoomRequirement>();
		/// <summary>
		/// Read-only view of the room requirements for ITTLesson callers.
		/// </summary>
		IEnumerable<ITTRoomRequirement> ITTLesson.RoomRequirements { get { return RoomRequirements; } }

		#region Common Properties
		/// <summary>
		/// Any text.
		/// Read/Write.
		/// </summary>
		public string Text1 { get; set; }
        /// <summary>
        /// Any text.
        /// Read/Write.
        /// </summary>
        public string Text2 { get; set; }
        /// <summary>
        /// Is the value a sum or an interval?
        /// Read/Write.
        /// </summary>
        public ValueOperator ValueOperator { get; set; }
        /// <summary>
        /// Lesson Value, e.g. Wochenstundensummen.
        /// Read/Write.
        /// </summary>
        public IValue Value { get; set; }
        /// <summary>
        /// Number of male students, if this is known for this lesson. Only relevant, if the class is unknown.
        /// Read/Write.
        /// </summary>
        public int PupilsMale { get; set; }
        /// <summary>
        /// Number of female students, if this is known for this lesson. Only relevant, if the number for intersex is zero.
        /// Read/Write.
        /// </summary>
        public int PupilsFemale { get; set; }
        /// <summary>
        /// Number of intersex students, if this is known for this lesson. Only relevant, if the class is unknown.
        /// Read/Write.
        /// </summary>
        public int PupilsIntersex { get; set; }
        public string StatisticalCode { get; set; }
        public string GegenstandsArt { get; set; }
        public LuxembourgAccountingData LuxembourgAccounting { get; set; } = new LuxembourgAccountingData();
        public bool WebUntisExclude { get; set; }
        public bool WebUntisExcludeCentral { get; set; }
        public bool WebUntisStudentAbsenceCheck { get; set; } = true;
        public bool WebUntisTeachingContentEntries { get; set; } = true;
        public bool WebUntisPerformanceGroup { get; set; }
        #endregion
        #region IEntity
        public bool Valid { get; set; } = true;
        #endregion
        #region Methods
        /// <summary>
        /// Unlike teachers, classes and subjects, lessons compare by Id, not by name, since several
        /// lessons may share teacher, subject and classes.
        /// </summary>
        public override bool Equals(object obj)
        {
            ITTLesson c = obj as ITTLesson;
            return c != null && Id == c.Id;
        }

        /// <summary>
        /// The Id itself is the hash, consistent with Equals; changing Id while the lesson is in a
        /// HashSet loses it there.
        /// </summary>
        public override int GetHashCode()
        {
            return Id;
        }

        /// <summary>
        /// Teacher, subject and student group may be null and print as empty text; Classes must not
        /// be null.
        /// </summary>
        public override string ToString()
        {
            return "Teacher: " + Teacher?.Name +
                ", Subject: " + Subject?.Name +
                ", SG: " + StudentGroup?.Name +
                ", Classes: " + string.Join(",", Classes.Select(c => c.Name));
        }
        #endregion
    }
}
