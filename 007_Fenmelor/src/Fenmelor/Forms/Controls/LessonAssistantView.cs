using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Fenmelor.Forms.Controls.LessonAssistant;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// The lesson assistant summary that LessonAssistantController fills: one bordered panel per
    /// section with its figures. The controller sets every value between SuspendLayout and
    /// ResumeLayout and then calls Refresh.
    /// </summary>
    public class LessonAssistantView : UserControl
    {
        private readonly Dictionary<LessonAssistantSection, Label> m_sectionLabels = new Dictionary<LessonAssistantSection, Label>();
        private int m_untOhneLehrerPercent;
        private int m_lehrer;
        private int m_sollErfuellt;
        private int m_sollErfuelltPercent;
        private int m_unterSoll;
        private int m_ueberSoll;
        private double m_anrechnungenTotal;
        private int m_anrechnungenCount;
        private int m_lehrerVorschlagFaecher;
        private int m_lehrerVorschlagStunden;
        private int m_unterrichtsvorschlag;
        private int m_fachEngpaesse;

        public LessonAssistantView()
        {
            BackColor = Color.White;
            var sections = new[]
            {
                LessonAssistantSection.UNT_OHNE_LEH, LessonAssistantSection.SOLL_ERFUELLT,
                LessonAssistantSection.SOLL_UNTER, LessonAssistantSection.SOLL_UEBER,
                LessonAssistantSection.ANRECHNUNGEN, LessonAssistantSection.LEHRERVORSCHLAG,
                LessonAssistantSection.UNTERRICHTSVORSCHLAG, LessonAssistantSection.FACHENGPAESSE
            };
            // Docked to the top in reverse order, so the first section ends up on top.
            for (int i = sections.Length - 1; i >= 0; i--)
            {
                var label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
                var panel = new CustomPanel { Dock = DockStyle.Top, Height = 24, DrawTopBorder = i == 0, DrawBottomBorder = true };
                panel.Controls.Add(label);
                Controls.Add(panel);
                m_sectionLabels[sections[i]] = label;
            }
            UpdateTexts();
        }

        public int UntOhneLehrerPercent { get { return m_untOhneLehrerPercent; } set { m_untOhneLehrerPercent = value; UpdateTexts(); } }

        public int Lehrer { get { return m_lehrer; } set { m_lehrer = value; UpdateTexts(); } }

        public int SollErfuellt { get { return m_sollErfuellt; } set { m_sollErfuellt = value; UpdateTexts(); } }

        public int SollErfuelltPercent { get { return m_sollErfuelltPercent; } set { m_sollErfuelltPercent = value; UpdateTexts(); } }

        public int UnterSoll { get { return m_unterSoll; } set { m_unterSoll = value; UpdateTexts(); } }

        public int UeberSoll { get { return m_ueberSoll; } set { m_ueberSoll = value; UpdateTexts(); } }

        public double AnrechnungenTotal { get { return m_anrechnungenTotal; } set { m_anrechnungenTotal = value; UpdateTexts(); } }

        public int AnrechnungenCount { get { return m_anrechnungenCount; } set { m_anrechnungenCount = value; UpdateTexts(); } }

        public int LehrerVorschlagFaecher { get { return m_lehrerVorschlagFaecher; } set { m_lehrerVorschlagFaecher = value; UpdateTexts(); } }

        public int LehrerVorschlagStunden { get { return m_lehrerVorschlagStunden; } set { m_lehrerVorschlagStunden = value; UpdateTexts(); } }

        public int Unterrichtsvorschlag { get { return m_unterrichtsvorschlag; } set { m_unterrichtsvorschlag = value; UpdateTexts(); } }

        public int FachEngpaesse { get { return m_fachEngpaesse; } set { m_fachEngpaesse = value; UpdateTexts(); } }

        private void UpdateTexts()
        {
            m_sectionLabels[LessonAssistantSection.UNT_OHNE_LEH].Text = m_untOhneLehrerPercent + "%";
            m_sectionLabels[LessonAssistantSection.SOLL_ERFUELLT].Text = m_sollErfuellt + " / " + m_lehrer + " (" + m_sollErfuelltPercent + "%)";
            m_sectionLabels[LessonAssistantSection.SOLL_UNTER].Text = m_unterSoll.ToString();
            m_sectionLabels[LessonAssistantSection.SOLL_UEBER].Text = m_ueberSoll.ToString();
            m_sectionLabels[LessonAssistantSection.ANRECHNUNGEN].Text = m_anrechnungenCount + " (" + m_anrechnungenTotal.ToString("0.###") + ")";
            m_sectionLabels[LessonAssistantSection.LEHRERVORSCHLAG].Text = m_lehrerVorschlagFaecher + " / " + m_lehrerVorschlagStunden;
            m_sectionLabels[LessonAssistantSection.UNTERRICHTSVORSCHLAG].Text = m_unterrichtsvorschlag.ToString();
            m_sectionLabels[LessonAssistantSection.FACHENGPAESSE].Text = m_fachEngpaesse.ToString();
        }
    }
}
