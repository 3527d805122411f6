/*
 * Localizes the substitution-print settings control and lets its host adjust which options are
 * shown. The constructor first builds the designer layout, then replaces each control's designer
 * caption (the "$"-prefixed German text) with a string fetched from LingNet.Instance.Txt, routing
 * every string through a public TXT setter that a host may also call later to re-caption one
 * control. ShowSmallHeaderExpress and the visibility properties reshape the first tab afterwards;
 * each of them expects InitializeComponent to have run, which the constructor guarantees.
 */
using System.Windows.Forms;

namespace Fenmelor.Forms.Controls
{
  public partial class PrintSettingsSubstView : UserControl
  {
    public PrintSettingsSubstView()
    {
      // Must run before anything else here, because every control field stays null until
      // InitializeComponent creates it; calling SetPagesBackground or any TXT setter earlier would
      // throw a NullReferenceException.
      InitializeComponent();
      tabControl1.SetPagesBackground();

      // Each setter receives the text returned by Txt for a pair of numbers. Some pairs are reused
      // on purpose: (16168, 1) captions both header group boxes, (50203, 5) both frame checkboxes,
      // and (9011, 2) both sliders, so changing one such entry changes every control that uses it.
      TXTPageSettingsActView(Fenmelor.Lingua.LingNet.Instance.Txt(61941, 1));
      TXTGroupBoxHeader(Fenmelor.Lingua.LingNet.Instance.Txt(16168, 1));
      TXTGroupBoxArrange(Fenmelor.Lingua.LingNet.Instance.Txt(9008, 1));
      TXTGroupBoxGrouping(Fenmelor.Lingua.LingNet.Instance.Txt(61940, 7));
      TXTGroupBoxForm(Fenmelor.Lingua.LingNet.Instance.Txt(9006, 1));
      TXTGroupBoxSelection(Fenmelor.Lingua.LingNet.Instance.Txt(9005, 3));
      TXTCheckHeadAbsWithReason(Fenmelor.Lingua.LingNet.Instance.Txt(16169, 1));
      TXTCheckSmallHeaders(Fenmelor.Lingua.LingNet.Instance.Txt(22211, 1));
      TXTCheckPagePerElement(Fenmelor.Lingua.LingNet.Instance.Txt(9012, 1));
      TXTCheckHeaderPerElem(Fenmelor.Lingua.LingNet.Instance.Txt(9012, 2));
      TXTCheckPeriodLabel(Fenmelor.Lingua.LingNet.Instance.Txt(19035, 3));
      TXTCheckCombinedClasses(Fenmelor.Lingua.LingNet.Instance.Txt(50207, 1));
      TXTCheckStrikethruCancels(Fenmelor.Lingua.LingNet.Instance.Txt(22209, 1));
      TXTCheckElementWithoutSubst(Fenmelor.Lingua.LingNet.Instance.Txt(22216, 1));
      TXTCheckDontPrintAbsent(Fenmelor.Lingua.LingNet.Instance.Txt(22210, 1));
      TXTCheckOnlyNew(Fenmelor.Lingua.LingNet.Instance.Txt(22161, 1));
      TXTLabelRoom(Fenmelor.Lingua.LingNet.Instance.Txt(6032, 1));
      TXTLabelClass(Fenmelor.Lingua.LingNet.Instance.Txt(6030, 1));
      TXTLabelTeachers(Fenmelor.Lingua.LingNet.Instance.Txt(6031, 1));
      TXTLabelSubstitution(Fenmelor.Lingua.LingNet.Instance.Txt(22103, 4));
      TXTLabelAbsence(Fenmelor.Lingua.LingNet.Instance.Txt(22101, 4));
      TXTButtonSort(Fenmelor.Lingua.LingNet.Instance.Txt(203110, 2));
      TXTButtonHeader(Fenmelor.Lingua.LingNet.Instance.Txt(1021, 2));
      TXTCheckOneElementField(Fenmelor.Lingua.LingNet.Instance.Txt(22228, 1));
      TXTPageSettingsGlobal(Fenmelor.Lingua.LingNet.Instance.Txt(61941, 2));
      TXTGroupBoxDayText(Fenmelor.Lingua.LingNet.Instance.Txt(22173, 1));
      TXTGroupBoxHeaderGlobal(Fenmelor.Lingua.LingNet.Instance.Txt(16168, 1));
      TXTGroupBoxFullName(Fenmelor.Lingua.LingNet.Instance.Txt(1002, 2));
      // The two font-size sliders are SliderWithLabel controls, so their captions go through
      // SetText rather than Text; the "Percent2" setter feeds the day-text slider and "Percent1"
      // feeds the absence-header slider.
      TXTLabelFontSizePercent2(Fenmelor.Lingua.LingNet.Instance.Txt(9011, 2));
      TXTCheckDayTextWithFrames(Fenmelor.Lingua.LingNet.Instance.Txt(50203, 5));
      TXTLabelFontSizePercent1(Fenmelor.Lingua.LingNet.Instance.Txt(9011, 2));
      TXTCheckHeaderNotForEvents(Fenmelor.Lingua.LingNet.Instance.Txt(22259, 1));
      TXTCheckHeaderWithFrames(Fenmelor.Lingua.LingNet.Instance.Txt(50203, 5));
      TXTCheckLongnameRoom(Fenmelor.Lingua.LingNet.Instance.Txt(6032, 1));
      TXTCheckLongnameClass(Fenmelor.Lingua.LingNet.Instance.Txt(6030, 1));
      TXTCheckLongnameTeacher(Fenmelor.Lingua.LingNet.Instance.Txt(6031, 1));
      TXTCheckVtrBlockZusammenfassen(Fenmelor.Lingua.LingNet.Instance.Txt(19950, 1));
    }

