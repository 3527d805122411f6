/*
 * A user control that shows seven checkboxes and exposes their checked states as bool properties.
 * The checkboxes form an absence column and a substitution column against teacher, class and room
 * rows, plus a with-reason option under the absence column.
 */
using System.Windows.Forms;
using Fenmelor.Lingua;

namespace Fenmelor.Forms.Controls
{
    public partial class PrintSettingsAbsenceHeader : UserControl
    {
        public PrintSettingsAbsenceHeader()
        {
            // InitializeComponent has to run first, because the lines below overwrite the
            // placeholder texts it assigns to the controls it creates.
            InitializeComponent();

            // Each caption is fetched from LingNet by number and second argument and assigned
            // once, here in the constructor.
            this.groupBoxAbsenceHeader.Text = LingNet.Instance.Txt(16168, 1);
            this.checkWithAbsenceReason.Text = LingNet.Instance.Txt(16169, 1);
            this.labelTeacher.Text = LingNet.Instance.Txt(6031, 1);
            this.labelRoom.Text = LingNet.Instance.Txt(6032, 1);
            this.labelClass.Text = LingNet.Instance.Txt(6030, 1);
            this.labelSubstitution.Text = LingNet.Instance.Txt(22103, 4);
            this.labelAbsence.Text = LingNet.Instance.Txt(22101, 4);
        }

        /// <summary>
        /// Each property reads or writes the Checked state of its checkbox directly, with no stored
        /// copy, so the value always matches what the user sees.
        /// </summary>
        public bool CheckSubstTeacher
        {
            get { return checkSubstTeacher.Checked; }
            set { checkSubstTeacher.Checked = value; }
        }
        public bool CheckAbsenceRoom
        {
            get { return checkAbsenceRoom.Checked; }
            set { checkAbsenceRoom.Checked = value; }
        }
        public bool CheckWithAbsenceReason
        {
            get { return checkWithAbsenceReason.Checked; }
            set { checkWithAbsenceReason.Checked = value; }
        }
        public bool CheckAbsenceClass
        {
            get { return checkAbsenceClass.Checked; }
            set { checkAbsenceClass.Checked = value; }
        }
        public bool CheckSubstClass
        {
            get { return checkSubstClass.Checked; }
            set { checkSubstClass.Checked = value; }
        }
        public bool CheckSubstRoom
        {
            get { return checkSubstRoom.Checked; }
            set { checkSubstRoom.Checked = value; }
        }
        public bool CheckAbsenceTeacher
        {
            get { return checkAbsenceTeacher.Checked; }
            set { checkAbsenceTeacher.Checked = value; }
        }
    }
}
