namespace Fenmelor.MFC.Services
{
    using Fenmelor.FrameworkExtensions;
    using Fenmelor.FrameworkExtensions.Accounting;
    using Fenmelor.Lingua;
    using Fenmelor.MFC.DataModel;
    using Fenmelor.Model.Administration;
    using Fenmelor.Model.Administration.Accounting;
    using Fenmelor.Model.Timetabling;
    using Fenmelor.Services;
    using Fenmelor.Services.Timetabling;
    using Fenmelor.Util;
    using System;
    using System.Threading.Tasks;


    public unsafe partial class CAccountingService : ITTAccountingService
    {
        private CElementDaten* m_pKlaDatUser;
        private CElementDaten* m_pLeDatUser;
        private NativeUnitData* m_pUntDatUser;

        /// <summary>
        /// Returns zero unless the teacher is the lesson's own teacher; any other teacher gets no
        /// share of this lesson.
        /// </summary>
        public virtual Task<IValue> GetLessonValueForTeacher(ITTLesson lesson, ITTTeacher teacher, IValueUnit valueUnit)
        {
            int noValue = 0;
            // Native values are fixed-point scaled by 100000, e.g. 150000 becomes 1.5.
            int valueScale = 0x186a0;
            CKoppZeile* ptr = null;
            NativeTeacher* pLe = null;
            IValueUnit valueUnit2 = null;
            decimal divisor = 0m;
            // Runs first so a wrong unit throws even for the zero-value path.
            valueUnit2 = CheckThrowUnit(valueUnit);
            // lesson.Teacher may be null, which makes this call throw a NullReferenceException.
            if (!lesson.Teacher.Equals(teacher))
            {
                return Task.FromResult<IValue>(Value.Fixed((decimal)noValue, valueUnit2, LingNet.Instance.Txt(0x2b31, 2)));
            }
            pLe = GetTeacher(teacher);
            if (pLe == null)
            {
                throw new TTTeacherNotFoundException();
            }
            ptr = GetLesson(lesson);
            int unitValue = 0;
            // Field 116 holds the unit number; +12 is the argument the native call expects for
            // that unit.
            unitValue = Module1.wlb(*(int*)((IntPtr)ptr + 116) + 12, ptr);
            divisor = (decimal)valueScale;
            return Task.FromResult<IValue>(Value.Fixed((decimal)Module1.avch(*(int*)((IntPtr)ptr + 116), (CElement*)pLe, unitValue, 0) / divisor, valueUnit2, LingNet.Instance.Txt(0x2b31, 2)));
        }

        public virtual Task<IValue> GetLessonValueForClass(ITTLesson lesson, ITTClass aClass, IValueUnit valueUnit)
        {
            int valueScale = 0x186a0;
            CKoppZeile* ptr = null;
            decimal divisor = 0m;
            int unitValue = 0;
            NativeTeacher* pLe = null;
            IValueUnit valueUnit2 = null;
            valueUnit2 = CheckThrowUnit(valueUnit);
            // pLe may be null here; unlike the teacher variant this method does not check it.
            pLe = GetTeacher(lesson.Teacher);
            ptr = GetLesson(lesson);
            unitValue = Module1.wlb(*(int*)((IntPtr)ptr + 116) + 12, ptr);
            divisor = (decimal)valueScale;
            // The last argument 1 selects the class-side calculation, where the teacher method
            // passes 0.
            return Task.FromResult<IValue>(
                Value.Fixed((decimal)Module1.avch(*(int*)((IntPtr)ptr + 116), (CElement*)pLe, unitValue, 1) / divisor, valueUnit2, LingNet.Instance.Txt(0x2b31, 2)));
        }

        private CKoppZeile* GetLesson(ITTLesson lesson)
        {
            TTLessonWrapper wrapper = null;
            wrapper = lesson as TTLessonWrapper;
            if (wrapper != null)
            {
                return wrapper.NativeObject;
            }
            // Non-native lessons are resolved by looking up the scheduling unit, then the row for
            // the lesson's teacher.
            NativeUnit* unit = Module1.avcc(Module1.pUntDat, lesson.SchedulingUnit.Id, 0);
            NativeTeacher* teacher = GetTeacher(lesson.Teacher);
            return Module1.avcb(unit, teacher);
        }

        private IValueUnit CheckThrowUnit(IValueUnit unit)
        {
            IValueUnit globalUnit = NetUtils.GetGlobalValueUnit(false);
            // A null unit means the global unit; any other unit that is not the global one is
            // rejected.
            if (unit == null)
            {
                unit = globalUnit;
            }
            if (!globalUnit.Equals(unit))
            {
                throw new InvalidUnitException();
            }
            return unit;
        }
    }

}
