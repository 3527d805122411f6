/*
 * Horizon and student group come from the timetable entry of the native line, while the ignored
 * flag, time targets and schedulable creation go to BaseLesson. The resource and room-requirement
 * lists are copies of what the entry holds at the moment they are built.
 */
using System;
using Fenmelor.DataModel;
using Fenmelor.FrameworkExtensions.Collections;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
    /// <summary>
    /// The coupling's members that read what the lesson line's timetable entry reads of the same native line.
    /// </summary>
    public partial class CouplingWrapper
    {
        public unsafe CouplingWrapper(CKoppZeile* pKoppZeile)
            : base(pKoppZeile)
        {
            Refresh();
        }

        /// <summary>
        /// The entry is looked up through DataUtil.GetWrapper on each access; no field keeps it.
        /// </summary>
        protected unsafe ILessonTT LessonTT => DataUtil.GetWrapper(m_pObject);

        public override ITTHorizon Horizon => LessonTT.Horizon;

        public virtual IStudentGroup StudentGroup
        {
            get { return LessonTT.StudentGroup; }
            set { LessonTT.StudentGroup = value; }
        }

        public virtual bool Ignored
        {
            get { return BaseLesson.Ignored; }
            set { BaseLesson.Ignored = value; }
        }

        public virtual TimeSpan WeeklyTimeTarget => BaseLesson.WeeklyTimeTarget;

        public virtual TimeSpan TotalTimeTarget => BaseLesson.TotalTimeTarget;

        public virtual TimeSpan SchedulableStandardDuration => BaseLesson.SchedulableStandardDuration;

        public virtual ISchedulable CreateSchedulable() => BaseLesson.CreateSchedulable();

        /// <summary>
        /// The cast throws InvalidCastException when the entry is no LessonTTWrapper.
        /// </summary>
        protected ITeacher GetTeacher() => ((LessonTTWrapper)LessonTT).Teacher;

        protected void BuildSchedulableResourcesList()
        {
            // A new list replaces the old one rather than clearing it, so whoever holds the former
            // list keeps its old contents.
            m_pSchedulableResources = new BindingListEx<ISchedulableResource>();
            foreach (ISchedulableResource resource in LessonTT.SchedulableResources)
            {
                m_pSchedulableResources.Add(resource);
            }
        }

        protected void RefreshRoomRequirements()
        {
            m_pRoomRequirements = new BindingListEx<IRoomRequirement>();
            foreach (IRoomRequirement requirement in LessonTT.RoomRequirements)
            {
                m_pRoomRequirements.Add(requirement);
            }
        }
    }
}
