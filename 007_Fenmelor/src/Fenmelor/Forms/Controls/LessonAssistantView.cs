using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Fenmelor.Forms.Controls.LessonAssistant;
using Fenmelor.Lingua;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// The lesson assistant summary that LessonAssistantController fills: one bordered panel per
    /// section with its caption (a link to the section's windows) and its figures. The controller
    /// sets every value between SuspendLayout and ResumeLayout and then calls Refresh, which shows
    /// them.
    /// </summary>
    public class LessonAssistantView : UserControl
    {
        /// <summary>
        /// The sections shown, with the number and sub-number of their caption's text.
        /// </summary>
        private static readonly (LessonAssistantSection Section, int Text, int Sub)[] s_sections =
        {
            (LessonAssistantSection.UNT_OHNE_LEH, 75010, 1), (LessonAssistantSection.SOLL_ERFUELLT, 75011, 1),
            (LessonAssistantSection.SOLL_UNTER, 75012, 1), (LessonAssistantSection.SOLL_UEBER, 75013, 1),
            (LessonAssistantSection.ANRECHNUNGEN, 201940, 2), (LessonAssistantSection.LEHRERVORSCHLAG, 6602, 1),
            (LessonAssistantSection.UNTERRICHTSVORSCHLAG, 75014, 1), (LessonAssistantSection.FACHENGPAESSE, 75015, 1)
        };

        private readonly Dictionary<LessonAssistantSection, Label> m_sectionLabels = new Dictionary<LessonAssistantSection, Label>();

        /// <summary>
        /// A section's caption was clicked: its windows are to be opened.
        /// </summary>
        public event Action<LessonAssistantSection> SectionClicked;

        public LessonAssistantView()
        {
            BackColor = Color.White;
            // Docked to the top in reverse order, so the first section ends up on top.
            for (int i = s_sections.Length - 1; i >= 0; i--)
            {
                LessonAssistantSection section = s_sections[i].Section;
                var label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
                var caption = new LinkLabel { Name = section.ToString(), Dock = DockStyle.Left, Width = 200, TextAlign = ContentAlignment.MiddleLeft, Text = LingNet.Instance.Txt(s_sections[i].Text, s_sections[i].Sub) };
                caption.LinkClicked += (sender, e) => SectionClicked?.Invoke(section);
                var panel = new CustomPanel { Dock = DockStyle.Top, Height = 24, DrawTopBorder = i == 0, DrawBottomBorder = true };
                panel.Controls.Add(label);
                panel.Controls.Add(caption);
                Controls.Add(panel);
                m_sectionLabels[section] = label;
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
