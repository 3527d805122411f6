/*
 * Event argument types carrying filter and selection state: a teacher or class name with a date
 * range, checkbox flags for the weekday distribution, the selected list tab, and absence-reason
 * codes scoped to a class, a teacher or all. Senders fill them through constructors or setters,
 * and handlers read the values back.
 */
using System;
using System.Windows.Forms;

namespace Fenmelor.VtrStatistik.Events
{
    public class LehrerChangedEventArgs : EventArgs
    {
        public DateTime startDate { get; set; }

        public DateTime endDate { get; set; }

        public string Lehrer { get; set; }

        public LehrerChangedEventArgs()
        {
        }

        /// <summary>
        /// Maps DateVon to startDate and DateBis to endDate, with no check that the start comes
        /// before the end.
        /// </summary>
        public LehrerChangedEventArgs(string sLehrer, DateTime DateVon, DateTime DateBis)
        {
            Lehrer    = sLehrer;
            startDate = DateVon;
            endDate   = DateBis;
        }
    }

    public class KlasseChangedEventArgs : EventArgs
    {
        public DateTime startDate { get; set; }

        public DateTime endDate { get; set; }

        public string Klasse { get; set; }

        public KlasseChangedEventArgs()
        {
        }

        public KlasseChangedEventArgs(string sKlasse, DateTime DateVon, DateTime DateBis)
        {
            Klasse = sKlasse;
            startDate = DateVon;
            endDate = DateBis;
        }
    }

    public class WochentagsverteilungFilterEventArgs : EventArgs
    {
        /// <summary>
        /// The two flags are independent, so both may be set or cleared together.
        /// </summary>
        public bool bEntfallChecked    { get; set; }

        public bool bVtrChecked { get; set; }

        public WochentagsverteilungFilterEventArgs()
        {
        }
    }

    public class VtrListeTabChangedEventArgs : EventArgs
    {
        public VtrListeTabEnum Tab { get; set; }

        public VtrListeTabChangedEventArgs()
        {
        }
    }

    public class AbsenceReasonFilterEventArgs : EventArgs
    {
        /// <summary>
        /// Scope of the filter, set by both constructors.
        /// </summary>
        public AbsenceReasonElementType Type;

        public string[] AbsenceReason { get; set; }
        // array and not string ab "AL,U" is a valid string

        public AbsenceReasonFilterEventArgs(AbsenceReasonElementType type)
        {
            Type = type;
            // Null rather than an empty array, so handlers must test for null before iterating.
            AbsenceReason = null;
        }

        public AbsenceReasonFilterEventArgs(string[] sAbsenceReason, AbsenceReasonElementType type)
        {
            Type = type;
            AbsenceReason = sAbsenceReason;
        }

        public enum AbsenceReasonElementType
        {
            Klasse,
            Lehrer,
            All
        }

    }
}
