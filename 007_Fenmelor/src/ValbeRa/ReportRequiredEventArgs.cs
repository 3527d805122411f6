using System;

namespace ValbeRa {
    /// <summary>
    /// Plain property bag passed with a report request. Every field is set separately after the
    /// parameterless constructor, so an unset field keeps its default: DateTime.MinValue for dates,
    /// false for flags, 0 for the report ID, the first member for enums, and null for the arrays.
    /// </summary>
    public class ReportRequiredEventArgs : System.EventArgs {
        /// <summary>
        /// Die Enumeration KindOfRequest gibt an, in welcher Form das Ergebnis zurückgegeben werden soll.
        /// </summary>
        public enum KindOfRequest {
            SEITENANSICHT,
            DRUCK,
            EXPORTVS,
            EXCEL
        }
        public enum KindOfSelectedElements {
            CLASSES,
            TEACHER,
            STUDENTS
        }
        public enum KindOfSubstitution {
            CANCELATION,
            SUBSTITUTION,
            LESSON
        }

        protected DateTime m_startDate;
        protected DateTime m_endDate;
        protected ReportSettingsPanel.KindOfGrouping m_grouping1;
        protected ReportSettingsPanel.KindOfGrouping m_grouping2;
        protected ReportSettingsPanel.KindOfGrouping m_grouping3;
        protected bool m_vtrStatJeLehrer;
        protected bool m_exportMitPersonalnummer;
        protected bool m_matrixdruck;
        protected KindOfRequest m_kindOfRequest;
        protected string[] m_selectedElements;
        protected string[] m_selectedSubjects;
        protected string[] m_selectedAbsenceReasons;
        protected KindOfSelectedElements m_kindOfSelectedElements;
        protected KindOfSubstitution m_kindOfSubstitution;
        /// <summary>
        /// Holds 0 until a report is chosen, so 0 can't be told apart from a report that was set to
        /// ID 0.
        /// </summary>
        protected int m_selectedReportId;

        public ReportRequiredEventArgs() {
        }

        /// <summary> 
        /// Gibt das ausgewählte Startdatum an.
        /// </summary>
        public DateTime startDate {
            get { return m_startDate; }
            set { m_startDate = value; }
        }

        /// <summary> 
        /// Gibt das ausgewählte Enddatum an.
        /// </summary>
        public DateTime endDate {
            get { return m_endDate; }
            set { m_endDate = value; }
        }

        /// <summary> 
        /// Gibt die ausgewählte Gruppierung 1 an.
        /// </summary>
        public ReportSettingsPanel.KindOfGrouping grouping1 {
            get { return m_grouping1; }
            set { m_grouping1 = value; }
        }

        /// <summary> 
        /// Gibt die ausgewählte Gruppierung 2 an.
        /// </summary>
        public ReportSettingsPanel.KindOfGrouping grouping2 {
            get { return m_grouping2; }
            set { m_grouping2 = value; }
        }

        /// <summary> 
        /// Gibt die ausgewählte Gruppierung 3 an.
        /// </summary>
        public ReportSettingsPanel.KindOfGrouping grouping3 {
            get { return m_grouping3; }
            set { m_grouping3 = value; }
        }

        public bool vtrStatJeLehrer {
            get { return m_vtrStatJeLehrer; }
            set { m_vtrStatJeLehrer = value; }
        }

        /// <summary> 
        /// Gibt an, ob die Export-Datei die mit Personalnummer angelegt werden soll.
        /// </summary>
        public bool exportMitPersonalnummer {
            get { return m_exportMitPersonalnummer; }
            set { m_exportMitPersonalnummer = value; }
        }

        /// <summary> 
        /// Gibt an, ob bei Berichten des alten Typs Vertretung der Aufbau in Matrixform erfolgen soll.
        /// </summary>
        public bool matrixdruck {
            get { return m_matrixdruck; }
            set { m_matrixdruck = value; }
        }

