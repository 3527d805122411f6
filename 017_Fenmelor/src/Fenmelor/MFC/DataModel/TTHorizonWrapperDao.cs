/*
 * Reads and changes horizons held in NativeModule.pPerioden; GetAll treats each position of the
 * native period array as one horizon. Lookups build wrappers through
 * NativeModule.HorizonToManaged. Changes fetch the native period by the horizon's Id through
 * Module1.GetPeriode.
 */
using System.Collections.Generic;
using System.Linq;
using Fenmelor.Model;
using Fenmelor.Model.Timetabling;
using Fenmelor.MFC.Services;

namespace Fenmelor.MFC.DataModel

{
    /// <summary>
    /// Data access object for Horizon elements from MFC DocData, e.g. Vector.
    /// </summary>
    public class TTHorizonWrapperDao : ITTHorizonDao
    {
        public unsafe ITTHorizon GetActiveHorizon()
        {
            // Passes 0 as the second argument, whereas GetAll passes
            // CEnvironmentService.MainDatenArt.
            return NativeModule.HorizonToManaged(NativeModule.pPerioden->nCurrHorizon, 0);
        }

        public unsafe IEnumerable<ITTHorizon> GetAll()
        {
            var result = new List<ITTHorizon>();
            // Array positions 0 to m_nSize - 1 serve as the numbers handed to HorizonToManaged;
            // with a size of 3, horizons 0, 1 and 2 are built.
            for (int i = 0; i < NativeModule.pPerioden->m_arPerioden.m_nSize; i++)
            {
                result.Add(NativeModule.HorizonToManaged(i, CEnvironmentService.MainDatenArt));
            }
            return result;
        }

        public ITTHorizon GetByName(string name)
        {
            // Builds the full list on each call and returns the first horizon whose Name equals
            // name exactly, or null.
            return GetAll().FirstOrDefault(horizon => horizon.Name == name);
        }

        /// <summary>
        /// The new horizon takes the parent's name, dates and lessons.
        /// </summary>
        public unsafe ITTHorizon Create(ITTHorizon parent)
        {
            return new TTHorizonWrapper(Module1.CreatePeriode(Module1.GetPeriode(parent.Id)), CEnvironmentService.MainDatenArt);
        }

        public unsafe void Update(ITTHorizon horizon)
        {
            Module1.UpdatePeriode(Module1.GetPeriode(horizon.Id));
        }

        /// <summary>
        /// Deletes the horizon with its lessons.
        /// </summary>
        public unsafe void Delete(ITTHorizon horizon)
        {
            Module1.DeletePeriode(Module1.GetPeriode(horizon.Id));
        }

        public unsafe void SetActiveHorizon(ITTHorizon horizon)
        {
            Module1.SetCurrentPeriode(Module1.GetPeriode(horizon.Id));
        }
    }
}
