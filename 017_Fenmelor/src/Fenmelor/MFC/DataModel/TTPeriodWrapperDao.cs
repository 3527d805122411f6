/*
 * Splits an id into a unit key (id / 1000000) and an index (id % 1000000), finds the unit in
 * NativeModule.pUntDat and builds an ITTPeriod through PeriodToManaged, only when pMin holds no
 * elements.
 */
using Fenmelor.Model;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.MFC.DataModel

{
    /// <summary>
    /// Data access object for TT elements from MFC DocData, e.g. Vector.
    /// </summary>
    public class TTPeriodWrapperDao : ITTPeriodDao
    {
        public unsafe ITTPeriod GetPeriodById(int id)
        {
            if (NativeModule.pMin->nAnzElemente != 0) return null;
            var mfcDate = id;
            var mfcId = mfcDate % 1000000;
            mfcDate = mfcDate / 1000000;
            var date = NativeModule.FindUnit(NativeModule.pUntDat, mfcDate, 0);
            if (date != null && date->UntSInd.AnzElemente > mfcId)
            {
                if (mfcId >= 0 && mfcId < date->UntSInd.AnzElemente)
                {
                    return NativeModule.PeriodToManaged(mfcId * 44 + date->UntSInd.pFirstElement, date, null);
                }
                // Reached only for a negative index, since an index at or above the count fails
                // the outer check and returns null.
                NativeModule.AfxThrowInvalidArgException();
            }
            return null;
        }
    }
}
