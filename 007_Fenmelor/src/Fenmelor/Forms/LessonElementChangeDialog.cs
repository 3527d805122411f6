/*
 * Extends the dynamic selection dialog to change the elements of a lesson, either in one schedule
 * slot or in all of its slots. The constructor stores the current slot and all slots, sets texts
 * through LingNet, and recreates the combo maps after its own designer setup. Toggling the
 * all-periods box moves every combo that has slots between the current slot and all slots.
 * Toggling the qualified-only box refills the "TeacherNew" combo from Teachers, filtered on
 * Subject. Callers should fill Teachers and set Subject before that box is used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Fenmelor.DataModel;
using Fenmelor.Forms.Controls;
using Fenmelor.Lingua;

namespace Fenmelor.Forms
{
    public class LessonElementChangeDialog : DynamicElementSelectionDialog
    {
        protected IEnumerable<ScheduleSlot> AllSlots { get; set; }
        protected ScheduleSlot Slot { get; set; }
        public List<ITeacher> Teachers { get; set; }
        public ISubject Subject { get; set; }
        public bool ChangeInAllSlots { get { return allPeriods_checkBox1.Checked; } }

        /// <summary>
        /// bLehAdd only chooses between two caption texts.
        /// </summary>
        public LessonElementChangeDialog(ScheduleSlot slot, IEnumerable<ScheduleSlot> allSlots, bool bLehAdd)
        {
            AllSlots = allSlots;
            Slot = slot;
            InitializeComponent();

            if (bLehAdd)
                this.Text = LingNet.Instance.Txt(61164, 7);
            else
                this.Text = LingNet.Instance.Txt(61164);
            // Runs after this class's InitializeComponent and empties Combos and
            // CombosWithoutSlots again. Combos must therefore be added only after construction.
            InitControlCollection();
            allPeriods_checkBox1.CheckedChanged += new EventHandler(allPeriods_checkBox1_CheckedChanged);

            this.allPeriods_checkBox1.Text = LingNet.Instance.Txt(61164, 5);
            this.LBef_checkBox1.Text = LingNet.Instance.Txt(16524, 2);
            this.text_Static.Text = LingNet.Instance.Txt(61164, 6);

            PlaceOkCancelButtons();

            // Starts empty, so the teacher filter shows no teachers until a caller fills this
            // list.
            Teachers = new List<ITeacher>();
        }

        private void allPeriods_checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (allPeriods_checkBox1.Checked)
                text_Static.Visible = false;
            else
                text_Static.Visible = true;

            // When checked, the slots are all of AllSlots. When unchecked, they are a one-element
            // list holding the current Slot.
            IEnumerable<ScheduleSlot> slots = new List<ScheduleSlot>();
            if (allPeriods_checkBox1.Checked)
                slots = AllSlots;
            else
                (slots as List<ScheduleSlot>).Add(Slot);

            // Slotless combos are skipped so their items stay as they are. The others keep their
            // selection through ModifyElementSelection.
            for (int i = 0; i < Combos.Count; i++)
            {
                KeyValuePair<string, CooleComboBox> pair = Combos.ElementAt(i);
                if (IsComboWithoutSlot(pair.Key))
                    continue;
                ModifyElementSelection(pair.Key, slots);
            }
        }

        /// <summary>
        /// Filters only when the box is checked and Subject is set. Otherwise every teacher is
        /// listed; for example, checked with Subject null still shows all Teachers.
        /// </summary>
        private void LBef_checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            CooleComboBox box = GetCombo("TeacherNew");
            if (box == null)
                return;

            List<ITeacher> DisplayTeachers = new List<ITeacher>();
            Int32 iCountLB = 0;
            if (LBef_checkBox1.Checked && Subject != null)
            {
                foreach (ITeacher teacher in Teachers)
                {
                    if (teacher.IsQualified(Subject))
                    {
                        DisplayTeachers.Add(teacher);
                        ++iCountLB;
                    }
                }
            }
            else
            {
                foreach (ITeacher teacher in Teachers)
                {
                    DisplayTeachers.Add(teacher);
                }
            }
            // Each teacher gets its own provider built with only the current Slot, or with an
            // empty slot list when Slot is null. This does not depend on the all-periods box.
            box.Clear();
            List<ScheduleSlot> slots = new List<ScheduleSlot>();
            if (Slot != null) slots.Add(Slot);
            foreach (ITeacher teacher in DisplayTeachers)
            {
                box.AddItems(ComboBoxItemProviderFactory.CreateProvider(teacher, slots));
            }

        }

        #region COMPONENT DESIGNER
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private CheckBox allPeriods_checkBox1;
        protected Fenmelor.Forms.Controls.GpStatic text_Static;
        private CheckBox LBef_checkBox1;
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.allPeriods_checkBox1 = new System.Windows.Forms.CheckBox();
            this.text_Static = new Fenmelor.Forms.Controls.GpStatic();
            this.LBef_checkBox1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // allPeriods_checkBox1
            // 
            this.allPeriods_checkBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.allPeriods_checkBox1.AutoSize = true;
            this.allPeriods_checkBox1.Location = new System.Drawing.Point(12, 11);
            this.allPeriods_checkBox1.Name = "allPeriods_checkBox1";
            this.allPeriods_checkBox1.Size = new System.Drawing.Size(189, 17);
            this.allPeriods_checkBox1.TabIndex = 11;
            this.allPeriods_checkBox1.Text = "$Für alle Stunden des Unterrichtes";
            this.allPeriods_checkBox1.UseVisualStyleBackColor = true;
            // 
            // text_Static
            // 
            this.text_Static.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.text_Static.bIsDragable = false;
            this.text_Static.iMouseDownPosX = 0;
            this.text_Static.iMouseDownPosY = 0;
            this.text_Static.Location = new System.Drawing.Point(12, 59);
            this.text_Static.Name = "text_Static";
            this.text_Static.Size = new System.Drawing.Size(350, 45);
            this.text_Static.TabIndex = 9;
            this.text_Static.Text = "$Text";
            // 
            // LBef_checkBox1
            // 
            this.LBef_checkBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LBef_checkBox1.AutoSize = true;
            this.LBef_checkBox1.Location = new System.Drawing.Point(12, 34);
            this.LBef_checkBox1.Name = "LBef_checkBox1";
            this.LBef_checkBox1.Size = new System.Drawing.Size(146, 17);
            this.LBef_checkBox1.TabIndex = 12;
            this.LBef_checkBox1.Text = "$Nur lehrbefähigte Lehrer";
            this.LBef_checkBox1.UseVisualStyleBackColor = true;
            this.LBef_checkBox1.CheckedChanged += new System.EventHandler(this.LBef_checkBox1_CheckedChanged);
            // 
            // LessonElementChangeDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 150);
            this.Controls.Add(this.LBef_checkBox1);
            this.Controls.Add(this.allPeriods_checkBox1);
            this.Controls.Add(this.text_Static);
            this.Name = "LessonElementChangeDialog";
            this.Controls.SetChildIndex(this.text_Static, 0);
            this.Controls.SetChildIndex(this.allPeriods_checkBox1, 0);
            this.Controls.SetChildIndex(this.LBef_checkBox1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
