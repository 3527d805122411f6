/*
 * Edits a date and a time of day in two separate pickers, plus a button that jumps to today at
 * midnight. Date parts are read from the date picker, and hour and minute from the time picker.
 * SetTime builds on the date picker's current day, so set the date first.
 */
namespace Fenmelor.Forms.Controls
{
  using C1.Win.C1Input;
  using System;
  using System.ComponentModel;
  using System.Resources;
  using System.Windows.Forms;

  public class DateTimeControl : System.Windows.Forms.UserControl
  {
    private System.ComponentModel.IContainer components = null;
    public System.Windows.Forms.DateTimePicker DatePicker;
    public System.Windows.Forms.DateTimePicker TimePicker;
    public C1.Win.C1Input.C1Button BtnToday;
    
    public DateTimeControl()
    {
      this.InitializeComponent();
      // Starts at 1 January 1990, 01:00; the date goes first because SetTime copies its day.
      this.SetDate(1990, 1, 1);
      this.SetTime(1, 0);
    }

    private void OnClickToday(object sender, EventArgs e)
    {
      DateTime dt = DateTime.Today;

      this.DatePicker.Value = dt;
      // DatePicker is set first so that the time 00:00 is stamped onto today.
      this.SetTime(0, 0);
    }
    public int GetYear()
    {
      return this.DatePicker.Value.Year;
    }
    public int GetMonth()
    {
      return this.DatePicker.Value.Month;
    }
    public int GetDay()
    {
      return this.DatePicker.Value.Day;
    }
    public int GetHour()
    {
      return this.TimePicker.Value.Hour;
    }
    public int GetMinute()
    {
      return this.TimePicker.Value.Minute;
    }
    public void SetDate(int Year, int Month, int Day)
    {
      // An impossible date, such as 31 February, makes the DateTime constructor throw
      // ArgumentOutOfRangeException.
      DateTime dt = new DateTime(Year, Month, Day);
      this.DatePicker.Value = dt;
    }
    public void SetTime(int Hour, int Minute)
    {
      // Seconds are zeroed, so SetTime(14, 5) with 3 March selected gives 3 March 14:05:00.
      DateTime dt = new DateTime(this.DatePicker.Value.Year, this.DatePicker.Value.Month, this.DatePicker.Value.Day, Hour, Minute, 0);
      this.TimePicker.Value = dt;
    }
    private void OnDateChanged(object sender, EventArgs e)
    {
    }
    private void OnTimeChanged(object sender, EventArgs e)
    {
    }
    public  void TXTButtonToday(string Text)
    {
      this.BtnToday.Text = Text;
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
      this.DatePicker = new System.Windows.Forms.DateTimePicker();
      this.TimePicker = new System.Windows.Forms.DateTimePicker();
      this.BtnToday = new C1.Win.C1Input.C1Button();

      this.SuspendLayout();

      this.DatePicker.Format = DateTimePickerFormat.Short;
      this.DatePicker.Location = new System.Drawing.Point(3, 3);
      this.DatePicker.Name = "DatePicker";
      this.DatePicker.Size = new System.Drawing.Size(93, 20);
      this.DatePicker.TabIndex = 0;
      this.DatePicker.ValueChanged += new EventHandler(OnDateChanged);

      this.TimePicker.Format = DateTimePickerFormat.Time;
      this.TimePicker.Location = new System.Drawing.Point(102, 3);
      this.TimePicker.Name = "TimePicker";
      this.TimePicker.ShowUpDown = true;
      this.TimePicker.Size = new System.Drawing.Size(70, 20);
      this.TimePicker.TabIndex = 1;
      this.TimePicker.ValueChanged += new System.EventHandler(this.OnTimeChanged);

      this.BtnToday.Location = new System.Drawing.Point(178, 0);
      this.BtnToday.Name = "BtnToday";
      this.BtnToday.Size = new System.Drawing.Size(75, 23);
      this.BtnToday.TabIndex = 2;
      this.BtnToday.Text = "BtnToday";
      this.BtnToday.UseVisualStyleBackColor = true;
      this.BtnToday.Click += new EventHandler(OnClickToday);
      this.BtnToday.VisualStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
      this.BtnToday.VisualStyleBaseStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;

      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.BtnToday);
      this.Controls.Add(this.TimePicker);
      this.Controls.Add(this.DatePicker);
      this.Name = "DateTimeControl";
      this.Size = new System.Drawing.Size(259, 27);
      this.ResumeLayout(false);
    }  
  }
}
