using Fenmelor.Model;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.MFC.DataModel

{
    /// <summary>
    /// Data access object for Horizon elements from MFC DocData, e.g. Vector.
    /// </summary>
    public class TTHorizonWrapperDao : ITTHorizonDao
    {
        /// <summary>
        /// Converts the horizon whose index is stored in nCurrHorizon, passing 0 as the second
        /// argument.
        /// </summary>
        public unsafe ITTHorizon GetActiveHorizon()
        {
            return NativeModule.HorizonToManaged(NativeModule.pPerioden->nCurrHorizon, 0);
        }
    }
}
