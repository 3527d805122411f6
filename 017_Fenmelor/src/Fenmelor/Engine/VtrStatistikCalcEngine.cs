/*
 * Sorts substitution-type codes into a cancellation group and a substitution group, and gives
 * entry points for an absence-reason histogram and for counting an element's substitutions or
 * cancellations between two times. Both counts come from GetAllVertretungen and differ only in its
 * boolean argument.
 */
#pragma warning disable 105
using System.Collections.Generic;
using System;
using System.Windows.Forms.DataVisualization.Charting;

namespace Fenmelor.Engine
{
    public partial class VtrStatistikCalcEngine
    {
        #region Vertretungsarten

        /// <summary>
        /// True for six codes: 1, 6, 7, 11, 15 and 16. Any other value, including 0 or a negative
        /// one, gives false.
        /// </summary>
        private static bool IsKindOfEntfall(int VtrArt)
        {
            switch (VtrArt)
            {
                case 6:
                case 7:
                case 1:
                case 11:
                case 15:
                case 16:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True for 23 codes, none of which IsKindOfEntfall accepts, so no code is in both groups.
        /// Codes such as 14 or 28 are in neither, so both checks return false for them.
        /// </summary>
        private static bool IsKindOfVertretung(int VtrArt)
        {
            switch (VtrArt)
            {
                case 22:
                case 2:
                case 10:
                case 4:
                case 29:
                case 30:
                case 3:
                case 5:
                case 8:
                case 9:
                case 12:
                case 13:
                case 17:
                case 18:
                case 19:
                case 20:
                case 21:
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 31:
                    return true;
            }
            return false;
        }

        #endregion

        #region Histogramme

        public unsafe static Series CalculateAbsenzGrundHistogram(StepElement* pStpEl, DateTime TimeVon, DateTime TimeBis, System.Collections.Generic.List<System.String> AbsGruNamen, System.Collections.Generic.List<System.String> AbsGruLangNamen)
        {
            // The PresentData pointer passed on lies 352 bytes past the address held in
            // Module1.pPresent. All other arguments go to the other overload unchanged.
            return CalculateAbsenzGrundHistogram((PresentData*)((long)Module1.pPresent + 352), pStpEl, TimeVon, TimeBis, AbsGruNamen, AbsGruLangNamen);
        }

        #endregion

        #region Anzahl

        /// <summary>
        /// Anzahl der Vertretungen eines Elements im übergebenen Zeitraum.
        /// </summary>
        public unsafe static int GetVertretungCount(StepElement* pStpEl, DateTime TimeVon, DateTime TimeBis, CPtrArray* arAbsGrund)
        {
            // The count is the first-dimension length of the array GetAllVertretungen returns with
            // its flag false, so an empty result gives 0.
            return GetAllVertretungen(pStpEl, TimeVon, TimeBis, false, arAbsGrund, 0, 0).GetLength(0);
        }
        
        /// <summary>
        /// Ausfallcount.
        /// </summary>
        public unsafe static int GetEntfallCount(StepElement* pStpEl, DateTime TimeVon, DateTime TimeBis, CPtrArray* arAbsGrund)
        {
            // Same call as GetVertretungCount except that the flag is true.
            return GetAllVertretungen(pStpEl, TimeVon, TimeBis, true, arAbsGrund, 0, 0).GetLength(0);
        }

        #endregion
    }
}