    /// <summary>
    /// Each TXT setter writes its argument straight into one control's caption and does nothing
    /// else, so the last call wins.
    /// </summary>
    public void TXTPageSettingsActView(string Text) { PageSettingsActView.Text = Text; }
    public void TXTGroupBoxHeader(string Text) { GroupBoxHeader.Text = Text; }
    public void TXTGroupBoxArrange(string Text) { GroupBoxArrange.Text = Text; }
    public void TXTGroupBoxGrouping(string Text) { GroupBoxGrouping.Text = Text; }
    public void TXTGroupBoxForm(string Text) { GroupBoxForm.Text = Text; }
    public void TXTGroupBoxSelection(string Text) { GroupBoxSelection.Text = Text; }
    public void TXTCheckHeadAbsWithReason(string Text) { CheckHeadAbsWithReason.Text = Text; }
    public void TXTCheckSmallHeaders(string Text) { CheckSmallHeaders.Text = Text; }
    public void TXTCheckPagePerElement(string Text) { CheckPagePerElement.Text = Text; }
    public void TXTCheckHeaderPerElem(string Text) { CheckHeaderPerElem.Text = Text; }
    public void TXTCheckPeriodLabel(string Text) { CheckPeriodLabel.Text = Text; }
    public void TXTCheckCombinedClasses(string Text) { CheckCombinedClasses.Text = Text; }
    public void TXTCheckStrikethruCancels(string Text) { CheckStrikethruCancels.Text = Text; }
    public void TXTCheckElementWithoutSubst(string Text) { CheckElementWithoutSubst.Text = Text; }
    public void TXTCheckDontPrintAbsent(string Text) { CheckDontPrintAbsent.Text = Text; }
    public void TXTCheckOnlyNew(string Text) { CheckOnlyNew.Text = Text; }
    public void TXTLabelRoom(string Text) { LabelRoom.Text = Text; }
    public void TXTLabelClass(string Text) { LabelClass.Text = Text; }
    public void TXTLabelTeachers(string Text) { LabelTeachers.Text = Text; }
    public void TXTLabelSubstitution(string Text) { LabelSubstitution.Text = Text; }
    public void TXTLabelAbsence(string Text) { LabelAbsence.Text = Text; }
    public void TXTButtonSort(string Text) { ButtonSort.Text = Text; }
    public void TXTButtonHeader(string Text) { ButtonHeader.Text = Text; }
    public void TXTCheckOneElementField(string Text) { CheckOneElementField.Text = Text; }
    public void TXTPageSettingsGlobal(string Text) { PageSettingsGlobal.Text = Text; }
    public void TXTGroupBoxDayText(string Text) { GroupBoxDayText.Text = Text; }
    public void TXTGroupBoxHeaderGlobal(string Text) { GroupBoxHeaderGlobal.Text = Text; }
    public void TXTGroupBoxFullName(string Text) { GroupBoxFullName.Text = Text; }
    public void TXTLabelFontSizePercent1(string Text) { SliderFontsizeAbsHead.SetText(Text); }
    public void TXTLabelFontSizePercent2(string Text) { SliderFontsizeDayText.SetText(Text); }
    public void TXTCheckHeaderWithFrames(string Text) { CheckHeaderWithFrames.Text = Text; }
    public void TXTCheckDayTextWithFrames(string Text) { CheckDayTextWithFrames.Text = Text; }
    public void TXTCheckHeaderNotForEvents(string Text) { CheckHeaderNotForEvents.Text = Text; }
    public void TXTCheckLongnameRoom(string Text) { CheckLongnameRoom.Text = Text; }
    public void TXTCheckLongnameClass(string Text) { CheckLongnameClass.Text = Text; }
    public void TXTCheckLongnameTeacher(string Text) { CheckLongnameTeacher.Text = Text; }
    public void TXTCheckVtrBlockZusammenfassen(string Text) { CheckVtrBlockZusammenfassen.Text = Text; }