        /// <summary> 
        /// Gibt an, um welche Anfrage es sich handelt (Vorschau, Druck, Export in VS..., Export nach Excel...).
        /// </summary>
        public KindOfRequest kindOfRequest {
            get { return m_kindOfRequest; }
            set { m_kindOfRequest = value; }
        }

        /// <summary> 
        /// Gibt an, um welche Elemente es sich handelt (Klassen, Lehrer, Schüler).
        /// </summary>
        public string[] selectedElements {
            get { return m_selectedElements; }
            set { m_selectedElements = value; }
        }

        /// <summary> 
        /// Gibt an, um welche Fächer es sich handelt.
        /// </summary>
        public string[] selectedSubjects {
            get { return m_selectedSubjects; }
            set { m_selectedSubjects = value; }
        }

        /// <summary> 
        /// Gibt an, um welche Absenzgründe es sich handelt.
        /// </summary>
        public string[] selectedAbsenceReasons {
            get { return m_selectedAbsenceReasons; }
            set { m_selectedAbsenceReasons = value; }
        }

        /// <summary> 
        /// Gibt an, um welche Art von Elementen es sich handelt (Klassen, Lehrer, Schüler).
        /// </summary>
        public KindOfSelectedElements kindOfSelectedElements {
            get { return m_kindOfSelectedElements; }
            set { m_kindOfSelectedElements = value; }
        }

        /// <summary> 
        /// Gibt an, um welche Art von Vertretung es sich handelt (Entfall, Vertretung, Unterricht).
        /// </summary>
        public KindOfSubstitution kindOfSubstitution {
            get { return m_kindOfSubstitution; }
            set { m_kindOfSubstitution = value; }
        }

        /// <summary> 
        /// ID des selektierten Berichts.
        /// </summary>
        public int selectedReportId {
            get { return m_selectedReportId; }
            set { m_selectedReportId = value; }
        }

        /// <summary>
        /// Writes every setting to the console with fixed-width labels so the values line up in one
        /// column. The dump is in field order, and kindOfSelectedElements and kindOfSubstitution
        /// come after the lists even though they are declared earlier.
        /// </summary>
        public void print() {
            // DateTime.ToString uses the current culture, so the printed date format depends on
            // the machine's settings.
            Console.WriteLine("Startdatum:          " + m_startDate.ToString());
            Console.WriteLine("Enddatum:            " + m_endDate.ToString());
            Console.WriteLine("Gruppierung 1:       " + m_grouping1.ToString());
            Console.WriteLine("Gruppierung 2:       " + m_grouping2.ToString());
            Console.WriteLine("Gruppierung 3:       " + m_grouping3.ToString());
            Console.WriteLine("Vtr.Stat. je Lehrer: " + m_vtrStatJeLehrer.ToString());
            Console.WriteLine("Exp. m. Personalnr.: " + m_exportMitPersonalnummer.ToString());
            Console.WriteLine("Matrixdruck:         " + m_matrixdruck.ToString());
            // The trailing "\n" together with WriteLine leaves a blank line before the element
            // list. Each later list heading starts with "\n" for the same reason.
            Console.WriteLine("Art der Anfrage:     " + m_kindOfRequest.ToString() + "\n");
            Console.WriteLine("Ausgewählte Elemente:");
            // The three array loops throw NullReferenceException if the matching array was never
            // assigned, so a caller must set each one, at least to an empty array, before calling
            // print. An empty array prints only the heading.
            foreach (string item in m_selectedElements) { Console.WriteLine(item); }
            Console.WriteLine("\nAusgewählte Fächer:");
            foreach (string item in m_selectedSubjects) { Console.WriteLine(item); }
            Console.WriteLine("\nAusgewählte Absenzgründe:");
            foreach (string item in m_selectedAbsenceReasons) { Console.WriteLine(item); }
            Console.WriteLine("\nArt der Elemente:    " + m_kindOfSelectedElements.ToString());
            Console.WriteLine("Art der Vtr:         " + m_kindOfSubstitution.ToString());
            Console.WriteLine("ID des Berichts:     " + m_selectedReportId);
        }
    }
}
