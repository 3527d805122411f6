namespace Fenmelor.MFC.Services
{
    using Fenmelor.FrameworkExtensions.Accounting;
    using Fenmelor.Lingua;
    using Fenmelor.MFC.DataModel;
    using Fenmelor.Model.Administration;
    using Fenmelor.Services.Timetabling;
    using Fenmelor.Util;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The Hamburg accounting of a teacher assignment over the native data: the teacher's lines in the timetable
    /// lessons of the assignment's lesson that run on the assignment's first day (the lines the assignment is built
    /// from), their lessons' periods a week and the lines' values for the teacher.
    /// </summary>
    public unsafe class CHamburgAccountingService : ITTHamburgAccountingService
    {
        public virtual IValue GetRealPeriods(LessonTeacherAssignment lessonTeacherAssignment)
        {
            return Value.Fixed(GetLines(lessonTeacherAssignment).Sum(line => line.SchedulingUnit.WeeklyPeriods), ValueUnit.UnitsPerWeek, LingNet.Instance.Txt(0x2b31, 2));
        }

        /// <summary>
        /// The native values of the lines for their teacher (100000ths), in the global unit.
        /// </summary>
        public virtual IValue GetRealValue(LessonTeacherAssignment lessonTeacherAssignment)
        {
            int total = 0;
            foreach (TTLessonWrapper line in GetLines(lessonTeacherAssignment))
            {
                CKoppZeile* ptr = line.NativeObject;
                total += Module1.avch(ptr->m_pEinheit, (CElement*)ptr->m_pLehrer, Module1.wlb(ptr->m_pEinheit + 12, ptr), 0);
            }
            return Value.Fixed(total / 100000m, NetUtils.GetGlobalValueUnit(false), LingNet.Instance.Txt(0x2b31, 2));
        }

        private static IEnumerable<TTLessonWrapper> GetLines(LessonTeacherAssignment assignment)
        {
            return TTHorizonService.Instance.GetAllHorizons()
                .SelectMany(horizon => TTLessonService.Instance.GetLessonsByAdminLessonAndHorizon(assignment.Lesson, horizon))
                .OfType<TTLessonWrapper>()
                .Where(line => line.Teacher != null && line.Teacher.Name == assignment.Teacher.Name && line.ValidDateRange.Contains(assignment.DateRange.Start))
                .ToList();
        }
    }
}
