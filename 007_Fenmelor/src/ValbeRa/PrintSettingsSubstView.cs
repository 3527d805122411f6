/*
 * A two-tab user control for print settings. The first tab holds selection, form, arrangement and
 * absence-header options, and the second holds global header, day-text and long-name options. The
 * constructor builds the layout and then styles the tab pages. Each TXT method replaces the
 * caption of exactly one control, so a caller can overwrite the designer's captions, which begin
 * with "$", one control at a time.
 */
using System.Windows.Forms;

namespace ValbeRa
{
    public partial class PrintSettingsSubstView : UserControl
    {   
        public PrintSettingsSubstView()
        {
            InitializeComponent();
            // This must run after InitializeComponent, because tabControl1 and both of its pages
            // exist only once that call has created them.
            tabControl1.SetPagesBackground();
        }

        #region Texte

        /// <summary>
        /// Each setter assigns its argument straight to the control's Text without any check, so
        /// the last call wins and nothing is cached.
        /// </summary>
        public void TXTPageSettingsActView(string Text)
        {
            PageSettingsActView.Text = Text;
        }

        public void TXTGroupBoxHeader(string Text)
        {
            GroupBoxHeader.Text = Text;
        }

        public void TXTGroupBoxArrange(string Text)
        {
            GroupBoxArrange.Text = Text;
        }

        public void TXTGroupBoxGrouping(string Text)
        {
            GroupBoxGrouping.Text = Text;
        }

        public void TXTGroupBoxForm(string Text)
        {
            GroupBoxForm.Text = Text;
        }

        public void TXTGroupBoxSelection(string Text)
        {
            GroupBoxSelection.Text = Text;
        }

        /// <summary>
        /// In the absence-header grid, CheckHeadAbsWithReason is the only checkbox with a caption,
        /// so it is the only one there with a setter. The six other checkboxes have no text and are
        /// named by the row and column labels below.
        /// </summary>
        public void TXTCheckHeadAbsWithReason(string Text)
        {
            this.CheckHeadAbsWithReason.Text = Text;
        }

        public void TXTCheckSmallHeaders(string Text)
        {
            this.CheckSmallHeaders.Text = Text;
        }

        public void TXTCheckPagePerElement(string Text)
        {
            this.CheckPagePerElement.Text = Text;
        }

        public void TXTCheckHeaderPerElem(string Text)
        {
            this.CheckHeaderPerElem.Text = Text;
        }

        public void TXTCheckPeriodLabel(string Text)
        {
            this.CheckPeriodLabel.Text = Text;
        }

        public void TXTCheckCombinedClasses(string Text)
        {
            this.CheckCombinedClasses.Text = Text;
        }

        public void TXTCheckStrikethruCancels(string Text)
        {
            this.CheckStrikethruCancels.Text = Text;
        }

        public void TXTCheckElementWithoutSubst(string Text)
        {
            this.CheckElementWithoutSubst.Text = Text;
        }

        public void TXTCheckDontPrintAbsent(string Text)
        {
            this.CheckDontPrintAbsent.Text = Text;
        }

        public void TXTCheckOnlyNew(string Text)
        {
            this.CheckOnlyNew.Text = Text;
        }

        /// <summary>
        /// Room, Class and Teachers are row labels at the left edge of the grid. Absence and
        /// Substitution head the two checkbox columns, which sit at x 67 and x 151.
        /// </summary>
        public void TXTLabelRoom(string Text)
        {
            this.LabelRoom.Text = Text;
        }

        public void TXTLabelClass(string Text)
        {
            this.LabelClass.Text = Text;
        }

        public void TXTLabelTeachers(string Text)
        {
            this.LabelTeachers.Text = Text;
        }

        public void TXTLabelSubstitution(string Text)
        {
            this.LabelSubstitution.Text = Text;
        }

        public void TXTLabelAbsence(string Text)
        {
            this.LabelAbsence.Text = Text;
        }

        public void TXTButtonSort(string Text)
        {
            this.ButtonSort.Text = Text;
        }

        public void TXTButtonHeader(string Text)
        {
            this.ButtonHeader.Text = Text;
        }

        public void TXTPageSettingsGlobal(string Text)
        {
            PageSettingsGlobal.Text = Text;
        }

        public void TXTGroupBoxDayText(string Text)
        {
            this.GroupBoxDayText.Text = Text;
        }

        public void TXTGroupBoxHeaderGlobal(string Text)
        {
            this.GroupBoxHeaderGlobal.Text = Text;
        }

        public void TXTGroupBoxFullName(string Text)
        {
            this.GroupBoxFullName.Text = Text;
        }

        /// <summary>
        /// The numbering follows the slider, not the tab: 1 goes to the absence-header slider and 2
        /// to the day-text slider. Both pass through SliderWithLabel.SetText rather than Text.
        /// </summary>
        public void TXTLabelFontSizePercent1(string Text)
        {
            SliderFontsizeAbsHead.SetText(Text);
        }

        public void TXTLabelFontSizePercent2(string Text)
        {
            SliderFontsizeDayText.SetText(Text);
        }

        /// <summary>
        /// This checkbox and CheckDayTextWithFrames start with the same caption but sit in
        /// different group boxes, so each needs its own call.
        /// </summary>
        public void TXTCheckHeaderWithFrames(string Text)
        {
            this.CheckHeaderWithFrames.Text = Text;
        }

        public void TXTCheckDayTextWithFrames(string Text)
        {
            this.CheckDayTextWithFrames.Text = Text;
        }

        public void TXTCheckHeaderNotForEvents(string Text)
        {
            this.CheckHeaderNotForEvents.Text = Text;
        }

        /// <summary>
        /// These long-name checkboxes start with the same captions as the Room, Class and Teachers
        /// labels, yet each has to be set separately.
        /// </summary>
        public void TXTCheckLongnameRoom(string Text)
        {
            this.CheckLongnameRoom.Text = Text;
        }

        public void TXTCheckLongnameClass(string Text)
        {
            this.CheckLongnameClass.Text = Text;
        }

        public void TXTCheckLongnameTeacher(string Text)
        {
            this.CheckLongnameTeacher.Text = Text;
        }

        #endregion
    }
}
