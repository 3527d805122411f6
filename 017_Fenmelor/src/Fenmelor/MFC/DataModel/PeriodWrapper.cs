/*
 * Wraps a native timetable period. The constructor fixes its context to the native-wrapper
 * context. Lesson and Resources come from the native lesson the period belongs to. Start and end
 * times are both worked out by Time, which finds the period's slot, moves the school year's first
 * date forward to the slot's weekday, and attaches the slot's time.
 */
using Fenmelor.DataModel;
using Fenmelor.Util;
using Fenmelor.FrameworkExtensions;
using Fenmelor.FrameworkExtensions.Collections;
using Wpf = System.Windows;
using System.Windows.Forms;

namespace Fenmelor.MFC.DataModel
{
    public partial class TimetablePeriodWrapper : PeriodWrapperBase, IPeriod
    {
        unsafe public TimetablePeriodWrapper(CSpStu* pSpStu) : base(pSpStu)
        {
            Context = ObjectContext.NativeWrappers ;
        }

        /// <summary>
        /// The lesson the period belongs to.
        /// </summary>
        unsafe public virtual ISchedulingUnit Lesson => DataUtil.GetWrapper(global::Module1.GetUntOfStunde(m_pObject));

        /// <summary>
        /// The period in the school year's first week: its slot's day and times.
        /// </summary>
        public virtual System.DateTime StartTime => Time(true);

        /// <summary>
        /// Same day as StartTime, but using the slot's end time.
        /// </summary>
        public virtual System.DateTime EndTime => Time(false);

        public virtual System.Collections.Generic.IEnumerable<ISchedulableResource> Resources => Lesson.SchedulableResources;

        unsafe private System.DateTime Time(bool start)
        {
            CUnt* pUnt = global::Module1.GetUntOfStunde(m_pObject);
            JeStw* pSlot = global::Module1.avne(global::Module1.avkl(global::Module1.avnf(pUnt)), global::Module1.avnf(pUnt), m_pObject->m_nStunde);
            NodaTime.LocalDate day = NetUtils.ConvertBinDatIntToLocalDate(global::Module1.pDatum->m_dat1);
            // The day is compared with NodaTime's ISO numbering, Monday 1 to Sunday 7. For a slot
            // day in that range the loop moves at most six days forward.
            while ((int)day.DayOfWeek != pSlot->m_nTag)
                day = day.PlusDays(1);
            int time = start ? pSlot->m_nVon : pSlot->m_nBis;
            // Times are stored as hours times 100 plus minutes, so 1345 becomes 13:45. The result
            // has an unspecified DateTimeKind.
            return day.At(new NodaTime.LocalTime(time / 100, time % 100)).ToDateTimeUnspecified();
        }
    }
}
