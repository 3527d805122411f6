using System.Threading;

using Fenmelor.Model.Timetabling;
using static Module1;

namespace Fenmelor.MFC.DataModel
{
    public partial class TTSchedulingUnitWrapperDao : ITTSchedulingUnitDao
    {
        #region Const & Fields

        /// <summary>
        /// Native unit table used for lookups by id; read-only after construction.
        /// </summary>
        private readonly unsafe NativeUnitData* m_pUntDatUser;
        private readonly int m_datenArt;

        /// <summary>
        /// Guards the lookup and the avnx call in Delete; the final xak call runs outside it.
        /// </summary>
        private readonly object m_lockObject;

        #endregion

        #region Constructor

        /// <summary>
        /// Every instance built this way gets its own lock object, so two such DAOs do not
        /// serialise against each other.
        /// </summary>
        public TTSchedulingUnitWrapperDao(int DatenArt) : this(DatenArt, new object()) { }

        #endregion

        #region Overrides

        /// <summary>
        /// Locks only the lookup and avnx step; xak is called after the lock is released, so it
        /// never runs while this lock is held.
        /// </summary>
        public virtual unsafe void Delete(ITTSchedulingUnit unit)
        {
            NativeUnit* coreDataUnit;
            Monitor.Enter(m_lockObject);
            try
            {
                // Looks the unit up by Id; null means no native unit exists, and then nothing else
                // happens.
                coreDataUnit = avcc(m_pUntDatUser, unit.Id, 0);

                if (null != coreDataUnit)
                    avnx(coreDataUnit, 16);
            }
            finally
            {
                Monitor.Exit(m_lockObject);
            }

            // Reuses the pointer found under the lock; null skips this call too.
            if (null != coreDataUnit)
                xak(coreDataUnit);
        }

        #endregion

        #region Private Dao Methods

        /// <summary>
        /// Builds a unit in the period's horizon from a template: prepare the template, create the
        /// unit, copy model data, align date ranges, then wrap it.
        /// </summary>
        unsafe ITTSchedulingUnit CreateFromOtherHorizonUnt(NativeUnit* pTemplateUnt, CPeriode* pCreatePeriode, ITTSchedulingUnit unit)
        {
            // Reads a single byte at offset 41 of the period; the same byte is passed to avns
            // below.
            avnt(pTemplateUnt, 1, *(byte*)((nint)pCreatePeriode + 41));
            // Reads an int at offset 760 of the template; raw offsets depend on the native struct
            // layout.
            NativeUnit* pUnt = avns(*(int*)((nint)pTemplateUnt + 760), *(byte*)((nint)pCreatePeriode + 41));
            TransferDataFromSchedulingUnitToUnt(unit, pUnt);
            // Runs only after the new unit holds the transferred data.
            UnifyDateRangesOverHorizons(pTemplateUnt);
            return xde(pUnt, 0);
        }

        #endregion
    }

}
