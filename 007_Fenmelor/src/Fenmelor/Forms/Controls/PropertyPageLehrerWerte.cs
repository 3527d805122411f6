/*
 * Builds a property page that shows weekly actual and target figures, their difference, value
 * units and context info, using labels and three edit boxes laid out by the designer partial. The
 * owner sets the three mode properties, calls UpdateValues to refresh the value controls, and
 * subscribes to two events. WertEingetragen fires when one of the edit boxes loses focus, and the
 * page then refreshes itself. LinkAngeklickt fires with a LinkEnumeration value when a wired link
 * label is clicked. Keystrokes in all three edit boxes pass through one shared filter, ten
 * captions can be dragged out as copies of their m_Data, and OnPaint draws two connector lines
 * beside the target edit box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Fenmelor.Lingua;
using Fenmelor.PseudoDataModel;

namespace Fenmelor.Forms.Controls
{
    public partial class PropertyPageLehrerWerte : UserControl
    {
        #region UserEvents
        /// <summary>
        /// Signature for link clicks; the args carry only the LinkEnumeration member chosen by the
        /// clicked link's handler.
        /// </summary>
        public delegate void LinkAngeklicktEventHandler(object sender, LinkAngeklicktEventArgs e);
        /// <summary>
        /// Raised only when a subscriber exists; with no subscriber a link click does nothing.
        /// </summary>
        public event LinkAngeklicktEventHandler LinkAngeklickt;
        
        /// <summary>
        /// Signature for committed edits; the args carry the edit control, its current text and its
        /// m_Data.
        /// </summary>
        public delegate void WertEingetragenEventHandler(object sender, WertEingetragenEventArgs e);
        /// <summary>
        /// Raised from the LostFocus handlers of the three edit boxes. The page calls UpdateValues
        /// only when this has subscribers, so without one an entered value never refreshes the
        /// display.
        /// </summary>
        public event WertEingetragenEventHandler WertEingetragen;
        #endregion UserEvents

        /// <summary>
        /// Each mode flag is stored as is and read back by its property. Only the JahreswerteAktiv
        /// and KalenderplanungAktiv setters change the layout.
        /// </summary>
        bool m_bJahreswerteAktiv = false;
        bool m_bMinutenabrechnungAktiv = false;
        bool m_bKalenderplanungAktiv = false;


        #region UserProperties
        /// <summary>
        /// Plain flag with no side effect on assignment. HandleInput reads it on every keystroke,
        /// so a change applies from the next key typed.
        /// </summary>
        public bool MinutenabrechnungAktiv
        {
            set { m_bMinutenabrechnungAktiv = value; }
            get { return m_bMinutenabrechnungAktiv; }
        }

        /// <summary>
        /// Switches the Jahresmittel row and two captions between yearly and weekly mode. It can be
        /// set repeatedly, because each Add and Remove is guarded by Contains. The caption texts
        /// only change when this setter runs; until then the texts set in the constructor remain.
        /// </summary>
        public bool JahreswerteAktiv
        {
            set
            {
                m_bJahreswerteAktiv = value;
                if (m_bJahreswerteAktiv == true)
                {
                    // flowLayoutPanel12 is a fixed 352x20 panel, not auto-sized, so removing both
                    // controls leaves an empty row rather than closing the gap.
                    if (flowLayoutPanel12.Controls.Contains(gpLink_Jahresmittel_Text))
                    {
                        flowLayoutPanel12.Controls.Remove(gpLink_Jahresmittel_Text);
                    }
                    if (flowLayoutPanel12.Controls.Contains(gpStatic_Jahresmittel_Value))
                    {
                        flowLayoutPanel12.Controls.Remove(gpStatic_Jahresmittel_Value);
                    }
                    //Label für minutenabgerechnet
                    gpStatic_IstWoche_Text.Text = LingNet.Instance.Txt(75000, 2);


                    gpStatic_SollWoche_Text.Text = LingNet.Instance.Txt(11307, 2);
                }
                else
                {
                    // The value is added before the link so the number sits left of its link,
                    // matching the designer order. Reversing these two Adds would swap them in the
                    // flow.
                    if (!flowLayoutPanel12.Controls.Contains(gpStatic_Jahresmittel_Value))
                    {
                        flowLayoutPanel12.Controls.Add(gpStatic_Jahresmittel_Value);
                    }

                    if (!flowLayoutPanel12.Controls.Contains(gpLink_Jahresmittel_Text))
                    {
                        flowLayoutPanel12.Controls.Add(gpLink_Jahresmittel_Text);
                    }
                    //Label für minutenabgerechnet
                    gpStatic_IstWoche_Text.Text = LingNet.Instance.Txt(75000, 1);


                    gpStatic_SollWoche_Text.Text = LingNet.Instance.Txt(11306, 2);
                    

                }
            }
            get { return m_bJahreswerteAktiv; }
        }

        /// <summary>
        /// Shows or hides the Jahresstunden value and link. The backing field starts false, but the
        /// designer already places both controls, so they stay visible until this setter is first
        /// called with false.
        /// </summary>
        public bool KalenderplanungAktiv
        {
            set
            {
                m_bKalenderplanungAktiv = value;
                if (m_bKalenderplanungAktiv == true)
                {
                    // flowLayoutPanel_Jahresstunden is AutoSize with GrowAndShrink. Re-adding the
                    // controls lets it grow back into its slot in the top-down flowLayoutPanel11.
                    if (!flowLayoutPanel_Jahresstunden.Controls.Contains(gpStatic_Jahresstunden_Value))
                    {
                        flowLayoutPanel_Jahresstunden.Controls.Add(gpStatic_Jahresstunden_Value);
                    }
                    if (!flowLayoutPanel_Jahresstunden.Controls.Contains(gpLink_Jahresstunden_Text))
                    {
                        flowLayoutPanel_Jahresstunden.Controls.Add(gpLink_Jahresstunden_Text);
                    }
                }
                else
                {
                    // With both controls removed, the auto-sized panel shrinks and the rows below
                    // it in flowLayoutPanel11 move up. Remove order does not matter here, unlike
                    // the add order above.
                    if (flowLayoutPanel_Jahresstunden.Controls.Contains(gpLink_Jahresstunden_Text))
                    {
                        flowLayoutPanel_Jahresstunden.Controls.Remove(gpLink_Jahresstunden_Text);
                    }
                    if (flowLayoutPanel_Jahresstunden.Controls.Contains(gpStatic_Jahresstunden_Value))
                    {
                        flowLayoutPanel_Jahresstunden.Controls.Remove(gpStatic_Jahresstunden_Value);
                    }
                }
            }
            get { return m_bKalenderplanungAktiv; }
        }
        #endregion UserProperties

        #region UserConstruction
        /// <summary>
        /// The designer layout must exist before any caption is replaced, which is why
        /// InitializeComponent runs first.
        /// </summary>
        public PropertyPageLehrerWerte()
        {
            InitializeComponent();

            // The initial actual-per-week caption is joined from two lookups around a slash. The
            // JahreswerteAktiv setter later replaces it with a single lookup.
            gpStatic_IstWoche_Text.Text = LingNet.Instance.Txt(6076, 2) + "/" + LingNet.Instance.Txt(22125, 3);
            gpStatic_Faktor_Text.Text = LingNet.Instance.Txt(75001, 1); //Unterrichtswerte Faktorisiert
            gpStatic_SollWoche_Text.Text = LingNet.Instance.Txt(11306, 2); //alternativ Soll/Zeitbudget/Woche
            gpStatic_SollWocheMaximal_Text.Text = LingNet.Instance.Txt(204016, 2);
            gpStatic_Differenz_Text.Text = LingNet.Instance.Txt(22012, 1) + " " + LingNet.Instance.Txt(6514, 1); //Ist-Soll Differenz
            gpStatic_ProzentVomSoll_Text.Text = LingNet.Instance.Txt(11332, 2) + ":";

            // Group box captions come from the same lookup as the labels, so the designer texts
            // only show if a lookup leaves a caption unset.
            gpGroupBox_Werteinheiten.Text = LingNet.Instance.Txt(21063, 3);

            gpLink_Jahresmittel_Text.Text = LingNet.Instance.Txt(11320, 2);
            gpLink_Wochenstunden_Text.Text = LingNet.Instance.Txt(73081, 2);
            gpLink_Anrechnungen_Text.Text = LingNet.Instance.Txt(201940, 2);


            gpGroupBox_KontextInfo.Text = LingNet.Instance.Txt(75004, 1);
            gpLink_Geeignete_Text.Text = LingNet.Instance.Txt(75005, 1);
            gpStatic_Geeignete_Faktorisiert_Text.Text = LingNet.Instance.Txt(75006, 1);
            gpStatic_Lehrbefaehigung_Text.Text = LingNet.Instance.Txt(75007, 1);
            gpLink_Jahresstunden_Text.Text = LingNet.Instance.Txt(200062, 1);
            gpLink_Unterrichtswert_Text.Text = LingNet.Instance.Txt(11334, 3);

            // Init runs before ThemeBkColor is read, so the page takes the theme colour instead of
            // the designer's SystemColors.Control.
            ColorStore.Init();
            this.BackColor = ColorStore.ThemeBkColor;


            //Drag and drop Ermöglichung einiger Felder
            gpStatic_Faktor_Text.bIsDragable = true;
            // Each draggable caption gets a pair of handlers: MouseDown records the press point
            // and MouseMove may start a drag from it. The Geeignete and Jahresstunden links get no
            // such handlers here and keep the designer's bIsDragable false.
            gpStatic_Faktor_Text.MouseDown += new MouseEventHandler(OnMouseDown_gpStatic_Faktor_Text);
            gpStatic_Faktor_Text.MouseMove += new MouseEventHandler(OnMouseMove_gpStatic_Faktor_Text);
            gpStatic_IstWoche_Text.bIsDragable = true;
            gpStatic_IstWoche_Text.MouseDown += new MouseEventHandler(OnMouseDown_gpStatic_IstWoche_Text);
            gpStatic_IstWoche_Text.MouseMove += new MouseEventHandler(OnMouseMove_gpStatic_IstWoche_Text);
            gpStatic_SollWoche_Text.bIsDragable = true;
            gpStatic_SollWoche_Text.MouseDown += new MouseEventHandler(OnMouseDown_gpStatic_SollWoche_Text);
            gpStatic_SollWoche_Text.MouseMove += new MouseEventHandler(OnMouseMove_gpStatic_SollWoche_Text);
            gpStatic_SollWocheMaximal_Text.bIsDragable = true;
            gpStatic_SollWocheMaximal_Text.MouseDown += new MouseEventHandler(OnMouseDown_gpStatic_SollWocheMaximal_Text);
            gpStatic_SollWocheMaximal_Text.MouseMove += new MouseEventHandler(OnMouseMove_gpStatic_SollWocheMaximal_Text);
            gpStatic_Differenz_Text.bIsDragable = true;
            gpStatic_Differenz_Text.MouseDown += new MouseEventHandler(OnMouseDown_gpStatic_Differenz_Text);
            gpStatic_Differenz_Text.MouseMove += new MouseEventHandler(OnMouseMove_gpStatic_Differenz_Text);
            gpLink_Jahresmittel_Text.bIsDragable = true;
            gpLink_Jahresmittel_Text.MouseDown += new MouseEventHandler(OnMouseDown_gpLink_Jahresmittel_Text);
            gpLink_Jahresmittel_Text.MouseMove += new MouseEventHandler(OnMouseMove_gpLink_Jahresmittel_Text);
            gpLink_Wochenstunden_Text.bIsDragable = true;
            gpLink_Wochenstunden_Text.MouseDown += new MouseEventHandler(OnMouseDown_gpLink_Wochenstunden_Text);
            gpLink_Wochenstunden_Text.MouseMove += new MouseEventHandler(OnMouseMove_gpLink_Wochenstunden_Text);
            gpLink_Anrechnungen_Text.bIsDragable = true;
            gpLink_Anrechnungen_Text.MouseDown += new MouseEventHandler(OnMouseDown_gpLink_Anrechnungen_Text);
            gpLink_Anrechnungen_Text.MouseMove += new MouseEventHandler(OnMouseMove_gpLink_Anrechnungen_Text);
            gpLink_Unterrichtswert_Text.bIsDragable = true;
            gpLink_Unterrichtswert_Text.MouseDown += new MouseEventHandler(OnMouseDown_gpLink_Unterrichtswert_Text);
            gpLink_Unterrichtswert_Text.MouseMove += new MouseEventHandler(OnMouseMove_gpLink_Unterrichtswert_Text);
            gpStatic_ProzentVomSoll_Text.bIsDragable = true;
            gpStatic_ProzentVomSoll_Text.MouseDown += new MouseEventHandler(OnMouseDown_gpStatic_ProzentVomSoll_Text);
            gpStatic_ProzentVomSoll_Text.MouseMove += new MouseEventHandler(OnMouseMove_gpStatic_ProzentVomSoll_Text);
        }


        #endregion UserConstruction

        #region UserLayoutRoutines

        /// <summary>
        /// UpdateValue is called on each value control, and the Jahresstunden value only while
        /// Kalenderplanung is active. Afterwards the difference row is recoloured from the
        /// refreshed text, so the colour step has to stay after the UpdateValue calls.
        /// </summary>
        public void UpdateValues()
        {
            if (m_bKalenderplanungAktiv == true)
            {
                gpStatic_Jahresstunden_Value.UpdateValue();
            }
            gpEdit_MaximalWoche_Value.UpdateValue();
            gpEdit_SollWoche_Value.UpdateValue();
            gpEdit_Faktor_Value.UpdateValue();
            gpStatic_Differenz_Value.UpdateValue();
            gpStatic_Geeignete_Faktorisiert_Value.UpdateValue();
            gpStatic_Geeignete_Value.UpdateValue();
            gpStatic_IstWoche_Value.UpdateValue();
            gpStatic_Jahresmittel_Value.UpdateValue();
            gpStatic_Wochenstunden_Value.UpdateValue();
            gpStatic_Anrechnungen_Value.UpdateValue();
            gpStatic_ProzentVomSoll_Value.UpdateValue();
            gpStatic_Unterrichtswert_Value.UpdateValue();
            // Null, empty and the designer placeholder "..." are not parsed; they fall to the
            // final else and turn the difference black, overriding the designer's red.
            if (gpStatic_Differenz_Value.Text != null &&
                !gpStatic_Differenz_Value.Text.Equals("") &&
                !gpStatic_Differenz_Value.Text.Equals("..."))
            {
                try
                {
                    // double.Parse uses the current culture. A text of "-3" gives red for both
                    // value and caption, while "0" or "3" gives black, so zero counts as not
                    // negative.
                    if (double.Parse(gpStatic_Differenz_Value.Text) < 0.0)
                    {
                        gpStatic_Differenz_Value.ForeColor = Color.Red;
                        gpStatic_Differenz_Text.ForeColor = Color.Red;
                    }
                    else
                    {
                        gpStatic_Differenz_Value.ForeColor = Color.Black;
                        gpStatic_Differenz_Text.ForeColor = Color.Black;
                    }
                }
                catch (Exception)
                {
                    // Text that is not a number, such as "abc", throws here and is shown in black
                    // instead of stopping the refresh.
                    gpStatic_Differenz_Value.ForeColor = Color.Black;
                    gpStatic_Differenz_Text.ForeColor = Color.Black;
                }
            }
            else
            {
                gpStatic_Differenz_Value.ForeColor = Color.Black;
                gpStatic_Differenz_Text.ForeColor = Color.Black;
            }
        }
        #endregion UserLayoutRoutines
        #region UserDragDropEvents
        /// <summary>
        /// Passing the field as a GpStatic picks the GpStatic overload of DoDragDrop; the link
        /// handlers below bind to the GpLink overload in the same way.
        /// </summary>
        private void OnMouseMove_gpStatic_ProzentVomSoll_Text(object sender, MouseEventArgs e)
        {
            DoDragDrop(sender, e, gpStatic_ProzentVomSoll_Text);
        }
        private void OnMouseDown_gpStatic_ProzentVomSoll_Text(object sender, MouseEventArgs e)
        {
            // e.Location is relative to this label, since the handler is attached to the label
            // itself. This is the same coordinate space DoDragDrop compares against.
            gpStatic_ProzentVomSoll_Text.iMouseDownPosX = e.Location.X;
            gpStatic_ProzentVomSoll_Text.iMouseDownPosY = e.Location.Y;
        }
        private void OnMouseMove_gpLink_Anrechnungen_Text(object sender, MouseEventArgs e)
        {
            DoDragDrop(sender, e, gpLink_Anrechnungen_Text);
        }
        private void OnMouseMove_gpLink_Unterrichtswert_Text(object sender, MouseEventArgs e)
        {
            DoDragDrop(sender, e, gpLink_Unterrichtswert_Text);
        }
        private void OnMouseDown_gpLink_Anrechnungen_Text(object sender, MouseEventArgs e)
        {
            gpLink_Anrechnungen_Text.iMouseDownPosX = e.Location.X;
            gpLink_Anrechnungen_Text.iMouseDownPosY = e.Location.Y;
        }
        private void OnMouseDown_gpLink_Unterrichtswert_Text(object sender, MouseEventArgs e)
        {
            gpLink_Unterrichtswert_Text.iMouseDownPosX = e.Location.X;
            gpLink_Unterrichtswert_Text.iMouseDownPosY = e.Location.Y;
        }
        private void OnMouseMove_gpLink_Wochenstunden_Text(object sender, MouseEventArgs e)
        {
            DoDragDrop(sender, e, gpLink_Wochenstunden_Text);
        }
        private void OnMouseDown_gpLink_Wochenstunden_Text(object sender, MouseEventArgs e)
        {
            gpLink_Wochenstunden_Text.iMouseDownPosX = e.Location.X;
            gpLink_Wochenstunden_Text.iMouseDownPosY = e.Location.Y;
        }
        private void OnMouseMove_gpLink_Jahresmittel_Text(object sender, MouseEventArgs e)
        {
            DoDragDrop(sender, e, gpLink_Jahresmittel_Text);
        }
        private void OnMouseDown_gpLink_Jahresmittel_Text(object sender, MouseEventArgs e)
        {
            gpLink_Jahresmittel_Text.iMouseDownPosX = e.Location.X;
            gpLink_Jahresmittel_Text.iMouseDownPosY = e.Location.Y;
        }
        private void OnMouseMove_gpStatic_Differenz_Text(object sender, MouseEventArgs e)
        {
            DoDragDrop(sender, e, gpStatic_Differenz_Text);
        }
        private void OnMouseDown_gpStatic_Differenz_Text(object sender, MouseEventArgs e)
        {
            gpStatic_Differenz_Text.iMouseDownPosX = e.Location.X;
            gpStatic_Differenz_Text.iMouseDownPosY = e.Location.Y;
        }
        private void OnMouseMove_gpStatic_SollWocheMaximal_Text(object sender, MouseEventArgs e)
        {
            DoDragDrop(sender, e, gpStatic_SollWocheMaximal_Text);
        }
 
        private void OnMouseDown_gpStatic_SollWocheMaximal_Text(object sender, MouseEventArgs e)
        {
            gpStatic_SollWocheMaximal_Text.iMouseDownPosX = e.Location.X;
            gpStatic_SollWocheMaximal_Text.iMouseDownPosY = e.Location.Y;
        }
        private void OnMouseMove_gpStatic_SollWoche_Text(object sender, MouseEventArgs e)
        {
            DoDragDrop(sender, e, gpStatic_SollWoche_Text); 
        }
        private void OnMouseDown_gpStatic_SollWoche_Text(object sender, MouseEventArgs e)
        {
            gpStatic_SollWoche_Text.iMouseDownPosX = e.Location.X;
            gpStatic_SollWoche_Text.iMouseDownPosY = e.Location.Y;
        }
        private void OnMouseMove_gpStatic_IstWoche_Text(object sender, MouseEventArgs e)
        {
            DoDragDrop(sender, e, gpStatic_IstWoche_Text);
        }
        private void OnMouseDown_gpStatic_IstWoche_Text(object sender, MouseEventArgs e)
        {
            gpStatic_IstWoche_Text.iMouseDownPosX = e.Location.X;
            gpStatic_IstWoche_Text.iMouseDownPosY = e.Location.Y;
        }
        private void OnMouseMove_gpStatic_Faktor_Text(object sender, MouseEventArgs e)
        {
            DoDragDrop(sender, e, gpStatic_Faktor_Text);
        }
        private void OnMouseDown_gpStatic_Faktor_Text(object sender, MouseEventArgs e)
        {
            gpStatic_Faktor_Text.iMouseDownPosX = e.Location.X;
            gpStatic_Faktor_Text.iMouseDownPosY = e.Location.Y;
        }




        /// <summary>
        /// A drag starts only while the left button is held and the pointer has moved at least
        /// DoubleClickSize from the recorded press point on either axis. For example, with a 4x4
        /// size and a press at (10,5), a move to (13,5) does nothing and (14,5) starts the drag.
        /// The payload is the control's m_Data keyed by typeof(IDataField), and only Copy is
        /// offered. Control.DoDragDrop does not return until the drag ends.
        /// </summary>
        private void DoDragDrop(object sender, MouseEventArgs e, GpStatic s)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                if (Math.Abs(e.X - s.iMouseDownPosX) >= SystemInformation.DoubleClickSize.Width ||
                    Math.Abs(e.Y - s.iMouseDownPosY) >= SystemInformation.DoubleClickSize.Height)
                {
                    DataObject dataobj = new DataObject();
                    dataobj.SetData(typeof(IDataField), (object)s.m_Data);
                    s.DoDragDrop(dataobj, DragDropEffects.Copy);
                }
            }
        }

        /// <summary>
        /// Same threshold and payload as the GpStatic overload, used for the link captions. Any
        /// change to the drag rules has to be made in both overloads.
        /// </summary>
        private void DoDragDrop(object sender, MouseEventArgs e, GpLink l)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                if (Math.Abs(e.X - l.iMouseDownPosX) >= SystemInformation.DoubleClickSize.Width ||
                    Math.Abs(e.Y - l.iMouseDownPosY) >= SystemInformation.DoubleClickSize.Height)
                {
                    DataObject dataobj = new DataObject();
                    dataobj.SetData(typeof(IDataField), (object)l.m_Data);
                    l.DoDragDrop(dataobj, DragDropEffects.Copy);
                }
            }
        }

        #endregion UserDragDropEvents
        #region UserKeyPress

        /// <summary>
        /// All three edit boxes share HandleInput, so the character rules are the same for factor,
        /// target and maximum.
        /// </summary>
        private void gpEdit_Faktor_KeyPress(object sender, KeyPressEventArgs e)
        {
            HandleInput(sender, e);
        }

        private void gpEdit_SollWoche_Value_KeyPress(object sender, KeyPressEventArgs e)
        {
            HandleInput(sender, e);
        }

        private void gpEdit_MaximalWoche_Value_KeyPress(object sender, KeyPressEventArgs e)
        {
            HandleInput(sender, e);
        }

        /// <summary>
        /// Setting e.Handled to true drops the typed character. Control characters such as
        /// backspace always pass the first filter, so deleting still works. The casts require the
        /// sender to be a TextBox. Checks look at the whole current text and ignore any selection.
        /// </summary>
        private void HandleInput(object sender, KeyPressEventArgs e)
        {
            if (this.MinutenabrechnungAktiv)
            {
                // Minute mode accepts digits, '.', ',' and ':'. A colon is refused once the text
                // already holds one, so "7:30" cannot take a second colon.
                if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != ',' && e.KeyChar != ':')
                {
                    e.Handled = true;
                }
                if (e.KeyChar == ':')
                {
                    if (((TextBox)sender).Text.IndexOf(e.KeyChar) != -1)
                        e.Handled = true;
                    if (((TextBox)sender).Text.Contains(":"))
                    {
                        e.Handled = true;
                    }
                }
            }

            else
            {
                // Outside minute mode a colon is refused like any other non-numeric character.
                if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != ',')
                {
                    e.Handled = true;
                }
            }

            // Only one decimal mark is allowed in total. With "7,5" in the box a typed '.' is
            // dropped, and so is a second ','. In minute mode, "7:30" can still take one ',' or
            // '.'.
            if (e.KeyChar == '.')
            {
                if (((TextBox)sender).Text.IndexOf(e.KeyChar) != -1)
                    e.Handled = true;
                if (((TextBox)sender).Text.Contains(","))
                {
                    e.Handled = true;
                }
            }

            if (e.KeyChar == ',')
            {
                if (((TextBox)sender).Text.IndexOf(e.KeyChar) != -1)
                    e.Handled = true;
                if (((TextBox)sender).Text.Contains("."))
                {
                    e.Handled = true;
                }
            }

            // Passes the same args, with the Handled state set above, to the page's own
            // OnKeyPress, so KeyPress subscribers on the page see every key typed in the edit
            // boxes.
            base.OnKeyPress(e);
        }
        #endregion UserKeyPress

        #region UserLeaveEvents

        /// <summary>
        /// Bound to LostFocus in the designer. The args are built before the subscriber check, and
        /// the text is sent unparsed; interpreting it is left to the subscriber.
        /// </summary>
        private void gpEdit_Faktor_Leave(object sender, EventArgs e)
        {
            WertEingetragenEventArgs ea = new WertEingetragenEventArgs(gpEdit_Faktor_Value, gpEdit_Faktor_Value.Text, gpEdit_Faktor_Value.m_Data);
            if (this.WertEingetragen != null)
            {
                WertEingetragen(this, ea);
                // Refreshes after the subscriber returns so the display shows whatever the
                // subscriber stored, including a recoloured difference.
                UpdateValues();
            }
        }

        /// <summary>
        /// Same pattern as the factor box, sending the target edit box, its text and its m_Data.
        /// </summary>
        private void gpEdit_SollWoche_Value_Leave(object sender, EventArgs e)
        {
            WertEingetragenEventArgs ea = new WertEingetragenEventArgs(gpEdit_SollWoche_Value, gpEdit_SollWoche_Value.Text, gpEdit_SollWoche_Value.m_Data);
            if (this.WertEingetragen != null)
            {
                this.WertEingetragen(this, ea);
                UpdateValues();
            }
        }

        /// <summary>
        /// Same pattern for the maximum edit box.
        /// </summary>
        private void gpEdit_MaximalWoche_Value_Leave(object sender, EventArgs e)
        {
            WertEingetragenEventArgs ea = new WertEingetragenEventArgs(gpEdit_MaximalWoche_Value, gpEdit_MaximalWoche_Value.Text, gpEdit_MaximalWoche_Value.m_Data);
            if (this.WertEingetragen != null)
            {
                WertEingetragen(this, ea);
                UpdateValues();
            }
        }
        #endregion UserLeaveEvents

        #region UserLinkClicked

        /// <summary>
        /// Each link handler maps its link to one LinkEnumeration member and leaves all further
        /// action to the LinkAngeklickt subscriber.
        /// </summary>
        private void gpLink_Wochenstunden_Text_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkAngeklicktEventArgs ea = new LinkAngeklicktEventArgs(LinkEnumeration.WOCHENSTUNDEN);
            if (this.LinkAngeklickt != null)
            {
                LinkAngeklickt(this, ea);
            }
        }

        private void gpLink_Geeignete_Text_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkAngeklicktEventArgs ea = new LinkAngeklicktEventArgs(LinkEnumeration.OFFENE);
            if (this.LinkAngeklickt != null)
            {
                LinkAngeklickt(this, ea);
            }
        }

        private void gpLink_Lehrbefaehigung_Text_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkAngeklicktEventArgs ea = new LinkAngeklicktEventArgs(LinkEnumeration.LEHRBEFAEHIGUNG);
            if (this.LinkAngeklickt != null)
            {
                LinkAngeklickt(this, ea);
            }
        }

        private void gpLink_Anrechnungen_Text_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkAngeklicktEventArgs ea = new LinkAngeklicktEventArgs(LinkEnumeration.ANRECHNUNGEN);
            if (this.LinkAngeklickt != null)
            {
                LinkAngeklickt(this, ea);
            }
        }

        private void gpLink_Jahresmittel_Text_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkAngeklicktEventArgs ea = new LinkAngeklicktEventArgs(LinkEnumeration.JAHRESMITTEL);
            if (this.LinkAngeklickt != null)
            {
                LinkAngeklickt(this, ea);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        private void gpLink_Jahresstunden_Text_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkAngeklicktEventArgs ea = new LinkAngeklicktEventArgs(LinkEnumeration.JAHRESSTUNDEN);
            if (this.LinkAngeklickt != null)
            {
                LinkAngeklickt(this, ea);
            }
        }

        private void gpLink_Unterrichtswert_Text_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkAngeklicktEventArgs ea = new LinkAngeklicktEventArgs(LinkEnumeration.UNTERRICHTSWERT);
            if (this.LinkAngeklickt != null)
            {
                LinkAngeklickt(this, ea);
            }
        }
        #endregion UserLinkClicked

        #region overrided preimplemented Events
        /// <summary>
        /// Draws two black one-pixel lines after the base paint. With the designer values, the
        /// target edit at (31,27) with height 20 gives a line from (31,51) to (385,51), where 385
        /// is the 90 + 295 right edge of flowLayoutPanel2. The left tick runs from (21,37) to
        /// (26,37), at the edit box's vertical middle. Both lines follow the controls' current
        /// Location, so moving them in the designer moves the lines too.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            //rechter Teil des Graphen
            Point p1 = new Point();
            Point p2 = new Point();
            p1.X = gpEdit_SollWoche_Value.Location.X;
            p2.X = flowLayoutPanel2.Location.X + flowLayoutPanel2.Width ;
            p1.Y = p2.Y = gpEdit_SollWoche_Value.Location.Y + gpEdit_SollWoche_Value.Height+4;
            // Both panels are set transparent on every paint rather than once in the constructor.
            flowLayoutPanel5.BackColor = Color.Transparent;
            flowLayoutPanel2.BackColor = Color.Transparent;
            e.Graphics.DrawLine(new Pen(new SolidBrush(Color.Black)), p1, p2);


            //linker Teil des Graphen
            p1.X = gpEdit_SollWoche_Value.Location.X - 10;
            p2.X = p1.X + 5;
            p1.Y = p2.Y = gpEdit_SollWoche_Value.Location.Y + (gpEdit_SollWoche_Value.Height / 2);
            e.Graphics.DrawLine(new Pen(new SolidBrush(Color.Black)), p1, p2);
        }

        /// <summary>
        /// Disposes the designer's components container, when one exists, before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion overrided preimplemented Events
    }
}
