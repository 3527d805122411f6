using System.Drawing;
using Fenmelor.FrameworkExtensions.Accounting;
using Fenmelor.Model.Administration;
using NodaTime;

namespace Fenmelor.Model.Api.WebUntis
{
    /// <summary>
    /// What the web service needs of a lesson beyond the lesson itself. Factors and values are
    /// integers scaled by 100000 (0.75 is 75000); FixedValue is -1 when the lesson has none.
    /// </summary>
    public class ComplementaryLessonData
    {
        public Color? BackColor { get; set; }

        public Color? ForeColor { get; set; }

        public DateScheme DateScheme { get; set; }

        public int FixedValue { get; set; }

        public int LessonFactor { get; set; }

        public int TimeFactor { get; set; }

        public bool ExcludeFromCentral { get; set; }

        public bool PerformanceGroup { get; set; }

        public bool StudentAbsenceCheck { get; set; }

        public bool TeachingContentEntries { get; set; }

        public string GegenstandsArt { get; set; }

        public int StudentCount { get; set; }

        public bool UseOfficialSchoolStartLux { get; set; }

        public LocalDate OfficialSchoolStartLux { get; set; }

        public string LessonText { get; set; }
    }

    /// <summary>
    /// The Hamburg real periods and value of one teacher assignment, sent only when
    /// ShouldExportHamburgValues is set.
    /// </summary>
    public class HamburgRealValuesExportData
    {
        public bool ShouldExportHamburgValues { get; set; }

        public IValue HamburgRealPeriods { get; set; }

        public IValue HamburgRealValue { get; set; }
    }
}
