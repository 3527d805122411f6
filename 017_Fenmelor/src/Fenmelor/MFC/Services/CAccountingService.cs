/*
 * Computes accounting values for lessons and teachers by calling native routines on the live unit
 * and teacher data and scaling their integer results by 100000 into IValue objects. Every value
 * method except GetTotalLessonFactor passes its unit through CheckThrowUnit, so only the global
 * unit or null is accepted. GetLesson and GetTeacher map managed objects back to native records,
 * using the wrapped pointer when there is one and a lookup otherwise. The teacher methods throw
 * TTTeacherNotFoundException when no native teacher is found.
 */
namespace Fenmelor.MFC.Services
{
    using Fenmelor.FrameworkExtensions;
    using Fenmelor.FrameworkExtensions.Accounting;
    using Fenmelor.Lingua;
    using Fenmelor.MFC.DataModel;
    using Fenmelor.Model.Administration;
    using Fenmelor.Model.Timetabling;
    using Fenmelor.Services;
    using Fenmelor.Services.Timetabling;
    using Fenmelor.Util;
    using System;
    using System.Linq;


    public unsafe partial class CAccountingService : ITTAccountingService
    {
        private CElementDaten* m_pKlaDatUser;
        private CElementDaten* m_pLeDatUser;
        private NativeUnitData* m_pUntDatUser;

        public CAccountingService()
        {
            // These pointers are read once here for the main DatenArt; a later reassignment of
            // Module1.pUntDat is not seen by this instance.
            m_pKlaDatUser = Module1.GetElementDaten('K', CEnvironmentService.MainDatenArt);
            m_pLeDatUser = Module1.GetElementDaten('L', CEnvironmentService.MainDatenArt);
            m_pUntDatUser = Module1.pUntDat;
        }

        /// <summary>
        /// A value entered without an operator is the lesson's fixed value; otherwise it has none (zero).
        /// </summary>
        public virtual IValue GetFixedLessonValue(ITTLesson lesson, IValueUnit valueUnit)
        {
            IValueUnit unit = CheckThrowUnit(valueUnit);
            // lesson.Value.Amount is already divided by 100000, so nothing is scaled here; a
            // NotSet lesson with amount 2.5 yields 2.5, and a ratio lesson yields 0.
            return Value.Fixed(lesson.ValueOperator == ValueOperator.NotSet ? lesson.Value.Amount : 0m, unit, LingNet.Instance.Txt(0x2b31, 2));
        }

        /// <summary>
        /// The factor a ratio or multiplier gives the lesson; 1 for any other lesson. A factor has no unit.
        /// </summary>
        public virtual IValue GetTotalLessonFactor(ITTLesson lesson, IValueUnit valueUnit)
        {
            // valueUnit does not go through CheckThrowUnit, so no InvalidUnitException can arise
            // here.
            return Value.Fixed(lesson.ValueOperator != ValueOperator.NotSet ? lesson.Value.Amount : 1m, ValueUnit.One, LingNet.Instance.Txt(0x2b31, 2));
        }

        /// <summary>
        /// The values of the teacher's lines in the lessons of the current horizon.
        /// </summary>
        public virtual IValue GetTotalLessonValueForTeacher(ITTTeacher teacher, IValueUnit valueUnit)
        {
            IValueUnit unit = CheckThrowUnit(valueUnit);
            NativeTeacher* pLe = GetTeacher(teacher);
            if (pLe == null)
            {
                throw new TTTeacherNotFoundException();
            }
            int total = 0;
            // Only units that hold a line for the teacher and whose period number matches the
            // current period are counted; with no current period the total stays 0. Raw results
            // are summed before a single scaling, e.g. 100000 and 250000 give 3.5.
            for (int i = 0; i < m_pUntDatUser->m_arUnt.m_nSize; i++)
            {
                NativeUnit* pUnt = (NativeUnit*)m_pUntDatUser->m_arUnt[i];
                CKoppZeile* ptr = Module1.avcb(pUnt, pLe);
                if (ptr != null && NativeModule.pPerioden->pPrd != null && pUnt->m_nPeriode == NativeModule.pPerioden->pPrd->m_nNummer)
                {
                    total += Module1.avch((int)pUnt, (CElement*)pLe, Module1.wlb((int)pUnt + 12, ptr), 0);
                }
            }
            return Value.Fixed(total / 100000m, unit, LingNet.Instance.Txt(0x2b31, 2));
        }

        /// <summary>
        /// The teacher's reductions, apart from the lessons.
        /// </summary>
        public virtual IValue GetTotalReductionValueForTeacher(ITTTeacher teacher, IValueUnit valueUnit)
        {
            IValueUnit unit = CheckThrowUnit(valueUnit);
            NativeTeacher* pLe = GetTeacher(teacher);
            if (pLe == null)
            {
                throw new TTTeacherNotFoundException();
            }
            // The native reduction value uses the same 100000 scale.
            return Value.Fixed(Module1.GetReduktionWert(pLe) / 100000m, unit, LingNet.Instance.Txt(0x2b31, 2));
        }

