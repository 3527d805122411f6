using System.Windows.Forms;
namespace ValbeRa
{

    partial class PrintSettingsSubstView : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Vom Komponenten-Designer generierter Code"

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            tabControl1 = new TabControlGP();
            PageSettingsActView = new TabPage();
            ButtonHeader = new Button();
            GroupBoxHeader = new GroupBox();
            LabelRoom = new Label();
            LabelClass = new Label();
            LabelTeachers = new Label();
            LabelSubstitution = new Label();
            LabelAbsence = new Label();
            CheckHeadSubstRoom = new CheckBox();
            CheckHeadSubstClass = new CheckBox();
            CheckHeadSubstTeacher = new CheckBox();
            CheckHeadAbsRoom = new CheckBox();
            CheckHeadAbsClass = new CheckBox();
            CheckHeadAbsWithReason = new CheckBox();
            CheckHeadAbsTeacher = new CheckBox();
            GroupBoxArrange = new GroupBox();
            CheckSmallHeaders = new CheckBox();
            CheckPagePerElement = new CheckBox();
            CheckHeaderPerElem = new CheckBox();
            GroupBoxGrouping = new GroupBox();
            ButtonSort = new Button();
            ComboSortPrimary = new ComboBoxGP();
            GroupBoxForm = new GroupBox();
            CheckPeriodLabel = new CheckBox();
            CheckCombinedClasses = new CheckBox();
            CheckStrikethruCancels = new CheckBox();
            GroupBoxSelection = new GroupBox();
            CheckElementWithoutSubst = new CheckBox();
            CheckDontPrintAbsent = new CheckBox();
            CheckOnlyNew = new CheckBox();
            PageSettingsGlobal = new TabPage();
            GroupBoxDayText = new GroupBox();
            SliderFontsizeDayText = new SliderWithLabel();
            CheckDayTextWithFrames = new CheckBox();
            GroupBoxHeaderGlobal = new GroupBox();
            SliderFontsizeAbsHead = new SliderWithLabel();
            CheckHeaderNotForEvents = new CheckBox();
            CheckHeaderWithFrames = new CheckBox();
            GroupBoxFullName = new GroupBox();
            CheckLongnameRoom = new CheckBox();
            CheckLongnameClass = new CheckBox();
            CheckLongnameTeacher = new CheckBox();
            tabControl1.SuspendLayout();
            PageSettingsActView.SuspendLayout();
            GroupBoxHeader.SuspendLayout();
            GroupBoxArrange.SuspendLayout();
            GroupBoxGrouping.SuspendLayout();
            GroupBoxForm.SuspendLayout();
            GroupBoxSelection.SuspendLayout();
            PageSettingsGlobal.SuspendLayout();
            GroupBoxDayText.SuspendLayout();
            GroupBoxHeaderGlobal.SuspendLayout();
            GroupBoxFullName.SuspendLayout();
            SuspendLayout();
            // 
            // tabControl1
            // 
            tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControl1.Controls.Add(PageSettingsActView);
            tabControl1.Controls.Add(PageSettingsGlobal);
            tabControl1.DrawMode = TabDrawMode.OwnerDrawFixed;
            tabControl1.Location = new System.Drawing.Point(3, 3);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(505, 346);
            tabControl1.TabIndex = 0;
            // 
            // PageSettingsActView
            // 
            PageSettingsActView.BackColor = System.Drawing.Color.FromArgb((int)(213), (int)(228), (int)(242));
            PageSettingsActView.Controls.Add(ButtonHeader);
            PageSettingsActView.Controls.Add(GroupBoxHeader);
            PageSettingsActView.Controls.Add(GroupBoxArrange);
            PageSettingsActView.Controls.Add(GroupBoxForm);
            PageSettingsActView.Controls.Add(GroupBoxSelection);
            PageSettingsActView.Location = new System.Drawing.Point(4, 22);
            PageSettingsActView.Name = "PageSettingsActView";
            PageSettingsActView.Padding = new Padding(3);
            PageSettingsActView.Size = new System.Drawing.Size(497, 320);
            PageSettingsActView.TabIndex = 0;
            PageSettingsActView.Text = "$Akt. View";
            // 
            // ButtonHeader
            // 
            ButtonHeader.Location = new System.Drawing.Point(269, 271);
            ButtonHeader.Name = "ButtonHeader";
            ButtonHeader.Size = new System.Drawing.Size(83, 23);
            ButtonHeader.TabIndex = 4;
            ButtonHeader.Text = "$Überschrift";
            ButtonHeader.UseVisualStyleBackColor = true;
            // 
            // GroupBoxHeader
            // 
            GroupBoxHeader.Controls.Add(LabelRoom);
            GroupBoxHeader.Controls.Add(LabelClass);
            GroupBoxHeader.Controls.Add(LabelTeachers);
            GroupBoxHeader.Controls.Add(LabelSubstitution);
            GroupBoxHeader.Controls.Add(LabelAbsence);
            GroupBoxHeader.Controls.Add(CheckHeadSubstRoom);
            GroupBoxHeader.Controls.Add(CheckHeadSubstClass);
            GroupBoxHeader.Controls.Add(CheckHeadSubstTeacher);
            GroupBoxHeader.Controls.Add(CheckHeadAbsRoom);
            GroupBoxHeader.Controls.Add(CheckHeadAbsClass);
            GroupBoxHeader.Controls.Add(CheckHeadAbsWithReason);
            GroupBoxHeader.Controls.Add(CheckHeadAbsTeacher);
            GroupBoxHeader.Location = new System.Drawing.Point(260, 112);
            GroupBoxHeader.Name = "GroupBoxHeader";
            GroupBoxHeader.Size = new System.Drawing.Size(231, 153);
            GroupBoxHeader.TabIndex = 3;
            GroupBoxHeader.TabStop = false;
            GroupBoxHeader.Text = "$Absenzkopf";
            // 
            // LabelRoom
            // 
            LabelRoom.Location = new System.Drawing.Point(6, 111);
            LabelRoom.Name = "LabelRoom";
            LabelRoom.Size = new System.Drawing.Size(56, 16);
            LabelRoom.TabIndex = 19;
            LabelRoom.Text = "$Räume";
            // 
            // LabelClass
            // 
            LabelClass.Location = new System.Drawing.Point(6, 88);
            LabelClass.Name = "LabelClass";
            LabelClass.Size = new System.Drawing.Size(56, 16);
            LabelClass.TabIndex = 18;
            LabelClass.Text = "$Klassen";
            // 
            // LabelTeachers
            // 
            LabelTeachers.Location = new System.Drawing.Point(6, 42);
            LabelTeachers.Name = "LabelTeachers";
            LabelTeachers.Size = new System.Drawing.Size(56, 16);
            LabelTeachers.TabIndex = 17;
            LabelTeachers.Text = "$Lehrer";
            // 
            // LabelSubstitution
            // 
            LabelSubstitution.Location = new System.Drawing.Point(116, 23);
            LabelSubstitution.Name = "LabelSubstitution";
            LabelSubstitution.Size = new System.Drawing.Size(86, 16);
            LabelSubstitution.TabIndex = 16;
            LabelSubstitution.Text = "$Vertretung";
            LabelSubstitution.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LabelAbsence
            // 
            LabelAbsence.Location = new System.Drawing.Point(36, 23);
            LabelAbsence.Name = "LabelAbsence";
            LabelAbsence.Size = new System.Drawing.Size(74, 16);
            LabelAbsence.TabIndex = 15;
            LabelAbsence.Text = "$Absenz";
            LabelAbsence.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CheckHeadSubstRoom
            // 
            CheckHeadSubstRoom.Location = new System.Drawing.Point(151, 111);
            CheckHeadSubstRoom.Name = "CheckHeadSubstRoom";
            CheckHeadSubstRoom.Size = new System.Drawing.Size(23, 17);
            CheckHeadSubstRoom.TabIndex = 14;
            CheckHeadSubstRoom.UseVisualStyleBackColor = true;
            // 
            // CheckHeadSubstClass
            // 
            CheckHeadSubstClass.Location = new System.Drawing.Point(151, 88);
            CheckHeadSubstClass.Name = "CheckHeadSubstClass";
            CheckHeadSubstClass.Size = new System.Drawing.Size(23, 17);
            CheckHeadSubstClass.TabIndex = 13;
            CheckHeadSubstClass.UseVisualStyleBackColor = true;
            // 
            // CheckHeadSubstTeacher
            // 
            CheckHeadSubstTeacher.Location = new System.Drawing.Point(151, 42);
            CheckHeadSubstTeacher.Name = "CheckHeadSubstTeacher";
            CheckHeadSubstTeacher.Size = new System.Drawing.Size(23, 17);
            CheckHeadSubstTeacher.TabIndex = 12;
            CheckHeadSubstTeacher.UseVisualStyleBackColor = true;
            // 
            // CheckHeadAbsRoom
            // 
            CheckHeadAbsRoom.Location = new System.Drawing.Point(67, 111);
            CheckHeadAbsRoom.Name = "CheckHeadAbsRoom";
            CheckHeadAbsRoom.Size = new System.Drawing.Size(25, 17);
            CheckHeadAbsRoom.TabIndex = 11;
            CheckHeadAbsRoom.UseVisualStyleBackColor = true;
            // 
            // CheckHeadAbsClass
            // 
            CheckHeadAbsClass.Location = new System.Drawing.Point(67, 88);
            CheckHeadAbsClass.Name = "CheckHeadAbsClass";
            CheckHeadAbsClass.Size = new System.Drawing.Size(25, 17);
            CheckHeadAbsClass.TabIndex = 10;
            CheckHeadAbsClass.UseVisualStyleBackColor = true;
            // 
            // CheckHeadAbsWithReason
            // 
            CheckHeadAbsWithReason.Location = new System.Drawing.Point(67, 65);
            CheckHeadAbsWithReason.Name = "CheckHeadAbsWithReason";
            CheckHeadAbsWithReason.Size = new System.Drawing.Size(146, 17);
            CheckHeadAbsWithReason.TabIndex = 9;
            CheckHeadAbsWithReason.Text = "$Mit Absenzgrund";
            CheckHeadAbsWithReason.UseVisualStyleBackColor = true;
            // 
            // CheckHeadAbsTeacher
            // 
            CheckHeadAbsTeacher.Location = new System.Drawing.Point(67, 42);
            CheckHeadAbsTeacher.Name = "CheckHeadAbsTeacher";
            CheckHeadAbsTeacher.Size = new System.Drawing.Size(25, 17);
            CheckHeadAbsTeacher.TabIndex = 8;
            CheckHeadAbsTeacher.UseVisualStyleBackColor = true;
            // 
            // GroupBoxArrange
            // 
            GroupBoxArrange.Controls.Add(CheckSmallHeaders);
            GroupBoxArrange.Controls.Add(CheckPagePerElement);
            GroupBoxArrange.Controls.Add(CheckHeaderPerElem);
            GroupBoxArrange.Controls.Add(GroupBoxGrouping);
            GroupBoxArrange.Location = new System.Drawing.Point(6, 112);
            GroupBoxArrange.Name = "GroupBoxArrange";
            GroupBoxArrange.Size = new System.Drawing.Size(248, 202);
            GroupBoxArrange.TabIndex = 2;
            GroupBoxArrange.TabStop = false;
            GroupBoxArrange.Text = "$Gliederung";
            // 
            // CheckSmallHeaders
            // 
            CheckSmallHeaders.Location = new System.Drawing.Point(6, 65);
            CheckSmallHeaders.Name = "CheckSmallHeaders";
            CheckSmallHeaders.Size = new System.Drawing.Size(236, 17);
            CheckSmallHeaders.TabIndex = 4;
            CheckSmallHeaders.Text = "$Elementüberschrift komprimiert";
            CheckSmallHeaders.UseVisualStyleBackColor = true;
            // 
            // CheckPagePerElement
            // 
            CheckPagePerElement.Location = new System.Drawing.Point(25, 42);
            CheckPagePerElement.Name = "CheckPagePerElement";
            CheckPagePerElement.Size = new System.Drawing.Size(217, 17);
            CheckPagePerElement.TabIndex = 1;
            CheckPagePerElement.Text = "$1 Seite / Element";
            CheckPagePerElement.UseVisualStyleBackColor = true;
            // 
            // CheckHeaderPerElem
            // 
            CheckHeaderPerElem.Location = new System.Drawing.Point(6, 19);
            CheckHeaderPerElem.Name = "CheckHeaderPerElem";
            CheckHeaderPerElem.Size = new System.Drawing.Size(236, 17);
            CheckHeaderPerElem.TabIndex = 3;
            CheckHeaderPerElem.Text = "$Überschrift / Element";
            CheckHeaderPerElem.UseVisualStyleBackColor = true;
            // 
            // GroupBoxGrouping
            // 
            GroupBoxGrouping.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GroupBoxGrouping.Controls.Add(ButtonSort);
            GroupBoxGrouping.Controls.Add(ComboSortPrimary);
            GroupBoxGrouping.Location = new System.Drawing.Point(6, 105);
            GroupBoxGrouping.Name = "GroupBoxGrouping";
            GroupBoxGrouping.Size = new System.Drawing.Size(236, 91);
            GroupBoxGrouping.TabIndex = 3;
            GroupBoxGrouping.TabStop = false;
            GroupBoxGrouping.Text = "$Gruppierung (=Sortierung 1)";
            // 
            // ButtonSort
            // 
            ButtonSort.Location = new System.Drawing.Point(6, 47);
            ButtonSort.Name = "ButtonSort";
            ButtonSort.Size = new System.Drawing.Size(224, 23);
            ButtonSort.TabIndex = 1;
            ButtonSort.Text = "$Sortierung";
            ButtonSort.UseVisualStyleBackColor = true;
            // 
            // ComboSortPrimary
            // 
            ComboSortPrimary.FormattingEnabled = true;
            ComboSortPrimary.Location = new System.Drawing.Point(7, 20);
            ComboSortPrimary.Name = "ComboSortPrimary";
            ComboSortPrimary.SelectedIndex = -1;
            ComboSortPrimary.SelectedItem = null;
            ComboSortPrimary.Size = new System.Drawing.Size(223, 21);
            ComboSortPrimary.TabIndex = 0;
            // 
            // GroupBoxForm
            // 
            GroupBoxForm.Controls.Add(CheckPeriodLabel);
            GroupBoxForm.Controls.Add(CheckCombinedClasses);
            GroupBoxForm.Controls.Add(CheckStrikethruCancels);
            GroupBoxForm.Location = new System.Drawing.Point(260, 6);
            GroupBoxForm.Name = "GroupBoxForm";
            GroupBoxForm.Size = new System.Drawing.Size(231, 100);
            GroupBoxForm.TabIndex = 1;
            GroupBoxForm.TabStop = false;
            GroupBoxForm.Text = "$Form";
            // 
            // CheckPeriodLabel
            // 
            CheckPeriodLabel.Location = new System.Drawing.Point(6, 65);
            CheckPeriodLabel.Name = "CheckPeriodLabel";
            CheckPeriodLabel.Size = new System.Drawing.Size(188, 17);
            CheckPeriodLabel.TabIndex = 7;
            CheckPeriodLabel.Text = "$Stundenbezeichnung";
            CheckPeriodLabel.UseVisualStyleBackColor = true;
            // 
            // CheckCombinedClasses
            // 
            CheckCombinedClasses.Location = new System.Drawing.Point(6, 42);
            CheckCombinedClasses.Name = "CheckCombinedClasses";
            CheckCombinedClasses.Size = new System.Drawing.Size(188, 17);
            CheckCombinedClasses.TabIndex = 6;
            CheckCombinedClasses.Text = "$Komb. Klassen (2a,2b -> 2ab)";
            CheckCombinedClasses.UseVisualStyleBackColor = true;
            // 
            // CheckStrikethruCancels
            // 
            CheckStrikethruCancels.Location = new System.Drawing.Point(6, 19);
            CheckStrikethruCancels.Name = "CheckStrikethruCancels";
            CheckStrikethruCancels.Size = new System.Drawing.Size(188, 17);
            CheckStrikethruCancels.TabIndex = 5;
            CheckStrikethruCancels.Text = "$Entfallslehrer durchstreichen";
            CheckStrikethruCancels.UseVisualStyleBackColor = true;
            // 
            // GroupBoxSelection
            // 
            GroupBoxSelection.Controls.Add(CheckElementWithoutSubst);
            GroupBoxSelection.Controls.Add(CheckDontPrintAbsent);
            GroupBoxSelection.Controls.Add(CheckOnlyNew);
            GroupBoxSelection.Location = new System.Drawing.Point(6, 6);
            GroupBoxSelection.Name = "GroupBoxSelection";
            GroupBoxSelection.Size = new System.Drawing.Size(248, 100);
            GroupBoxSelection.TabIndex = 0;
            GroupBoxSelection.TabStop = false;
            GroupBoxSelection.Text = "$Auswahl";
            // 
            // CheckElementWithoutSubst
            // 
            CheckElementWithoutSubst.Location = new System.Drawing.Point(6, 65);
            CheckElementWithoutSubst.Name = "CheckElementWithoutSubst";
            CheckElementWithoutSubst.Size = new System.Drawing.Size(236, 17);
            CheckElementWithoutSubst.TabIndex = 2;
            CheckElementWithoutSubst.Text = "$Auch Elemente ohne Vertretung";
            CheckElementWithoutSubst.UseVisualStyleBackColor = true;
            // 
            // CheckDontPrintAbsent
            // 
            CheckDontPrintAbsent.Location = new System.Drawing.Point(6, 42);
            CheckDontPrintAbsent.Name = "CheckDontPrintAbsent";
            CheckDontPrintAbsent.Size = new System.Drawing.Size(236, 17);
            CheckDontPrintAbsent.TabIndex = 1;
            CheckDontPrintAbsent.Text = "$Abwesende Lehrer/Klassen nicht drucken";
            CheckDontPrintAbsent.UseVisualStyleBackColor = true;
            // 
            // CheckOnlyNew
            // 
            CheckOnlyNew.Location = new System.Drawing.Point(6, 19);
            CheckOnlyNew.Name = "CheckOnlyNew";
            CheckOnlyNew.Size = new System.Drawing.Size(236, 17);
            CheckOnlyNew.TabIndex = 0;
            CheckOnlyNew.Text = "$Nur neue Vertretungen";
            CheckOnlyNew.UseVisualStyleBackColor = true;
            // 
            // PageSettingsGlobal
            // 
            PageSettingsGlobal.BackColor = System.Drawing.Color.FromArgb((int)(213), (int)(228), (int)(242));
            PageSettingsGlobal.Controls.Add(GroupBoxDayText);
            PageSettingsGlobal.Controls.Add(GroupBoxHeaderGlobal);
            PageSettingsGlobal.Location = new System.Drawing.Point(4, 22);
            PageSettingsGlobal.Name = "PageSettingsGlobal";
            PageSettingsGlobal.Padding = new Padding(3);
            PageSettingsGlobal.Size = new System.Drawing.Size(497, 320);
            PageSettingsGlobal.TabIndex = 1;
            PageSettingsGlobal.Text = "$Global";
            // 
            // GroupBoxDayText
            // 
            GroupBoxDayText.Controls.Add(SliderFontsizeDayText);
            GroupBoxDayText.Controls.Add(CheckDayTextWithFrames);
            GroupBoxDayText.Location = new System.Drawing.Point(256, 6);
            GroupBoxDayText.Name = "GroupBoxDayText";
            GroupBoxDayText.Size = new System.Drawing.Size(226, 108);
            GroupBoxDayText.TabIndex = 1;
            GroupBoxDayText.TabStop = false;
            GroupBoxDayText.Text = "$Tagestext";
            // 
            // SliderFontsizeDayText
            // 
            SliderFontsizeDayText.BackColor = System.Drawing.Color.FromArgb((int)(213), (int)(228), (int)(242));
            SliderFontsizeDayText.Location = new System.Drawing.Point(6, 19);
            SliderFontsizeDayText.Name = "SliderFontsizeDayText";
            SliderFontsizeDayText.Size = new System.Drawing.Size(160, 60);
            SliderFontsizeDayText.TabIndex = 4;
            // 
            // CheckDayTextWithFrames
            // 
            CheckDayTextWithFrames.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            CheckDayTextWithFrames.Location = new System.Drawing.Point(6, 83);
            CheckDayTextWithFrames.Name = "CheckDayTextWithFrames";
            CheckDayTextWithFrames.Size = new System.Drawing.Size(214, 19);
            CheckDayTextWithFrames.TabIndex = 3;
            CheckDayTextWithFrames.Text = "$Ausdruck mit Rahmen";
            CheckDayTextWithFrames.UseVisualStyleBackColor = true;
            // 
            // GroupBoxHeaderGlobal
            // 
            GroupBoxHeaderGlobal.Controls.Add(SliderFontsizeAbsHead);
            GroupBoxHeaderGlobal.Controls.Add(CheckHeaderNotForEvents);
            GroupBoxHeaderGlobal.Controls.Add(CheckHeaderWithFrames);
            GroupBoxHeaderGlobal.Controls.Add(GroupBoxFullName);
            GroupBoxHeaderGlobal.Location = new System.Drawing.Point(6, 6);
            GroupBoxHeaderGlobal.Name = "GroupBoxHeaderGlobal";
            GroupBoxHeaderGlobal.Size = new System.Drawing.Size(244, 223);
            GroupBoxHeaderGlobal.TabIndex = 0;
            GroupBoxHeaderGlobal.TabStop = false;
            GroupBoxHeaderGlobal.Text = "$Absenzkopf";
            // 
            // SliderFontsizeAbsHead
            // 
            SliderFontsizeAbsHead.BackColor = System.Drawing.Color.FromArgb((int)(213), (int)(228), (int)(242));
            SliderFontsizeAbsHead.Location = new System.Drawing.Point(6, 19);
            SliderFontsizeAbsHead.Name = "SliderFontsizeAbsHead";
            SliderFontsizeAbsHead.Size = new System.Drawing.Size(160, 60);
            SliderFontsizeAbsHead.TabIndex = 4;
            // 
            // CheckHeaderNotForEvents
            // 
            CheckHeaderNotForEvents.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            CheckHeaderNotForEvents.Location = new System.Drawing.Point(6, 103);
            CheckHeaderNotForEvents.Name = "CheckHeaderNotForEvents";
            CheckHeaderNotForEvents.Size = new System.Drawing.Size(232, 19);
            CheckHeaderNotForEvents.TabIndex = 3;
            CheckHeaderNotForEvents.Text = "$Absenzkopf nicht für Veranstaltungen";
            CheckHeaderNotForEvents.UseVisualStyleBackColor = true;
            // 
            // CheckHeaderWithFrames
            // 
            CheckHeaderWithFrames.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            CheckHeaderWithFrames.Location = new System.Drawing.Point(6, 84);
            CheckHeaderWithFrames.Name = "CheckHeaderWithFrames";
            CheckHeaderWithFrames.Size = new System.Drawing.Size(232, 19);
            CheckHeaderWithFrames.TabIndex = 2;
            CheckHeaderWithFrames.Text = "$Ausdruck mit Rahmen";
            CheckHeaderWithFrames.UseVisualStyleBackColor = true;
            // 
            // GroupBoxFullName
            // 
            GroupBoxFullName.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GroupBoxFullName.Controls.Add(CheckLongnameRoom);
            GroupBoxFullName.Controls.Add(CheckLongnameClass);
            GroupBoxFullName.Controls.Add(CheckLongnameTeacher);
            GroupBoxFullName.Location = new System.Drawing.Point(6, 126);
            GroupBoxFullName.Name = "GroupBoxFullName";
            GroupBoxFullName.Size = new System.Drawing.Size(232, 91);
            GroupBoxFullName.TabIndex = 0;
            GroupBoxFullName.TabStop = false;
            GroupBoxFullName.Text = "$Langname";
            // 
            // CheckLongnameRoom
            // 
            CheckLongnameRoom.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            CheckLongnameRoom.Location = new System.Drawing.Point(6, 66);
            CheckLongnameRoom.Name = "CheckLongnameRoom";
            CheckLongnameRoom.Size = new System.Drawing.Size(182, 19);
            CheckLongnameRoom.TabIndex = 6;
            CheckLongnameRoom.Text = "$Räume";
            CheckLongnameRoom.UseVisualStyleBackColor = true;
            // 
            // CheckLongnameClass
            // 
            CheckLongnameClass.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            CheckLongnameClass.Location = new System.Drawing.Point(6, 41);
            CheckLongnameClass.Name = "CheckLongnameClass";
            CheckLongnameClass.Size = new System.Drawing.Size(182, 19);
            CheckLongnameClass.TabIndex = 5;
            CheckLongnameClass.Text = "$Klassen";
            CheckLongnameClass.UseVisualStyleBackColor = true;
            // 
            // CheckLongnameTeacher
            // 
            CheckLongnameTeacher.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            CheckLongnameTeacher.Location = new System.Drawing.Point(6, 16);
            CheckLongnameTeacher.Name = "CheckLongnameTeacher";
            CheckLongnameTeacher.Size = new System.Drawing.Size(182, 19);
            CheckLongnameTeacher.TabIndex = 4;
            CheckLongnameTeacher.Text = "$Lehrer";
            CheckLongnameTeacher.UseVisualStyleBackColor = true;
            // 
            // PrintSettingsSubstView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tabControl1);
            Name = "PrintSettingsSubstView";
            Size = new System.Drawing.Size(508, 349);
            tabControl1.ResumeLayout(false);
            PageSettingsActView.ResumeLayout(false);
            GroupBoxHeader.ResumeLayout(false);
            GroupBoxArrange.ResumeLayout(false);
            GroupBoxGrouping.ResumeLayout(false);
            GroupBoxForm.ResumeLayout(false);
            GroupBoxSelection.ResumeLayout(false);
            PageSettingsGlobal.ResumeLayout(false);
            GroupBoxDayText.ResumeLayout(false);
            GroupBoxHeaderGlobal.ResumeLayout(false);
            GroupBoxFullName.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private TabControlGP tabControl1;
        public TabPage PageSettingsActView;
        public GroupBox GroupBoxHeader;
        public GroupBox GroupBoxArrange;
        public GroupBox GroupBoxGrouping;
        public GroupBox GroupBoxForm;
        public GroupBox GroupBoxSelection;
        public CheckBox CheckHeadSubstRoom;
        public CheckBox CheckHeadSubstClass;
        public CheckBox CheckHeadSubstTeacher;
        public CheckBox CheckHeadAbsRoom;
        public CheckBox CheckHeadAbsClass;
        public CheckBox CheckHeadAbsWithReason;
        public CheckBox CheckHeadAbsTeacher;
        public CheckBox CheckSmallHeaders;
        public CheckBox CheckPagePerElement;
        public CheckBox CheckHeaderPerElem;
        public CheckBox CheckPeriodLabel;
        public CheckBox CheckCombinedClasses;
        public CheckBox CheckStrikethruCancels;
        public CheckBox CheckElementWithoutSubst;
        public CheckBox CheckDontPrintAbsent;
        public CheckBox CheckOnlyNew;
        public Label LabelRoom;
        public Label LabelClass;
        public Label LabelTeachers;
        public Label LabelSubstitution;
        public Label LabelAbsence;
        public Button ButtonSort;
        public Button ButtonHeader;
        public ComboBoxGP ComboSortPrimary;
        public TabPage PageSettingsGlobal;
        public GroupBox GroupBoxDayText;
        public GroupBox GroupBoxHeaderGlobal;
        public GroupBox GroupBoxFullName;
        public CheckBox CheckDayTextWithFrames;
        public CheckBox CheckHeaderNotForEvents;
        public CheckBox CheckHeaderWithFrames;
        public CheckBox CheckLongnameRoom;
        public CheckBox CheckLongnameClass;
        public CheckBox CheckLongnameTeacher;
        public SliderWithLabel SliderFontsizeDayText;
        public SliderWithLabel SliderFontsizeAbsHead;
    }
}
