/*
 * Holds process-wide state as static properties: timetable horizons, the current horizon, the
 * school year, departments, substitutions, absence and reduction reasons, and settings. Callers
 * fill and share the lists but cannot replace them from outside.
 */
using System.Collections.Generic;
using Fenmelor.DataModel;
using Fenmelor.FrameworkExtensions;
using Fenmelor.FrameworkExtensions.Configuration;

namespace Fenmelor.DataModel
{
    public class GlobalData
    {
        public static List<ITTHorizon> TTHorizons { get; private set; }
        public static ITTHorizon CurrentHorizon { get; set; }
        public static DateTimeRange SchoolYear { get; set; }
        public static List<IDepartment> Departments { get; private set; }
        public static List<ISubstitution> Substitutions { get; private set; }
        public static List<IAbsenceReason> AbsenceReasons { get; private set; }
        public static List<IReductionReason> ReductionReasons { get; private set; }
        public static IUntisSettings GlobalSettings { get; set; }
        public static IUntisSettings UserSettings { get; set; }
        public static INativeWrapper UntisSettingsArray { get; set; }

        /// <summary>
        /// The lists start empty before first use. The horizon and both settings start null, so
        /// readers must check them. SchoolYear and UntisSettingsArray keep their default values.
        /// </summary>
        static GlobalData()
        {
            TTHorizons = new List<ITTHorizon>();
            Departments = new List<IDepartment>();
            Substitutions = new List<ISubstitution>();
            AbsenceReasons = new List<IAbsenceReason>();
            ReductionReasons = new List<IReductionReason>();
            CurrentHorizon = null;
            GlobalSettings = null;
            UserSettings = null;
        }
    }
}
