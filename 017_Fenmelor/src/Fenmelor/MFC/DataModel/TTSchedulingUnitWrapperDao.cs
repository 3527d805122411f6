/*
 * Maps the native lesson table pUntDat onto ITTSchedulingUnit objects, and xde turns native units
 * into wrappers. GetAll keeps only the units of the current period. Create either derives a
 * version of an existing lesson for another horizon or adds a lesson numbered one above the
 * highest in the table. Delete and Create hold m_lockObject while they look up and change the
 * table; GetAll, GetById and Update take no lock. Units are found by Id through avcc.
 */
using System.Collections.Generic;
using System.Threading;

using Fenmelor.Model.Timetabling;
using Fenmelor.MFC.Services;
using static Module1;

namespace Fenmelor.MFC.DataModel
{
    public partial class TTSchedulingUnitWrapperDao : ITTSchedulingUnitDao
    {
        #region Const & Fields

        /// <summary>
        /// Copied from pUntDat once, at construction. A later reassignment of pUntDat does not
        /// reach this instance.
        /// </summary>
        private readonly unsafe NativeUnitData* m_pUntDatUser;
        /// <summary>
        /// Given to xde by GetAll, GetById and the new-lesson path of Create.
        /// CreateFromOtherHorizonUnt passes 0 instead.
        /// </summary>
        private readonly int m_datenArt;

        /// <summary>
        /// Monitor for table changes. Only DAOs built with the same object exclude each other.
        /// </summary>
        private readonly object m_lockObject;

        #endregion

        #region Constructor

        /// <summary>
        /// Gets a private lock object, so its Delete and Create never serialize with another
        /// instance.
        /// </summary>
        public TTSchedulingUnitWrapperDao(int DatenArt) : this(DatenArt, new object()) { }

        public unsafe TTSchedulingUnitWrapperDao(int DatenArt, object lockObject)
        {
            m_pUntDatUser = pUntDat;
            m_datenArt = DatenArt;
            m_lockObject = lockObject;
        }

        #endregion

        #region Overrides

        public virtual unsafe void Delete(ITTSchedulingUnit unit)
        {
            NativeUnit* coreDataUnit;
            Monitor.Enter(m_lockObject);
            try
            {
                // Passes 0 as the third argument, where GetById, Create and Update pass
                // CEnvironmentService.MainDatenArt.
                coreDataUnit = avcc(m_pUntDatUser, unit.Id, 0);

                // An Id without a native unit makes Delete do nothing.
                if (null != coreDataUnit)
                    avnx(coreDataUnit, 16);
            }
            finally
            {
                Monitor.Exit(m_lockObject);
            }

            // xak runs after the lock is released, and only for a unit found above. An exception
            // from avcc or avnx propagates after the finally block and skips it.
            if (null != coreDataUnit)
                xak(coreDataUnit);
        }

        /// <summary>
        /// The lessons of the current horizon.
        /// </summary>
        public virtual unsafe IReadOnlyList<ITTSchedulingUnit> GetAll()
        {
            var result = new List<ITTSchedulingUnit>();
            for (int i = 0; i < m_pUntDatUser->m_arUnt.m_nSize; i++)
            {
                NativeUnit* pUnt = (NativeUnit*)m_pUntDatUser->m_arUnt[i];
                // Without a current period (pPrd null) nothing matches, and the result is empty.
                // Example: units in periods 1, 2 and 1 with current period 1 give two wrappers.
                if (NativeModule.pPerioden->pPrd != null && pUnt->m_nPeriode == NativeModule.pPerioden->pPrd->m_nNummer)
                    result.Add(xde(pUnt, m_datenArt));
            }
            return result;
        }

        public virtual unsafe ITTSchedulingUnit GetById(int id)
        {
            // The lookup uses MainDatenArt, while the wrapper gets this DAO's m_datenArt.
            return xde(avcc(m_pUntDatUser, id, CEnvironmentService.MainDatenArt), m_datenArt);
        }

        /// <summary>
        /// A unit whose Id names a lesson of another horizon becomes that lesson's version in the unit's horizon
        /// (the current one when it has none); any other unit becomes a new lesson.
        /// </summary>
        public virtual unsafe ITTSchedulingUnit Create(ITTSchedulingUnit unit)
        {
            // Resolved before the lock is taken. A unit without a Horizon goes to the current
            // period.
            CPeriode* pCreatePeriode = unit.Horizon != null ? GetPeriode(unit.Horizon.Id) : NativeModule.pPerioden->pPrd;
            Monitor.Enter(m_lockObject);
            try
            {
                // An Id of 0 means no template, so such a unit always becomes a new lesson.
                NativeUnit* pTemplateUnt = unit.Id != 0 ? avcc(m_pUntDatUser, unit.Id, CEnvironmentService.MainDatenArt) : null;
                // A template already in the target period isn't reused. Control falls through and
                // a new lesson is built from the unit's data.
                if (pTemplateUnt != null && pTemplateUnt->m_nPeriode != pCreatePeriode->m_nNummer)
                    return CreateFromOtherHorizonUnt(pTemplateUnt, pCreatePeriode, unit);
                int lessonNumber = 0;
                // Scans every unit, whatever its period, for the highest lesson number. Example:
                // numbers 3, 7 and 5 give 7, so the new lesson is 8; an empty table gives 1.
                for (int i = 0; i < m_pUntDatUser->m_arUnt.m_nSize; i++)
                    lessonNumber = System.Math.Max(lessonNumber, ((NativeUnit*)m_pUntDatUser->m_arUnt[i])->m_nUntNr);
                NativeUnit* pUnt = avns(lessonNumber + 1, pCreatePeriode->m_nNummer);
                // The data is copied into the new native lesson before wrapping, while the lock is
                // still held.
                TransferDataFromSchedulingUnitToUnt(unit, pUnt);
                return xde(pUnt, m_datenArt);
            }
            finally
            {
                // Runs on both return paths and on exceptions.
                Monitor.Exit(m_lockObject);
            }
        }

        /// <summary>
        /// Writes the unit's data to its native lesson (a unit of the document writes it itself).
        /// </summary>
        public virtual unsafe void Update(ITTSchedulingUnit unit)
        {
            NativeUnit* pUnt = avcc(m_pUntDatUser, unit.Id, CEnvironmentService.MainDatenArt);
            if (!(unit is TTSchedulingUnitWrapper))
                TransferDataFromSchedulingUnitToUnt(unit, pUnt);
            // avnk runs for every unit, wrapper or not, after any transfer.
            avnk(pUnt, 0);
        }

        #endregion

        #region Private Dao Methods

        /// <summary>
        /// Called from Create with m_lockObject held. The template goes to avnt with 1 and a byte
        /// read from the target period. avns then makes the new lesson from an int read from the
        /// template and that same period byte.
        /// </summary>
        unsafe ITTSchedulingUnit CreateFromOtherHorizonUnt(NativeUnit* pTemplateUnt, CPeriode* pCreatePeriode, ITTSchedulingUnit unit)
        {
            avnt(pTemplateUnt, 1, *(byte*)((nint)pCreatePeriode + 41));
            NativeUnit* pUnt = avns(*(int*)((nint)pTemplateUnt + 760), *(byte*)((nint)pCreatePeriode + 41));
            // The new lesson receives the unit's data before UnifyDateRangesOverHorizons runs over
            // the template.
            TransferDataFromSchedulingUnitToUnt(unit, pUnt);
            UnifyDateRangesOverHorizons(pTemplateUnt);
            // Wrapped with DatenArt 0, not m_datenArt.
            return xde(pUnt, 0);
        }

        #endregion
    }

}