    /// <summary>
    /// Moves the compressed-header checkbox out of the arrangement group and into the selection
    /// group, where it takes the place of the "only new" checkbox, which is hidden.
    /// </summary>
    public void ShowSmallHeaderExpress()
    {
      // Hiding CheckOnlyNew frees the slot whose position and size are copied below; the box is
      // still there but no longer visible.
      CheckboxOnlyNewVisible = false;
      CheckSmallHeaders.Visible = true;

      // Layout is suspended on both group boxes and the control itself so that the remove, add,
      // move and resize steps cause a single layout pass when the matching ResumeLayout calls run.
      GroupBoxArrange.SuspendLayout();
      GroupBoxSelection.SuspendLayout();
      SuspendLayout();

      // The checkbox must leave GroupBoxArrange before it is added to GroupBoxSelection; its
      // Location is then read against the new parent's coordinates.
      GroupBoxArrange.Controls.Remove(CheckSmallHeaders);
      GroupBoxSelection.Controls.Add(CheckSmallHeaders);

      // Copies CheckOnlyNew's bounds, for example point (6, 19) and size 236 × 17 from the
      // designer, so the moved checkbox (formerly at (6, 59) inside GroupBoxArrange) lands exactly
      // where the hidden box was.
      CheckSmallHeaders.Location = new System.Drawing.Point(CheckOnlyNew.Location.X, CheckOnlyNew.Location.Y);
      CheckSmallHeaders.Size = new System.Drawing.Size(CheckOnlyNew.Size.Width, CheckOnlyNew.Size.Height);

      GroupBoxArrange.ResumeLayout();
      GroupBoxSelection.ResumeLayout();
      ResumeLayout();
    }

    /// <summary>
    /// Each property passes straight through to one control's Visible flag; the getter follows
    /// WinForms rules and returns false while that control or any of its parents is not shown, even
    /// if its own flag was set to true.
    /// </summary>
    public bool GroupBoxArrangeVisible { get { return GroupBoxArrange.Visible; } set { GroupBoxArrange.Visible = value; } }
    public bool CheckboxOnlyNewVisible { get { return CheckOnlyNew.Visible; } set { CheckOnlyNew.Visible = value; } }
    public bool CheckboxPeriodLabelVisible { get { return CheckPeriodLabel.Visible; } set { CheckPeriodLabel.Visible = value; } }
    public bool CheckboxBlockZusammenfassenVisible { get { return CheckVtrBlockZusammenfassen.Visible; } set { CheckVtrBlockZusammenfassen.Visible = value; } }
    public bool ButtonHeaderVisible { get { return ButtonHeader.Visible; } set { ButtonHeader.Visible = value; } }
  }
}
