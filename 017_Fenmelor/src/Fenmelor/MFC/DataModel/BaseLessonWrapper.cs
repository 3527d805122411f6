/*
 * Wraps a native lesson record, reached through m_pObject, as a managed lesson entity. Most
 * properties read and write fields of that record directly, some at fixed byte offsets, and
 * setters that change period counts or the half-hour flag call Module1.RecalculatePeriods
 * afterwards. Subject and StudentGroup come from the first coupling, and pupil counts are summed
 * over all couplings. Couplings, room requirements and schedulable resources are cached lists.
 * Refresh rebuilds them in that order, and a coupling list change rebuilds only the couplings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using Fenmelor.DataModel;
using Fenmelor.FrameworkExtensions;
using Fenmelor.FrameworkExtensions.Collections;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
    public partial class BaseLessonWrapper : LessonWrapperBase, IParentLesson
    {
        /// <summary>
        /// Returned by Couplings. Subject and StudentGroup read its first entry.
        /// </summary>
        protected BindingListEx<ICoupling> m_pCouplings;
        /// <summary>
        /// Replaced, not cleared, by BuildSchedulableResourcesList, so a list obtained earlier
        /// keeps its old content.
        /// </summary>
        protected BindingListEx<ISchedulableResource> m_pSchedulableResources;
        /// <summary>
        /// One wrapper per index of the native room requirement list, replaced by
        /// RefreshRoomRequirements.
        /// </summary>
        protected BindingListEx<IRoomRequirement> m_pRoomRequirements;
        protected ITerm m_pTerm;
        protected bool m_bRefreshing;

        /// <summary>
        /// The factory supplies the wrapper. The context is set on the lesson first and then on
        /// each coupling that its Couplings list already holds.
        /// </summary>
        public static unsafe BaseLessonWrapper CreateLesson(CUnt* pUnt, IObjectContext pContext)
        {
            var lesson = LessonWrapperFactory.GetInstance().GetWrapper(pUnt);
            lesson.Context = pContext;
            foreach (var coupling in lesson.Couplings)
            {
                coupling.Context = pContext;
            }
            return lesson;
        }

        #region IEntity Interface Implementation

        /// <summary>
        /// The identifier is the native m_nLfdNr field; CouplingWrapper.Id builds on it.
        /// </summary>
        public override unsafe int Id
        {
            get { return m_pObject->m_nLfdNr; }
        }

        #endregion

        #region ILesson Interface Implementation

        public virtual unsafe LessonType Type
        {
            get
            {
                // Native type 0 is weekly periods and 1 yearly; every other value counts as variably distributed.
                switch (m_pObject->m_nLessonType)
                {
                    case 0: return LessonType.WeeklyPeriods;
                    case 1: return LessonType.YearlyPeriods;
                    default: return LessonType.VariableDistributedPeriods;
                }
            }
        }

        public virtual ISubject Subject
        {
            get
            {
                // With no couplings the getter returns null instead of throwing.
                return m_pCouplings.Count != 0 ? m_pCouplings[0].Subject : null;
            }
            set
            {
                // Needs at least one coupling: First() throws InvalidOperationException on an
                // empty sequence, while the getter returns null.
                Couplings.First().Subject = value;
            }
        }

        public virtual unsafe IDepartment Department
        {
            get { return DataUtil.GetWrapper(Module1.GetDepartment(m_pObject)); }
        }

        public virtual IStudentGroup StudentGroup
        {
            get
            {
                return m_pCouplings.Count != 0 ? m_pCouplings[0].StudentGroup : null;
            }
            set
            {
                Couplings.First().StudentGroup = value;
            }
        }

        public virtual IEnumerable<ICoupling> Couplings
        {
            get { return m_pCouplings; }
        }

        public virtual IEnumerable<ISchedulableResource> SchedulableResources
        {
            get { return m_pSchedulableResources; }
        }

        public virtual IEnumerable<IRoomRequirement> RoomRequirements
        {
            get { return m_pRoomRequirements; }
        }

        /// <summary>
        /// Non-zero only for yearly lessons (native type 1): periods times the standard duration,
        /// truncated to whole minutes, e.g. 40 periods of 45 minutes give 1800 minutes.
        /// </summary>
        public virtual unsafe TimeSpan TotalTimeTarget
        {
            get
            {
                int totalMinutes = 0;
                if (m_pObject->m_nLessonType == 1) {
                    totalMinutes = (int) (SchedulableStandardDuration.TotalMinutes*m_pObject->m_nWoStd);
                }
                return new TimeSpan(0, totalMinutes, 0);
            }
        }

        /// <summary>
        /// Zero for yearly lessons. Otherwise periods times the standard duration, plus half a
        /// standard period when bit 7 of alYearData is set, e.g. 3 x 45 = 135, plus 22 (22.5
        /// truncated) = 157 minutes.
        /// </summary>
        public virtual unsafe TimeSpan WeeklyTimeTarget
        {
            get
            {
                int weeklyMinutes = 0;
                if (m_pObject->m_nLessonType != 1) {
                    weeklyMinutes = (int) (SchedulableStandardDuration.TotalMinutes*m_pObject->m_nWoStd);
                    if((m_pObject->alYearData & 128) != 0){
                        weeklyMinutes = (int) (SchedulableStandardDuration.TotalMinutes*0.5) + weeklyMinutes;
                    }
                }
                return new TimeSpan(0, weeklyMinutes, 0);
            }
        }

        /// <summary>
        /// Weekly and yearly periods share the native m_nWoStd field. The getter hides it for
        /// yearly lessons, but the setter writes it whatever the type.
        /// </summary>
        public virtual unsafe int WeeklyPeriods
        {
            get
            {
                return Type == LessonType.YearlyPeriods ? 0 : m_pObject->m_nWoStd; 
            }
            set
            {
                // The value is truncated to short, so counts outside the short range wrap. The
                // recalculation must follow so that native derived period data matches the new
                // count.
                m_pObject->m_nWoStd = (short) value;
                Module1.RecalculatePeriods(m_pObject, 0);
            }
        }

        public virtual unsafe bool WeeklyPeriodsWithHalfHour
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // True when any bit of alYearData from bit 7 upward is set, while WeeklyTimeTarget
                // tests only bit 7 (mask 128).
                return (m_pObject->alYearData >> 7) != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Only bit 7 of byte 632 is rewritten; the lower seven bits are kept.
                sbyte* p = 632 + (sbyte*)m_pObject;
                *p = (sbyte)(*p & 127 | (value ? 1 : 0) << 7);
                // Recalculates because the half-hour flag changes the lesson's period data, just
                // as a new period count does.
                Module1.RecalculatePeriods(m_pObject, 0);
            }
        }
        
        /// <summary>
        /// Same storage as WeeklyPeriods. A non-yearly lesson reports 0 here even though m_nWoStd
        /// holds its weekly count.
        /// </summary>
        public virtual unsafe int YearlyPeriods
        {
            get
            {
                return Type == LessonType.YearlyPeriods ? m_pObject->m_nWoStd : 0;
            }
            set
            {
                m_pObject->m_nWoStd = (short) value;
                Module1.RecalculatePeriods(m_pObject, 0);
            }
        }

        public virtual unsafe DateTimeRange TimeRange
        {
            get
            {
                var zeitBereich = Module1.GetTimeRange(m_pObject);
                // The start and end dates are native CBinDatum values at byte offsets 24 and 36 of
                // the structure that Module1.GetTimeRange returns.
                var fromBinDat= (CBinDatum*)((byte*)zeitBereich + 24);
                var toBinDat = (CBinDatum*)((byte*)zeitBereich + 36);
                DateTime dateFrom = NetUtils.ConvertBinDatToDateTime(fromBinDat);
                DateTime dateTo = NetUtils.ConvertBinDatToDateTime(toBinDat);
                return new DateTimeRange(dateFrom, dateTo);
            }
        }

        /// <summary>
        /// Reads bit 2 of FlagDaten. The setter writes the same bit through byte offset 638.
        /// </summary>
        public virtual unsafe bool Ignored
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return (m_pObject->FlagDaten & 4) >> 2 != 0; }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                bool savedValue = true;
                // The xor/mask expression sets bit 2 of byte 638, the one the getter reads, to the
                // given value and leaves the other bits untouched, e.g. 0b0010 with true gives 0b0110.
                int xorValue = value == savedValue ? 4 : 0;
                var lessonIgnored = (sbyte*)((byte*)m_pObject + 638);
                *lessonIgnored = (sbyte) (( (((*lessonIgnored) ^ xorValue) ) & 4 ) ^ (*lessonIgnored));
            }
        }

        /// <summary>
        /// The total is derived from the couplings, 0 when there are none. Assignment is accepted
        /// but has no effect here; counts are held per coupling.
        /// </summary>
        public virtual int PupilsMale
        {
            get
            {
                int num = 0;
                foreach (var coupling in Couplings)
                {
                    num += coupling.PupilsMale;
                }
                return num;
            }
            set {}
        }

        public virtual int PupilsFemale
        {
            get
            {
                int num = 0;
                foreach (var coupling in Couplings)
                {
                    num += coupling.PupilsFemale;
                }
                return num;
            }
            set { }
        }

        public virtual unsafe Color BackColor
        {
            get {
                var lesson = m_pObject;
                // Bit 6 of byte 635 marks stored colours. Without it the defaults white and black
                // are returned.
                if ((*(635 + (byte*)lesson) & 64) != 0)
                {
                    return NetUtils.ConvertColor((uint)lesson->m_nBackColor);
                }
                return Color.White;
            }
            set { 
                // Setting either colour sets the shared bit 6, so from then on ForeColor also
                // returns the stored m_nForeColor value, whatever it holds, instead of black.
                m_pObject->m_nBackColor = (int) NetUtils.ConvertColor(value);
                sbyte *formatTable = 635 + (sbyte*)m_pObject;
                *formatTable |= 64;
            }
        }

        public virtual unsafe Color ForeColor
        {
            get
            {
                var lesson = m_pObject;
                // Uses the same bit 6 of byte 635 as BackColor, so the two colours are either both
                // stored or both default.
                if ((*(635 + (byte*)lesson) & 64) != 0)
                {
                    return NetUtils.ConvertColor(
                        (uint)lesson->m_nForeColor);
                }
                return Color.Black;
            }
            set
            {
                m_pObject->m_nForeColor = (int) NetUtils.ConvertColor(value);
                sbyte* formatTable = 635 + (sbyte*)m_pObject;
                *formatTable |= 64;
            }
        }

        #endregion

        /// <summary>
        /// Resources not on this lesson, and resources that are neither teacher nor class, give 0.
        /// Native values are fixed-point with five decimals, so a native 150000 becomes 1.5.
        /// </summary>
        public virtual unsafe double GetValue(ISchedulableResource resource)
        {
            double value = 0;
            if (resource is ITeacher)
            {
                if (!LessonExtensions.HasTeacher(this, (ITeacher)resource))
                {
                    return 0;
                }

                var teacherAssignMap = NetUtils.GetNativeTeacher(resource);
                var lesson = m_pObject;
                // The teacher's value depends on its coupling, so the position of the coupling
                // that holds the teacher is looked up and passed on.
                int num3 = Module1.IndexOf(&lesson->m_CouplingList, Module1.FindCoupling(lesson, teacherAssignMap));
                value = Module1.GetElementValue(m_pObject, (CElement*) teacherAssignMap, num3, 0) / 100000.0;
            }
            else if (resource is IClass)
            {
                if (!LessonExtensions.HasClass(this, (IClass)resource))
                {
                    return 0;
                }

                var classAssignMap = NetUtils.GetNativeClass(resource);
                value = Module1.GetClassValue(m_pObject, (CElement*)classAssignMap, 0, 0, 0) / 100000.0;
            }
            return value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool HasSubject(ISubject aSubject)
        {
            // The cast selects the IParentLesson overload of the extension method.
            return LessonExtensions.HasSubject((IParentLesson)this, aSubject);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool HasTeacher(ITeacher aTeacher)
        {
            return LessonExtensions.HasTeacher((IParentLesson)this, aTeacher);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool HasClass(IClass aClass)
        {
            return LessonExtensions.HasClass((IParentLesson)this, aClass);
        }

        /// <summary>
        /// Resources are added as teachers, then classes, then rooms, and each wrapper takes this
        /// lesson's Context.
        /// </summary>
        public unsafe void BuildSchedulableResourcesList()
        {
            m_pSchedulableResources = new BindingListEx<ISchedulableResource>();
            for (int i = 0; i < m_pObject->m_TeacherList.m_nAnz; i++)
            {
                var teacherPtr = m_pObject->m_TeacherList.get(i);
                var teacher = TeacherWrapperFactory.GetInstance().GetWrapper(*teacherPtr);
                teacher.Context = Context;
                m_pSchedulableResources.Add(teacher);
            }
            for (int i = 0; i < m_pObject->m_KlaList.m_nAnz; i++)
            {
                var classPtr = m_pObject->m_KlaList.get(i);
                var schoolClass = ClassWrapperFactory.GetInstance().GetWrapper(*classPtr);
                schoolClass.Context = Context;
                m_pSchedulableResources.Add(schoolClass);
            }
            
            for (int i = 0; i < m_pObject->m_RoomRequirementList.m_nAnz; ++i)
            {
                // Each requirement is asked for two room elements, with selectors 1 and 2. Null
                // results and elements whose type is not 82 are skipped. Nothing removes
                // duplicates, so a room returned by both selectors or by two requirements is added
                // more than once.
                CElement* pElement = Module1.GetRoomElement(m_pObject->m_RoomRequirementList.get(i), 1);
                if (pElement != null)
                {
                    if (pElement->_typ == 82 /*Room*/)
                    {
                        var room = RoomWrapperFactory.GetInstance().GetWrapper((CRaum*)pElement);
                        room.Context = Context;
                        m_pSchedulableResources.Add(room);
                    }
                }
                CElement* pElement2 = Module1.GetRoomElement(m_pObject->m_RoomRequirementList.get(i), 2);
                if (pElement2 != null)
                {
                    if (pElement2->_typ == 82 /*Room*/)
                    {
                        var room2 = RoomWrapperFactory.GetInstance().GetWrapper((CRaum*)pElement2);
                        room2.Context = Context;
                        m_pSchedulableResources.Add(room2);
                    }
                }
            }
        }

        /// <summary>
        /// Each step assigns a fresh list, so callers holding references to the previous lists do
        /// not see the rebuilt content.
        /// </summary>
        public void Refresh()
        {
            RefreshCouplings();
            RefreshRoomRequirements();
            BuildSchedulableResourcesList();
        }

        /// <summary>
        /// Only the couplings are rebuilt. Room requirements and schedulable resources keep their
        /// previous state until Refresh runs.
        /// </summary>
        protected void OnCouplingListChanged(object sender, ListChangedEventArgs eventArgs)
        {
            RefreshCouplings();
        }

        protected unsafe void RefreshRoomRequirements()
        {
            m_pRoomRequirements = new BindingListEx<IRoomRequirement>();
            // The count is read once, so each wrapper is bound to a position valid at the time of
            // the rebuild.
            int count = m_pObject->m_RoomRequirementList.m_nAnz;
            for (int i = 0; i < count; i++)
            {
                var requirementWrapper = new RoomRequirementWrapper(m_pObject, i);
                m_pRoomRequirements.Add(requirementWrapper);
            }
        }
    }
}
