/*
 * Carries a teacher assignment's complementary values: a total, two factors defaulting to 100_000,
 * and a Luxembourg accounting type.
 */
using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Api.WebUntis
{
    public class ComplementaryTeacherAssignmentData
    {
        public int TotalValue { get; set; }

        public int TotalFactor { get; set; } = 100_000;

        public int PeriodicityFactor { get; set; } = 100_000;

        /// <summary>
        /// Defaults to Keines, the enum's zero-valued first member, when never set.
        /// </summary>
        public LuxembourgAccountingType AccountingType { get; set; }

    }

    public enum LuxembourgAccountingType
    {
        Keines,
        Spitz,
        Verschmiert,
        Vertretung
    }

}
