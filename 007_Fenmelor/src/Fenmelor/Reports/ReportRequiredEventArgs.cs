/*
 * Carries the settings of one report request to whoever handles it: a date range, up to three
 * groupings, three flags, the output kind, three lists of selected names, two further kinds and
 * the chosen report id. Each value is a plain field behind a pass-through property with no checks,
 * and print dumps them all to the console with German labels.
 */
using System;

namespace Fenmelor.Reports
{
    /// <summary>
    /// Fields are protected, so subclasses may read or set them directly instead of through the
    /// properties.
    /// </summary>
    public class ReportRequiredEventArgs : EventArgs
    {
        #region fields
        protected DateTime m_startDate;
        protected DateTime m_endDate;

        /// <summary>
        /// KindOfGrouping is nested in ReportSettingsPanel; an unset grouping holds that enum's
        /// zero value.
        /// </summary>
        protected ReportSettingsPanel.KindOfGrouping m_grouping1;
        protected ReportSettingsPanel.KindOfGrouping m_grouping2;
        protected ReportSettingsPanel.KindOfGrouping m_grouping3;

        protected bool m_vtrStatJeLehrer;
        protected bool m_exportMitPersonalnummer;
        protected bool m_matrixdruck;

        protected KindOfRequest m_kindOfRequest;

        /// <summary>
        /// The arrays start out null; print requires all three to be set, even if empty, because
        /// foreach over a null array throws NullReferenceException.
        /// </summary>
        protected string[] m_selectedElements;
        protected string[] m_selectedSubjects;
        protected string[] m_selectedAbsenceReasons;

        protected KindOfSelectedElements m_kindOfSelectedElements;
        protected KindOfSubstitution m_kindOfSubstitution;

        protected int m_selectedReportId;
        #endregion

        #region constructor
        /// <summary>
        /// The constructor sets nothing, so every value starts at its default: dates at
        /// DateTime.MinValue, flags false, arrays null, m_selectedReportId 0, and each enum field
        /// at its first member, such as SEITENANSICHT for m_kindOfRequest.
        /// </summary>
        public ReportRequiredEventArgs() { }
        #endregion

        #region properties
        public DateTime startDate
        {
            get { return m_startDate; }
            set { m_startDate = value; }
        }
        public DateTime endDate
        {
            get { return m_endDate; }
            set { m_endDate = value; }
        }


        public ReportSettingsPanel.KindOfGrouping grouping1
        {
            get { return m_grouping1; }
            set { m_grouping1 = value; }
        }

        public ReportSettingsPanel.KindOfGrouping grouping2
        {
            get { return m_grouping2; }
            set { m_grouping2 = value; }
        }

        public ReportSettingsPanel.KindOfGrouping grouping3
        {
            get { return m_grouping3; }
            set { m_grouping3 = value; }
        }

        public bool vtrStatJeLehrer
        {
            get { return m_vtrStatJeLehrer; }
            set { m_vtrStatJeLehrer = value; }
        }

        public bool exportMitPersonalnummer
        {
            get { return m_exportMitPersonalnummer; }
            set { m_exportMitPersonalnummer = value; }
        }

        public bool matrixdruck
        {
            get { return m_matrixdruck; }
            set { m_matrixdruck = value; }
        }

        public KindOfRequest kindOfRequest
        {
            get { return m_kindOfRequest; }
            set { m_kindOfRequest = value; }
        }

        public string[] selectedElements
        {
            get { return m_selectedElements; }
            set { m_selectedElements = value; }
        }
        public string[] selectedSubjects
        {
            get { return m_selectedSubjects; }
            set { m_selectedSubjects = value; }
        }
        public string[] selectedAbsenceReasons
        {
            get { return m_selectedAbsenceReasons; }
            set { m_selectedAbsenceReasons = value; }
        }

        public KindOfSelectedElements kindOfSelectedElements
        {
            get { return m_kindOfSelectedElements; }
            set { m_kindOfSelectedElements = value; }
        }

        public KindOfSubstitution kindOfSubstitution
        {
            get { return m_kindOfSubstitution; }
            set { m_kindOfSubstitution = value; }
        }

        public int selectedReportId
        {
            get { return m_selectedReportId; }
            set { m_selectedReportId = value; }
        }

        #endregion

        #region methods
        /// <summary>
        /// Debug dump with one labelled line per scalar value, then each array under its own
        /// heading with one entry per line. Enum values print by member name, for example PDF,
        /// dates use the current culture's format, and bools print as True or False.
        /// </summary>
        public void print()
        {
            Console.WriteLine("Startdatum:          " + m_startDate.ToString());
            Console.WriteLine("Enddatum:            " + m_endDate.ToString());
            Console.WriteLine("Gruppierung 1:       " + m_grouping1.ToString());
            Console.WriteLine("Gruppierung 2:       " + m_grouping2.ToString());
            Console.WriteLine("Gruppierung 3:       " + m_grouping3.ToString());
            Console.WriteLine("Vtr.Stat. je Lehrer: " + m_vtrStatJeLehrer.ToString());
            Console.WriteLine("Exp. m. Personalnr.: " + m_exportMitPersonalnummer.ToString());
            Console.WriteLine("Matrixdruck:         " + m_matrixdruck.ToString());
            // The trailing \n leaves a blank line before the first list heading; the later
            // headings start with \n to give the same spacing.
            Console.WriteLine("Art der Anfrage:     " + m_kindOfRequest.ToString() + "\n");
            
            Console.WriteLine("Ausgewählte Elemente:");
            foreach (String s in m_selectedElements)
            {
                Console.WriteLine(s);
            }

            Console.WriteLine("\nAusgewählte Fächer:");
            foreach (String s in m_selectedSubjects)
            {
                Console.WriteLine(s);
            }

            Console.WriteLine("\nAusgewählte Absenzgründe:");
            foreach (String s in m_selectedAbsenceReasons)
            {
                Console.WriteLine(s);
            }

            Console.WriteLine("\nArt der Elemente:    " + m_kindOfSelectedElements.ToString());
            Console.WriteLine("Art der Vtr:         " + m_kindOfSubstitution.ToString());

            Console.WriteLine("ID des Berichts:     " + m_selectedReportId);
        }
        #endregion

        #region enums
        /// <summary>
        /// These enums are nested, so outside code names them as
        /// ReportRequiredEventArgs.KindOfRequest and so on; ToString of a member gives its name,
        /// which is what print writes out.
        /// </summary>
        public enum KindOfSelectedElements {CLASSES, TEACHER, STUDENTS}
        public enum KindOfRequest {SEITENANSICHT, DRUCK, EXPORTVS, EXCEL, PDF}
        public enum KindOfSubstitution {CANCELATION, SUBSTITUTION, LESSON}
        #endregion
    }
}
