/*
 * Answers timetable occupancy questions. For a teacher, class, lesson, room or student it collects
 * the periods and minute periods whose regular time intersects a given time, and turns those sets
 * into availability checks. Lessons and scheduling units come from the injected lesson service.
 * Teacher availability also reads the teacher service's time requests. Both setters must be called
 * on the lazily created shared instance before use.
 */
namespace Fenmelor.Services.Timetabling
{
    using Fenmelor.Model.Administration;
    using Fenmelor.Model.Timetabling;
    using System.Collections.Generic;
    using System.Linq;

    public sealed class TTTimetableService : ITTTimetableService
    {
        private ITTLessonService _lessonService;
        private ITTTeacherService _teacherService;

        private static TTTimetableService _instance;

        public ITTLessonService LessonService { set { _lessonService = value; } }
        public ITTTeacherService TeacherService { set { _teacherService = value; } }

        public static TTTimetableService Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new TTTimetableService();
                return _instance;
            }
        }

        /// <summary>
        /// Uses the teacher-specific regular time of each period. Distinct counts a scheduling unit
        /// shared by several of the teacher's lessons once, over lessons of all horizons.
        /// </summary>
        public PeriodResultSet GetPeriodsByTeacher(ITTTeacher teacher, TTRegularTime regularTime)
        {
            IEnumerable<ITTSchedulingUnit> schedulingUnits = _lessonService.GetLessonsByTeacher(teacher).Select(l => l.SchedulingUnit).Distinct();
            List<ITTPeriod> periods = schedulingUnits.SelectMany(u => u.Periods).Where(p => p.GetRegularTimeForTeacher(teacher).IntersectsWith(regularTime)).ToList();
            List<ITTMinutPeriod> minutPeriods = schedulingUnits.SelectMany(u => u.MinutPeriods).Where(p => p.GetRegularTimeForTeacher(teacher).IntersectsWith(regularTime)).ToList();

            return new PeriodResultSet(periods, minutPeriods);
        }

        public PeriodResultSet GetPeriodsByClass(ITTClass aClass, TTRegularTime regularTime)
        {
            // Classes use the period's general regular time, not a teacher-specific one.
            IEnumerable<ITTSchedulingUnit> schedulingUnits = _lessonService.GetLessonsByClass(aClass).Select(l => l.SchedulingUnit).Distinct();
            List<ITTPeriod> periods = schedulingUnits.SelectMany(u => u.Periods).Where(p => p.GetRegularTime().IntersectsWith(regularTime)).ToList();
            List<ITTMinutPeriod> minutPeriods = schedulingUnits.SelectMany(u => u.MinutPeriods).Where(p => p.GetRegularTime().IntersectsWith(regularTime)).ToList();

            return new PeriodResultSet(periods, minutPeriods);
        }

        /// <summary>
        /// A teacher is unavailable when a period overlaps or when time requests forbid the slot.
        /// </summary>
        public bool IsTeacherAvailable(ITTTeacher teacher, TTRegularTime regularTime)
        {

            PeriodResultSet resultSet = this.GetPeriodsByTeacher(teacher, regularTime);
            var periodRegularTimes = resultSet.Periods.Select(p => p.GetRegularTimeForTeacher(teacher));
            var minPeriodRegularTimes = resultSet.MinutPeriods.Select(p => p.GetRegularTimeForTeacher(teacher));

            // GetPeriodsByTeacher already kept only intersecting periods, so this is true whenever
            // that result set is non-empty.
            if (periodRegularTimes.Concat(minPeriodRegularTimes).Where(t => t.IntersectsWith(regularTime)).Any())
                return false;

            // Even with nothing booked, a minimum request weight of MinusThree for the time makes
            // the teacher unavailable.
            if (_teacherService.GetTeacherTimeRequests(teacher).GetMinimumWeightForRegularTime(regularTime) == TimeRequestWeight.MinusThree)
                return false;

            return true;
        }

        public PeriodResultSet GetPeriodsByLesson(ITTLesson ttLesson, TTRegularTime regularTime)
        {
            // Looks only at the given lesson's own scheduling unit.
            ITTSchedulingUnit schedulingUnit = ttLesson.SchedulingUnit;
            List<ITTPeriod> periods = schedulingUnit.Periods.Where(p => p.GetRegularTime().IntersectsWith(regularTime)).ToList();
            List<ITTMinutPeriod> minutPeriods = schedulingUnit.MinutPeriods.Where(p => p.GetRegularTime().IntersectsWith(regularTime)).ToList();

            return new PeriodResultSet(periods, minutPeriods);
        }

        /// <summary>
        /// Rooms are booked per period and lesson, so the periods of every scheduling unit are
        /// searched. Minute periods take place off site and book no room.
        /// </summary>
        public PeriodResultSet GetPeriodsByRoom(ITTRoom room, TTRegularTime regularTime)
        {
            // A period counts when any of its per-lesson elements lists the room.
            List<ITTPeriod> periods = _lessonService.GetAllSchedulingUnits().SelectMany(u => u.Periods)
                .Where(p => p.ElementsPerLesson.Values.Any(e => e.Rooms.Contains(room)) && p.GetRegularTime().IntersectsWith(regularTime)).ToList();
            return new PeriodResultSet(periods, new List<ITTMinutPeriod>());
        }

        public PeriodResultSet GetPeriodsByStudent(ITTStudent student, TTRegularTime regularTime)
        {
            // The lessons found are reduced to their distinct scheduling units and materialised
            // once, so both searches below use the same list.
            var schedulingUnits = _lessonService.GetSchedulingUnitByStudent(student).Select(l => l.SchedulingUnit).Distinct().ToList();
            return new PeriodResultSet(
                schedulingUnits.SelectMany(u => u.Periods).Where(p => p.GetRegularTime().IntersectsWith(regularTime)).ToList(),
                schedulingUnits.SelectMany(u => u.MinutPeriods).Where(p => p.GetRegularTime().IntersectsWith(regularTime)).ToList());
        }

        /// <summary>
        /// Rooms, students and classes are free when none of their periods or minute periods
        /// overlaps the time.
        /// </summary>
        public bool IsRoomAvailable(ITTRoom room, TTRegularTime regularTime)
        {
            return IsFree(GetPeriodsByRoom(room, regularTime));
        }

        public bool IsStudentAvailable(ITTStudent student, TTRegularTime regularTime)
        {
            return IsFree(GetPeriodsByStudent(student, regularTime));
        }

        public bool IsClassAvailable(ITTClass aClass, TTRegularTime regularTime)
        {
            return IsFree(GetPeriodsByClass(aClass, regularTime));
        }

        /// <summary>
        /// Free means both lists are empty; teachers use IsTeacherAvailable instead, because time
        /// requests matter there too.
        /// </summary>
        private static bool IsFree(PeriodResultSet resultSet)
        {
            return resultSet.Periods.Count == 0 && resultSet.MinutPeriods.Count == 0;
        }
    }
}