        /// <summary>
        /// The teacher's native record: a teacher of the document's own, or the teacher of the same name; null for
        /// none.
        /// </summary>
        private NativeTeacher* GetTeacher(ITTTeacher teacher)
        {
            TTTeacherWrapper wrapper = teacher as TTTeacherWrapper;
            if (wrapper != null)
            {
                return wrapper.NativeObject;
            }
            // The name lookup accepts every candidate and returns the record itself; a null
            // teacher gives null, which the teacher methods turn into TTTeacherNotFoundException.
            return teacher == null ? null : (NativeTeacher*)NativeElementList.GetByName(m_pLeDatUser, teacher.Name, p => true, p => p);
        }

        public virtual IValue GetLessonValueForTeacher(ITTLesson lesson, ITTTeacher teacher, IValueUnit valueUnit)
        {
            int noValue = 0;
            // 0x186a0 is 100000, the scale the other value methods use.
            int valueScale = 0x186a0;
            CKoppZeile* ptr = null;
            NativeTeacher* pLe = null;
            IValueUnit valueUnit2 = null;
            decimal divisor = 0m;
            valueUnit2 = CheckThrowUnit(valueUnit);
            // lesson.Teacher may be null; such a lesson has no teacher share and yields zero.
            if (lesson.Teacher == null || !lesson.Teacher.Equals(teacher))
            {
                return Value.Fixed((decimal)noValue, valueUnit2, LingNet.Instance.Txt(0x2b31, 2));
            }
            pLe = GetTeacher(teacher);
            if (pLe == null)
            {
                throw new TTTeacherNotFoundException();
            }
            ptr = GetLesson(lesson);
            int unitValue = 0;
            // Field 116 holds the line's lesson (CUnt*); +12 is the lesson's element list the native
            // call expects.
            unitValue = Module1.wlb(*(int*)((IntPtr)ptr + 116) + 12, ptr);
            divisor = (decimal)valueScale;
            // The same native call as in GetLessonValueForClass, with 0 as the last argument where
            // that method passes 1; a raw result of 50000 gives 0.5.
            return Value.Fixed((decimal)Module1.avch(*(int*)((IntPtr)ptr + 116), (CElement*)pLe, unitValue, 0) / divisor, valueUnit2, LingNet.Instance.Txt(0x2b31, 2));
        }

        public virtual IValue GetLessonValueForClass(ITTLesson lesson, ITTClass aClass, IValueUnit valueUnit)
        {
            int valueScale = 0x186a0;
            CKoppZeile* ptr = null;
            decimal divisor = 0m;
            int unitValue = 0;
            NativeTeacher* pLe = null;
            IValueUnit valueUnit2 = null;
            valueUnit2 = CheckThrowUnit(valueUnit);
            // A class that does not take part in the lesson has no share of it and yields zero.
            if (!lesson.Classes.Contains(aClass))
            {
                return Value.Fixed(0m, valueUnit2, LingNet.Instance.Txt(0x2b31, 2));
            }
            // The teacher record comes from the lesson's own teacher, since this method gets no
            // teacher parameter.
            pLe = GetTeacher(lesson.Teacher);
            ptr = GetLesson(lesson);
            unitValue = Module1.wlb(*(int*)((IntPtr)ptr + 116) + 12, ptr);
            divisor = (decimal)valueScale;
            return Value.Fixed((decimal)Module1.avch(*(int*)((IntPtr)ptr + 116), (CElement*)pLe, unitValue, 1) / divisor, valueUnit2, LingNet.Instance.Txt(0x2b31, 2));
        }

        private CKoppZeile* GetLesson(ITTLesson lesson)
        {
            TTLessonWrapper wrapper = null;
            wrapper = lesson as TTLessonWrapper;
            if (wrapper != null)
            {
                return wrapper.NativeObject;
            }
            // A lesson that is not a wrapper is found by its scheduling unit's Id under DatenArt
            // 0, then by its teacher within that unit.
            NativeUnit* unit = Module1.avcc(Module1.pUntDat, lesson.SchedulingUnit.Id, 0);
            NativeTeacher* teacher = GetTeacher(lesson.Teacher);
            return Module1.avcb(unit, teacher);
        }

        private IValueUnit CheckThrowUnit(IValueUnit unit)
        {
            // A null unit stands for the global unit; any other must equal it or
            // InvalidUnitException is thrown, so the result always equals the global unit.
            IValueUnit globalUnit = NetUtils.GetGlobalValueUnit(false);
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
