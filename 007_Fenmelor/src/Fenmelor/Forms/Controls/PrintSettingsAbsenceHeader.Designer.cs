using System.Windows.Forms;
using Fenmelor.Lingua;

namespace Fenmelor.Forms.Controls
{
    public partial class PrintSettingsAbsenceHeader : System.Windows.Forms.UserControl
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

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxAbsenceHeader = new System.Windows.Forms.GroupBox();
            this.labelTeacher = new System.Windows.Forms.Label();
            this.labelRoom = new System.Windows.Forms.Label();
            this.labelClass = new System.Windows.Forms.Label();
            this.labelSubstitution = new System.Windows.Forms.Label();
            this.labelAbsence = new System.Windows.Forms.Label();
            this.checkSubstTeacher = new System.Windows.Forms.CheckBox();
            this.checkAbsenceRoom = new System.Windows.Forms.CheckBox();
            this.checkWithAbsenceReason = new System.Windows.Forms.CheckBox();
            this.checkAbsenceClass = new System.Windows.Forms.CheckBox();
            this.checkSubstClass = new System.Windows.Forms.CheckBox();
            this.checkSubstRoom = new System.Windows.Forms.CheckBox();
            this.checkAbsenceTeacher = new System.Windows.Forms.CheckBox();
            this.groupBoxAbsenceHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxAbsenceHeader
            // 
            this.groupBoxAbsenceHeader.Controls.Add(this.labelTeacher);
            this.groupBoxAbsenceHeader.Controls.Add(this.labelRoom);
            this.groupBoxAbsenceHeader.Controls.Add(this.labelClass);
            this.groupBoxAbsenceHeader.Controls.Add(this.labelSubstitution);
            this.groupBoxAbsenceHeader.Controls.Add(this.labelAbsence);
            this.groupBoxAbsenceHeader.Controls.Add(this.checkSubstTeacher);
            this.groupBoxAbsenceHeader.Controls.Add(this.checkAbsenceRoom);
            this.groupBoxAbsenceHeader.Controls.Add(this.checkWithAbsenceReason);
            this.groupBoxAbsenceHeader.Controls.Add(this.checkAbsenceClass);
            this.groupBoxAbsenceHeader.Controls.Add(this.checkSubstClass);
            this.groupBoxAbsenceHeader.Controls.Add(this.checkSubstRoom);
            this.groupBoxAbsenceHeader.Controls.Add(this.checkAbsenceTeacher);
            this.groupBoxAbsenceHeader.Location = new System.Drawing.Point(3, 3);
            this.groupBoxAbsenceHeader.Name = "groupBoxAbsenceHeader";
            this.groupBoxAbsenceHeader.Size = new System.Drawing.Size(227, 135);
            this.groupBoxAbsenceHeader.TabIndex = 0;
            this.groupBoxAbsenceHeader.TabStop = false;
            this.groupBoxAbsenceHeader.Text = "%Absenzkopf";
            // 
            // labelTeacher
            // 
            this.labelTeacher.Location = new System.Drawing.Point(6, 37);
            this.labelTeacher.Name = "labelTeacher";
            this.labelTeacher.Size = new System.Drawing.Size(76, 16);
            this.labelTeacher.TabIndex = 12;
            this.labelTeacher.Text = "%Lehrer";
            // 
            // labelRoom
            // 
            this.labelRoom.Location = new System.Drawing.Point(6, 103);
            this.labelRoom.Name = "labelRoom";
            this.labelRoom.Size = new System.Drawing.Size(76, 16);
            this.labelRoom.TabIndex = 11;
            this.labelRoom.Text = "%Räume";
            // 
            // labelClass
            // 
            this.labelClass.Location = new System.Drawing.Point(6, 82);
            this.labelClass.Name = "labelClass";
            this.labelClass.Size = new System.Drawing.Size(76, 16);
            this.labelClass.TabIndex = 10;
            this.labelClass.Text = "%Klassen";
            // 
            // labelSubstitution
            // 
            this.labelSubstitution.Location = new System.Drawing.Point(145, 21);
            this.labelSubstitution.Name = "labelSubstitution";
            this.labelSubstitution.Size = new System.Drawing.Size(76, 16);
            this.labelSubstitution.TabIndex = 9;
            this.labelSubstitution.Text = "%Vertretung";
            // 
            // labelAbsence
            // 
            this.labelAbsence.Location = new System.Drawing.Point(63, 21);
            this.labelAbsence.Name = "labelAbsence";
            this.labelAbsence.Size = new System.Drawing.Size(76, 16);
            this.labelAbsence.TabIndex = 8;
            this.labelAbsence.Text = "%Absenz";
            // 
            // checkSubstTeacher
            // 
            this.checkSubstTeacher.Location = new System.Drawing.Point(172, 40);
            this.checkSubstTeacher.Name = "checkSubstTeacher";
            this.checkSubstTeacher.Size = new System.Drawing.Size(15, 15);
            this.checkSubstTeacher.TabIndex = 7;
            this.checkSubstTeacher.UseVisualStyleBackColor = true;
            // 
            // checkAbsenceRoom
            // 
            this.checkAbsenceRoom.Location = new System.Drawing.Point(83, 103);
            this.checkAbsenceRoom.Name = "checkAbsenceRoom";
            this.checkAbsenceRoom.Size = new System.Drawing.Size(15, 15);
            this.checkAbsenceRoom.TabIndex = 6;
            this.checkAbsenceRoom.UseVisualStyleBackColor = true;
            // 
            // checkWithAbsenceReason
            // 
            this.checkWithAbsenceReason.Location = new System.Drawing.Point(83, 61);
            this.checkWithAbsenceReason.Name = "checkWithAbsenceReason";
            this.checkWithAbsenceReason.Size = new System.Drawing.Size(138, 15);
            this.checkWithAbsenceReason.TabIndex = 5;
            this.checkWithAbsenceReason.Text = "%mit Absenzgrund";
            this.checkWithAbsenceReason.UseVisualStyleBackColor = true;
            // 
            // checkAbsenceClass
            // 
            this.checkAbsenceClass.Location = new System.Drawing.Point(83, 82);
            this.checkAbsenceClass.Name = "checkAbsenceClass";
            this.checkAbsenceClass.Size = new System.Drawing.Size(15, 15);
            this.checkAbsenceClass.TabIndex = 3;
            this.checkAbsenceClass.UseVisualStyleBackColor = true;
            // 
            // checkSubstClass
            // 
            this.checkSubstClass.Location = new System.Drawing.Point(172, 82);
            this.checkSubstClass.Name = "checkSubstClass";
            this.checkSubstClass.Size = new System.Drawing.Size(15, 15);
            this.checkSubstClass.TabIndex = 2;
            this.checkSubstClass.UseVisualStyleBackColor = true;
            // 
            // checkSubstRoom
            // 
            this.checkSubstRoom.Location = new System.Drawing.Point(172, 103);
            this.checkSubstRoom.Name = "checkSubstRoom";
            this.checkSubstRoom.Size = new System.Drawing.Size(15, 15);
            this.checkSubstRoom.TabIndex = 1;
            this.checkSubstRoom.UseVisualStyleBackColor = true;
            // 
            // checkAbsenceTeacher
            // 
            this.checkAbsenceTeacher.Location = new System.Drawing.Point(83, 40);
            this.checkAbsenceTeacher.Name = "checkAbsenceTeacher";
            this.checkAbsenceTeacher.Size = new System.Drawing.Size(15, 15);
            this.checkAbsenceTeacher.TabIndex = 0;
            this.checkAbsenceTeacher.UseVisualStyleBackColor = true;
            // 
            // PrintSettingsAbsenceHeader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.groupBoxAbsenceHeader);
            this.Name = "PrintSettingsAbsenceHeader";
            this.Size = new System.Drawing.Size(234, 143);
            this.groupBoxAbsenceHeader.ResumeLayout(false);

            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxAbsenceHeader;
        private System.Windows.Forms.CheckBox checkSubstTeacher;
        private System.Windows.Forms.CheckBox checkAbsenceRoom;
        private System.Windows.Forms.CheckBox checkWithAbsenceReason;
        private System.Windows.Forms.CheckBox checkAbsenceClass;
        private System.Windows.Forms.CheckBox checkSubstClass;
        private System.Windows.Forms.CheckBox checkSubstRoom;
        private System.Windows.Forms.CheckBox checkAbsenceTeacher;
        private System.Windows.Forms.Label labelTeacher;
        private System.Windows.Forms.Label labelRoom;
        private System.Windows.Forms.Label labelClass;
        private System.Windows.Forms.Label labelSubstitution;
        private System.Windows.Forms.Label labelAbsence;
    }
}
