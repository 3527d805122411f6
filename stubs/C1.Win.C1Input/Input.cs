// Stand-in for ComponentOne C1Input (C1.Win.C1Input): a styled button and check box, and a
// drop-down control that opens a form below itself. Written from the calls the project makes;
// only those members.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    public enum VisualStyle { Custom, Office2010Blue }
    [Flags] public enum DropDownControlButtonFlags { DropDown = 2 }
    [Flags] public enum DropDownFormOptionsFlags { UpDownResizable = 1 }

    public delegate void DropDownClosedEventHandler(object sender, DropDownClosedEventArgs e);

    public class DropDownClosedEventArgs : EventArgs
    {
    }

    public class C1Button : Button, System.ComponentModel.ISupportInitialize
    {
        public VisualStyle VisualStyle { get; set; }
        public VisualStyle VisualStyleBaseStyle { get; set; }

        // The designer brackets the button's settings with these; its layout waits until EndInit.
        public void BeginInit() => SuspendLayout();
        public void EndInit() => ResumeLayout();
    }

    public class C1CheckBox : CheckBox
    {
        public BorderStyle BorderStyle { get; set; }

        /// <summary>The checked state as a value: true or "True" checks the box.</summary>
        public object Value
        {
            get { return Checked; }
            set { Checked = value is bool ? (bool)value : string.Equals(value?.ToString(), "True", StringComparison.OrdinalIgnoreCase); }
        }
    }

    /// <summary>The form a C1DropDownControl shows below itself.</summary>
    public class DropDownForm : Form
    {
        public DropDownForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
        }

        public event EventHandler PostChanges;

        public DropDownFormOptionsFlags Options { get; set; }
        public C1DropDownControl OwnerControl { get; internal set; }

        internal void OnPostChanges() => PostChanges?.Invoke(this, EventArgs.Empty);

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (Visible) OwnerControl?.CloseDropDown(false);
        }
    }

    /// <summary>A box with a drop-down button that opens DropDownForm (made from DropDownFormClassName if not set).</summary>
    public class C1DropDownControl : Control, System.ComponentModel.ISupportInitialize
    {
        private object _value;

        public C1DropDownControl()
        {
            var button = new Button { Dock = DockStyle.Right, Width = 18, Text = "\u25BE" };
            button.Click += (s, e) => OpenDropDown();
            Controls.Add(button);
        }

        public event EventHandler DropDownOpened;
        public event DropDownClosedEventHandler DropDownClosed;
        public event EventHandler ValueChanged;

        public DropDownForm DropDownForm { get; set; }
        public string DropDownFormClassName { get; set; }
        public DropDownControlButtonFlags VisibleButtons { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public VisualStyle VisualStyleBaseStyle { get; set; }
        public Padding ImagePadding { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public Color BorderColor { get; set; }

        public object Value
        {
            get { return _value; }
            set { _value = value; ValueChanged?.Invoke(this, EventArgs.Empty); }
        }

        // As the button: the designer brackets the control's settings with these.
        public void BeginInit() => SuspendLayout();
        public void EndInit() => ResumeLayout();

        public void OpenDropDown()
        {
            if (DropDownForm == null && !string.IsNullOrEmpty(DropDownFormClassName))
            {
                var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(DropDownFormClassName)).FirstOrDefault(t => t != null);
                if (type != null) DropDownForm = (DropDownForm)Activator.CreateInstance(type);
            }
            if (DropDownForm == null) return;
            DropDownForm.OwnerControl = this;
            DropDownForm.Location = PointToScreen(new Point(0, Height));
            DropDownForm.Show(FindForm());
            DropDownOpened?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Hides the form; with doPost the form then posts its changes (once: a close asked for while posting finds it hidden).</summary>
        public void CloseDropDown(bool doPost)
        {
            if (DropDownForm == null || !DropDownForm.Visible) return;
            DropDownForm.Hide();
            if (doPost) DropDownForm.OnPostChanges();
            DropDownClosed?.Invoke(this, new DropDownClosedEventArgs());
        }
    }
}
