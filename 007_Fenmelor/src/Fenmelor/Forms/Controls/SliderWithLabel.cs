/*
 * Wraps a TrackBar with a value label and a caption label, where the track stores values divided
 * by an increment. GetValue and the value label multiply back by that increment. SetRange fixes
 * the increment and the scaled range, and SetValue scales and clamps into that range. Every track
 * change refreshes the value label, which uses a text registered through SetValueText for that
 * exact value when one exists. Call SetRange before SetValue, since SetValue divides by the
 * current increment and clamps to the current range. Mouse-up on the track is forwarded as
 * SliderMouseUp.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Fenmelor.Forms.Controls
{
    public class SliderWithLabel : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label LBLValue;
        private Label LBLText;
        private TrackBar SliderCtrl;
        private int m_Increment;

        public SliderWithLabel()
        {
            m_Increment = 1; 
            m_CustomValueTexts = new Dictionary<int, string>();
            InitializeComponent();
        }

        public event MouseEventHandler SliderMouseUp;

        public void SetRange(int Min, int Max, int Increment)
        {
            if (Increment <= 0)
                Increment = 1;
            // Integer division truncates: SetRange(0, 95, 10) gives track range 0..9, so the
            // highest value GetValue can return is 90.
            Min /= Increment;
            Max /= Increment;

            m_Increment = Increment;
            SliderCtrl.SetRange(Min, Max);
        }

        public void SetValue(int V)
        {
            if (m_Increment == 0)
                m_Increment = 1;

            // Example with increment 5 and range 0..20: SetValue(37) gives 7, which is shown as
            // 35, and SetValue(500) gives 100, which is clamped to 20 and shown as 100.
            int value = V / m_Increment;
            value = Math.Max(value, SliderCtrl.Minimum);
            value = Math.Min(value, SliderCtrl.Maximum);
            SliderCtrl.Value = value;

            // TrackBar raises ValueChanged only when the value actually changes, so the label is
            // refreshed explicitly for the unchanged case.
            ShowValueText();
        }

        public void SetValueText(int Value, string Text)
        {
            // Dictionary.Add throws on a duplicate key. The key is compared with the track value
            // times the increment, so it only matches if it is a multiple of the increment.
            m_CustomValueTexts.Add(Value, Text);
        }

        Dictionary<int, string> m_CustomValueTexts { get; set; }

        public int GetValue()
        {
            return SliderCtrl.Value * m_Increment;
        }

        public void SetTickFrequency(int Frequency)
        {
            SliderCtrl.TickFrequency = Frequency;
        }

        public void SetSize(int width, int height)
        {
            SliderCtrl.Size = new Size(width, height);
            int height_label = LBLValue.Size.Height;
            int ypos_label = LBLValue.Location.Y;
            // For a width of 200, the value label becomes 80 wide and the text label starts at x
            // 85 with width 115.
            int width_value_label = width * 2 / 5; //This is heuristic
            int xpos_text_label = width_value_label + 5; //gap of 5
            int width_text_label = width - xpos_text_label;

            LBLValue.Size = new Size(width_value_label, height_label);
            LBLText.Location = new Point(xpos_text_label, ypos_label);
            LBLText.Size = new Size(width_text_label, height_label);
        }

        public void SetText(string text)
        {
            LBLText.Text = text;
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
            ShowValueText();
        }

        private void ShowValueText()
        {
            int Value = SliderCtrl.Value * m_Increment;
            string CustomValueText = null;
            // When there is no entry, TryGetValue leaves CustomValueText null, so the numeric text
            // is used.
            m_CustomValueTexts.TryGetValue(Value, out CustomValueText);

            if (CustomValueText != null)
            {
                LBLValue.Text = CustomValueText;
                return;
            }

            LBLValue.Text = Value.ToString();
        }

        private void OnSliderMouseUp(object sender, MouseEventArgs e)
        {
            // The TrackBar is passed on as sender, not this control.
            if (SliderMouseUp != null)
                SliderMouseUp(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SliderCtrl = new TrackBar();
            LBLValue = new Label();
            LBLText = new Label();
            ((System.ComponentModel.ISupportInitialize)SliderCtrl).BeginInit();
            SuspendLayout();
            // 
            // SliderCtrl
            // 
            SliderCtrl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            SliderCtrl.Location = new Point(0, 21);
            SliderCtrl.Name = "SliderCtrl";
            SliderCtrl.Size = new Size(156, 45);
            SliderCtrl.TabIndex = 0;
            SliderCtrl.ValueChanged += OnValueChanged;
            SliderCtrl.MouseUp += OnSliderMouseUp;
            // 
            // LBLValue
            // 
            LBLValue.Location = new Point(3, 0);
            LBLValue.Name = "LBLValue";
            LBLValue.Size = new Size(47, 14);
            LBLValue.TabIndex = 1;
            LBLValue.Text = "$Wert";
            // 
            // LBLText
            // 
            LBLText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            LBLText.Location = new Point(56, 0);
            LBLText.Name = "LBLText";
            LBLText.Size = new Size(100, 14);
            LBLText.TabIndex = 2;
            LBLText.Text = "$Text";
            // 
            // SliderWithLabel
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(LBLText);
            Controls.Add(LBLValue);
            Controls.Add(SliderCtrl);
            Name = "SliderWithLabel";
            Size = new Size(156, 59);
            ((System.ComponentModel.ISupportInitialize)SliderCtrl).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
