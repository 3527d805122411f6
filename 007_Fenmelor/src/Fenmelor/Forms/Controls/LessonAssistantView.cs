using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Fenmelor.Forms.Controls.LessonAssistant;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// The lesson assistant summary that LessonAssistantController fills: one bordered panel per
    /// section with its figures. The controller sets every value between SuspendLayout and
    /// ResumeLayout and then calls Refresh, which shows them.
    /// </summary>
    public class LessonAssistantView : UserControl
    {
        private readonly Dictionary<LessonAssistantSection, Label> m_sectionLabels = new Dictionary<LessonAssistantSection, Label>();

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
            Refresh();
        }

        public int UntOhneLehrerPercent { get; set; }

        public int Lehrer { get; set; }

        public int SollErfuellt { get; set; }

        public int SollErfuelltPercent { get; set; }

        public int UnterSoll { get; set; }

        public int UeberSoll { get; set; }

        public double AnrechnungenTotal { get; set; }

        public int AnrechnungenCount { get; set; }

        public int LehrerVorschlagFaecher { get; set; }

        public int LehrerVorschlagStunden { get; set; }

        public int Unterrichtsvorschlag { get; set; }

        public int FachEngpaesse { get; set; }

        /// <summary>
        /// Shows the values set since the last refresh.
        /// </summary>
        public override void Refresh()
        {
            m_sectionLabels[LessonAssistantSection.UNT_OHNE_LEH].Text = UntOhneLehrerPercent + "%";
            m_sectionLabels[LessonAssistantSection.SOLL_ERFUELLT].Text = SollErfuellt + " / " + Lehrer + " (" + SollErfuelltPercent + "%)";
            m_sectionLabels[LessonAssistantSection.SOLL_UNTER].Text = UnterSoll.ToString();
            m_sectionLabels[LessonAssistantSection.SOLL_UEBER].Text = UeberSoll.ToString();
            m_sectionLabels[LessonAssistantSection.ANRECHNUNGEN].Text = AnrechnungenCount + " (" + AnrechnungenTotal.ToString("0.###") + ")";
            m_sectionLabels[LessonAssistantSection.LEHRERVORSCHLAG].Text = LehrerVorschlagFaecher + " / " + LehrerVorschlagStunden;
            m_sectionLabels[LessonAssistantSection.UNTERRICHTSVORSCHLAG].Text = Unterrichtsvorschlag.ToString();
            m_sectionLabels[LessonAssistantSection.FACHENGPAESSE].Text = FachEngpaesse.ToString();
            base.Refresh();
        }
    }
}
