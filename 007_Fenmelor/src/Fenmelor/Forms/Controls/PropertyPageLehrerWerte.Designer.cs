namespace Fenmelor.Forms.Controls
{
    partial class PropertyPageLehrerWerte
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.gpStatic_IstWoche_Text = new GpStatic();
            this.gpStatic1 = new GpStatic();
            this.gpStatic_Faktor_Text = new GpStatic();
            this.gpEdit_Faktor_Value = new GpEdit();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.gpStatic_SollWoche_Text = new GpStatic();
            this.gpStatic2 = new GpStatic();
            this.gpStatic_SollWocheMaximal_Text = new GpStatic();
            this.gpEdit_MaximalWoche_Value = new GpEdit();
            this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            this.gpStatic_Differenz_Text = new GpStatic();
            this.gpStatic3 = new GpStatic();
            this.gpStatic_ProzentVomSoll_Text = new GpStatic();
            this.gpStatic_ProzentVomSoll_Value = new GpStatic();
            this.gpStatic4 = new GpStatic();
            this.gpStatic5 = new GpStatic();
            this.flowLayoutPanel9 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel10 = new System.Windows.Forms.FlowLayoutPanel();
            this.gpGroupBox_Werteinheiten = new GpGroupBox();
            this.flowLayoutPanel11 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel12 = new System.Windows.Forms.FlowLayoutPanel();
            this.gpStatic_Jahresmittel_Value = new GpStatic();
            this.gpLink_Jahresmittel_Text = new GpLink();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.gpStatic_Wochenstunden_Value = new GpStatic();
            this.gpLink_Wochenstunden_Text = new GpLink();
            this.flowLayoutPanel_Jahresstunden = new System.Windows.Forms.FlowLayoutPanel();
            this.gpStatic_Jahresstunden_Value = new GpStatic();
            this.gpLink_Jahresstunden_Text = new GpLink();
            this.flowLayoutPanel8 = new System.Windows.Forms.FlowLayoutPanel();
            this.gpStatic_Anrechnungen_Value = new GpStatic();
            this.gpLink_Anrechnungen_Text = new GpLink();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.gpStatic_Unterrichtswert_Value = new GpStatic();
            this.gpLink_Unterrichtswert_Text = new GpLink();
            this.flowLayoutPanel13 = new System.Windows.Forms.FlowLayoutPanel();
            this.gpGroupBox_KontextInfo = new GpGroupBox();
            this.flowLayoutPanel14 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel15 = new System.Windows.Forms.FlowLayoutPanel();
            this.gpStatic_Geeignete_Value = new GpStatic();
            this.gpLink_Geeignete_Text = new GpLink();
            this.gpStatic_KlammerAuf2 = new GpStatic();
            this.gpStatic_Geeignete_Faktorisiert_Text = new GpStatic();
            this.gpStatic_Geeignete_Faktorisiert_Value = new GpStatic();
            this.gpStatic_KlammerZu2 = new GpStatic();
            this.flowLayoutPanel16 = new System.Windows.Forms.FlowLayoutPanel();
            this.gpStatic8 = new GpStatic();
            this.gpStatic_Lehrbefaehigung_Text = new GpStatic();
            this.flowLayoutPanel17 = new System.Windows.Forms.FlowLayoutPanel();
            this.gpStatic_Differenz_Value = new GpStatic();
            this.gpEdit_SollWoche_Value = new GpEdit();
            this.gpStatic_IstWoche_Value = new GpStatic();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.flowLayoutPanel9.SuspendLayout();
            this.flowLayoutPanel10.SuspendLayout();
            this.gpGroupBox_Werteinheiten.SuspendLayout();
            this.flowLayoutPanel11.SuspendLayout();
            this.flowLayoutPanel12.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel_Jahresstunden.SuspendLayout();
            this.flowLayoutPanel8.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.flowLayoutPanel13.SuspendLayout();
            this.gpGroupBox_KontextInfo.SuspendLayout();
            this.flowLayoutPanel14.SuspendLayout();
            this.flowLayoutPanel15.SuspendLayout();
            this.flowLayoutPanel16.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.gpStatic_IstWoche_Text);
            this.flowLayoutPanel1.Controls.Add(this.gpStatic1);
            this.flowLayoutPanel1.Controls.Add(this.gpStatic_Faktor_Text);
            this.flowLayoutPanel1.Controls.Add(this.gpEdit_Faktor_Value);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(90, 7);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(295, 20);
            this.flowLayoutPanel1.TabIndex = 15;
            // 
            // gpStatic_IstWoche_Text
            // 
            this.gpStatic_IstWoche_Text.AutoSize = true;
            this.gpStatic_IstWoche_Text.bIsDragable = false;
            this.gpStatic_IstWoche_Text.iMouseDownPosX = 0;
            this.gpStatic_IstWoche_Text.iMouseDownPosY = 0;
            this.gpStatic_IstWoche_Text.Location = new System.Drawing.Point(0, 3);
            this.gpStatic_IstWoche_Text.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.gpStatic_IstWoche_Text.Name = "gpStatic_IstWoche_Text";
            this.gpStatic_IstWoche_Text.Size = new System.Drawing.Size(66, 13);
            this.gpStatic_IstWoche_Text.TabIndex = 13;
            this.gpStatic_IstWoche_Text.Text = "%Ist/Woche";
            // 
            // gpStatic1
            // 
            this.gpStatic1.AutoSize = true;
            this.gpStatic1.bIsDragable = false;
            this.gpStatic1.iMouseDownPosX = 0;
            this.gpStatic1.iMouseDownPosY = 0;
            this.gpStatic1.Location = new System.Drawing.Point(66, 3);
            this.gpStatic1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.gpStatic1.Name = "gpStatic1";
            this.gpStatic1.Size = new System.Drawing.Size(10, 13);
            this.gpStatic1.TabIndex = 27;
            this.gpStatic1.Text = " ";
            // 
            // gpStatic_Faktor_Text
            // 
            this.gpStatic_Faktor_Text.AutoSize = true;
            this.gpStatic_Faktor_Text.bIsDragable = false;
            this.gpStatic_Faktor_Text.iMouseDownPosX = 0;
            this.gpStatic_Faktor_Text.iMouseDownPosY = 0;
            this.gpStatic_Faktor_Text.Location = new System.Drawing.Point(76, 3);
            this.gpStatic_Faktor_Text.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.gpStatic_Faktor_Text.Name = "gpStatic_Faktor_Text";
            this.gpStatic_Faktor_Text.Size = new System.Drawing.Size(130, 13);
            this.gpStatic_Faktor_Text.TabIndex = 27;
            this.gpStatic_Faktor_Text.Text = "%Werteinheiten mit Faktor";
            // 
            // gpEdit_Faktor_Value
            // 
            this.gpEdit_Faktor_Value.ForeColor = System.Drawing.Color.Black;
            this.gpEdit_Faktor_Value.iMouseDownPosX = 0;
            this.gpEdit_Faktor_Value.iMouseDownPosY = 0;
            this.gpEdit_Faktor_Value.Location = new System.Drawing.Point(209, 0);
            this.gpEdit_Faktor_Value.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.gpEdit_Faktor_Value.Name = "gpEdit_Faktor_Value";
            this.gpEdit_Faktor_Value.Size = new System.Drawing.Size(50, 20);
            this.gpEdit_Faktor_Value.TabIndex = 14;
            this.gpEdit_Faktor_Value.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gpEdit_Faktor_KeyPress);
            this.gpEdit_Faktor_Value.LostFocus += new System.EventHandler(this.gpEdit_Faktor_Leave);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.gpStatic_SollWoche_Text);
            this.flowLayoutPanel2.Controls.Add(this.gpStatic2);
            this.flowLayoutPanel2.Controls.Add(this.gpStatic_SollWocheMaximal_Text);
            this.flowLayoutPanel2.Controls.Add(this.gpEdit_MaximalWoche_Value);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(90, 27);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(295, 20);
            this.flowLayoutPanel2.TabIndex = 17;
            // 
            // gpStatic_SollWoche_Text
            // 
            this.gpStatic_SollWoche_Text.AutoSize = true;
            this.gpStatic_SollWoche_Text.bIsDragable = false;
            this.gpStatic_SollWoche_Text.iMouseDownPosX = 0;
            this.gpStatic_SollWoche_Text.iMouseDownPosY = 0;
            this.gpStatic_SollWoche_Text.Location = new System.Drawing.Point(0, 3);
            this.gpStatic_SollWoche_Text.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.gpStatic_SollWoche_Text.Name = "gpStatic_SollWoche_Text";
            this.gpStatic_SollWoche_Text.Size = new System.Drawing.Size(64, 13);
            this.gpStatic_SollWoche_Text.TabIndex = 18;
            this.gpStatic_SollWoche_Text.Text = "Soll/Woche";
            // 
            // gpStatic2
            // 
            this.gpStatic2.AutoSize = true;
            this.gpStatic2.bIsDragable = false;
            this.gpStatic2.iMouseDownPosX = 0;
            this.gpStatic2.iMouseDownPosY = 0;
            this.gpStatic2.Location = new System.Drawing.Point(64, 3);
            this.gpStatic2.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.gpStatic2.Name = "gpStatic2";
            this.gpStatic2.Size = new System.Drawing.Size(13, 13);
            this.gpStatic2.TabIndex = 28;
            this.gpStatic2.Text = " ,";
            // 
            // gpStatic_SollWocheMaximal_Text
            // 
            this.gpStatic_SollWocheMaximal_Text.AutoSize = true;
            this.gpStatic_SollWocheMaximal_Text.bIsDragable = false;
            this.gpStatic_SollWocheMaximal_Text.iMouseDownPosX = 0;
            this.gpStatic_SollWocheMaximal_Text.iMouseDownPosY = 0;
            this.gpStatic_SollWocheMaximal_Text.Location = new System.Drawing.Point(77, 3);
            this.gpStatic_SollWocheMaximal_Text.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.gpStatic_SollWocheMaximal_Text.Name = "gpStatic_SollWocheMaximal_Text";
            this.gpStatic_SollWocheMaximal_Text.Size = new System.Drawing.Size(44, 13);
            this.gpStatic_SollWocheMaximal_Text.TabIndex = 19;
            this.gpStatic_SollWocheMaximal_Text.Text = "maximal";
            // 
            // gpEdit_MaximalWoche_Value
            // 
            this.gpEdit_MaximalWoche_Value.ForeColor = System.Drawing.Color.Black;
            this.gpEdit_MaximalWoche_Value.iMouseDownPosX = 0;
            this.gpEdit_MaximalWoche_Value.iMouseDownPosY = 0;
            this.gpEdit_MaximalWoche_Value.Location = new System.Drawing.Point(124, 0);
            this.gpEdit_MaximalWoche_Value.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.gpEdit_MaximalWoche_Value.Name = "gpEdit_MaximalWoche_Value";
            this.gpEdit_MaximalWoche_Value.Size = new System.Drawing.Size(50, 20);
            this.gpEdit_MaximalWoche_Value.TabIndex = 18;
            this.gpEdit_MaximalWoche_Value.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gpEdit_MaximalWoche_Value_KeyPress);
            this.gpEdit_MaximalWoche_Value.LostFocus += new System.EventHandler(this.gpEdit_MaximalWoche_Value_Leave);
            // 
            // flowLayoutPanel5
            // 
            this.flowLayoutPanel5.Controls.Add(this.gpStatic_Differenz_Text);
            this.flowLayoutPanel5.Controls.Add(this.gpStatic3);
            this.flowLayoutPanel5.Controls.Add(this.gpStatic_ProzentVomSoll_Text);
            this.flowLayoutPanel5.Controls.Add(this.gpStatic_ProzentVomSoll_Value);
            this.flowLayoutPanel5.Controls.Add(this.gpStatic4);
            this.flowLayoutPanel5.Controls.Add(this.gpStatic5);
            this.flowLayoutPanel5.Location = new System.Drawing.Point(90, 53);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            this.flowLayoutPanel5.Size = new System.Drawing.Size(295, 20);
            this.flowLayoutPanel5.TabIndex = 28;
            // 
            // gpStatic_Differenz_Text
            // 
            this.gpStatic_Differenz_Text.AutoSize = true;
            this.gpStatic_Differenz_Text.bIsDragable = false;
            this.gpStatic_Differenz_Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpStatic_Differenz_Text.ForeColor = System.Drawing.Color.Red;
            this.gpStatic_Differenz_Text.iMouseDownPosX = 0;
            this.gpStatic_Differenz_Text.iMouseDownPosY = 0;
            this.gpStatic_Differenz_Text.Location = new System.Drawing.Point(3, 0);
            this.gpStatic_Differenz_Text.Name = "gpStatic_Differenz_Text";
            this.gpStatic_Differenz_Text.Size = new System.Drawing.Size(110, 13);
            this.gpStatic_Differenz_Text.TabIndex = 20;
            this.gpStatic_Differenz_Text.Text = "%Ist-Soll Differenz";
            // 
            // gpStatic3
            // 
            this.gpStatic3.AutoSize = true;
            this.gpStatic3.bIsDragable = false;
            this.gpStatic3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpStatic3.iMouseDownPosX = 0;
            this.gpStatic3.iMouseDownPosY = 0;
            this.gpStatic3.Location = new System.Drawing.Point(116, 0);
            this.gpStatic3.Margin = new System.Windows.Forms.Padding(0);
            this.gpStatic3.Name = "gpStatic3";
            this.gpStatic3.Size = new System.Drawing.Size(11, 13);
            this.gpStatic3.TabIndex = 31;
            this.gpStatic3.Text = "(";
            // 
            // gpStatic_ProzentVomSoll_Text
            // 
            this.gpStatic_ProzentVomSoll_Text.AutoSize = true;
            this.gpStatic_ProzentVomSoll_Text.bIsDragable = false;
            this.gpStatic_ProzentVomSoll_Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpStatic_ProzentVomSoll_Text.iMouseDownPosX = 0;
            this.gpStatic_ProzentVomSoll_Text.iMouseDownPosY = 0;
            this.gpStatic_ProzentVomSoll_Text.Location = new System.Drawing.Point(127, 0);
            this.gpStatic_ProzentVomSoll_Text.Margin = new System.Windows.Forms.Padding(0);
            this.gpStatic_ProzentVomSoll_Text.Name = "gpStatic_ProzentVomSoll_Text";
            this.gpStatic_ProzentVomSoll_Text.Size = new System.Drawing.Size(81, 13);
            this.gpStatic_ProzentVomSoll_Text.TabIndex = 32;
            this.gpStatic_ProzentVomSoll_Text.Text = "%% vom Soll:";
            // 
            // gpStatic_ProzentVomSoll_Value
            // 
            this.gpStatic_ProzentVomSoll_Value.AutoSize = true;
            this.gpStatic_ProzentVomSoll_Value.bIsDragable = false;
            this.gpStatic_ProzentVomSoll_Value.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpStatic_ProzentVomSoll_Value.iMouseDownPosX = 0;
            this.gpStatic_ProzentVomSoll_Value.iMouseDownPosY = 0;
            this.gpStatic_ProzentVomSoll_Value.Location = new System.Drawing.Point(208, 0);
            this.gpStatic_ProzentVomSoll_Value.Margin = new System.Windows.Forms.Padding(0);
            this.gpStatic_ProzentVomSoll_Value.Name = "gpStatic_ProzentVomSoll_Value";
            this.gpStatic_ProzentVomSoll_Value.Size = new System.Drawing.Size(19, 13);
            this.gpStatic_ProzentVomSoll_Value.TabIndex = 33;
            this.gpStatic_ProzentVomSoll_Value.Text = "...";
            // 
            // gpStatic4
            // 
            this.gpStatic4.AutoSize = true;
            this.gpStatic4.bIsDragable = false;
            this.gpStatic4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpStatic4.iMouseDownPosX = 0;
            this.gpStatic4.iMouseDownPosY = 0;
            this.gpStatic4.Location = new System.Drawing.Point(227, 0);
            this.gpStatic4.Margin = new System.Windows.Forms.Padding(0);
            this.gpStatic4.Name = "gpStatic4";
            this.gpStatic4.Size = new System.Drawing.Size(16, 13);
            this.gpStatic4.TabIndex = 33;
            this.gpStatic4.Text = "%";
            // 
            // gpStatic5
            // 
            this.gpStatic5.AutoSize = true;
            this.gpStatic5.bIsDragable = false;
            this.gpStatic5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpStatic5.iMouseDownPosX = 0;
            this.gpStatic5.iMouseDownPosY = 0;
            this.gpStatic5.Location = new System.Drawing.Point(243, 0);
            this.gpStatic5.Margin = new System.Windows.Forms.Padding(0);
            this.gpStatic5.Name = "gpStatic5";
            this.gpStatic5.Size = new System.Drawing.Size(11, 13);
            this.gpStatic5.TabIndex = 33;
            this.gpStatic5.Text = ")";
            // 
            // flowLayoutPanel9
            // 
            this.flowLayoutPanel9.AutoSize = true;
            this.flowLayoutPanel9.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel9.Controls.Add(this.flowLayoutPanel10);
            this.flowLayoutPanel9.Controls.Add(this.flowLayoutPanel13);
            this.flowLayoutPanel9.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel9.Location = new System.Drawing.Point(22, 79);
            this.flowLayoutPanel9.Name = "flowLayoutPanel9";
            this.flowLayoutPanel9.Size = new System.Drawing.Size(366, 245);
            this.flowLayoutPanel9.TabIndex = 32;
            // 
            // flowLayoutPanel10
            // 
            this.flowLayoutPanel10.AutoSize = true;
            this.flowLayoutPanel10.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel10.Controls.Add(this.gpGroupBox_Werteinheiten);
            this.flowLayoutPanel10.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel10.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel10.Name = "flowLayoutPanel10";
            this.flowLayoutPanel10.Size = new System.Drawing.Size(366, 143);
            this.flowLayoutPanel10.TabIndex = 31;
            // 
            // gpGroupBox_Werteinheiten
            // 
            this.gpGroupBox_Werteinheiten.AutoSize = true;
            this.gpGroupBox_Werteinheiten.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gpGroupBox_Werteinheiten.Controls.Add(this.flowLayoutPanel11);
            this.gpGroupBox_Werteinheiten.iMouseDownPosX = 0;
            this.gpGroupBox_Werteinheiten.iMouseDownPosY = 0;
            this.gpGroupBox_Werteinheiten.Location = new System.Drawing.Point(3, 3);
            this.gpGroupBox_Werteinheiten.Name = "gpGroupBox_Werteinheiten";
            this.gpGroupBox_Werteinheiten.Size = new System.Drawing.Size(360, 137);
            this.gpGroupBox_Werteinheiten.TabIndex = 21;
            this.gpGroupBox_Werteinheiten.TabStop = false;
            this.gpGroupBox_Werteinheiten.Text = "Werteinheiten";
            // 
            // flowLayoutPanel11
            // 
            this.flowLayoutPanel11.AutoSize = true;
            this.flowLayoutPanel11.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel11.Controls.Add(this.flowLayoutPanel12);
            this.flowLayoutPanel11.Controls.Add(this.flowLayoutPanel3);
            this.flowLayoutPanel11.Controls.Add(this.flowLayoutPanel_Jahresstunden);
            this.flowLayoutPanel11.Controls.Add(this.flowLayoutPanel8);
            this.flowLayoutPanel11.Controls.Add(this.flowLayoutPanel4);
            this.flowLayoutPanel11.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel11.Location = new System.Drawing.Point(2, 19);
            this.flowLayoutPanel11.Name = "flowLayoutPanel11";
            this.flowLayoutPanel11.Size = new System.Drawing.Size(352, 99);
            this.flowLayoutPanel11.TabIndex = 31;
            // 
            // flowLayoutPanel12
            // 
            this.flowLayoutPanel12.Controls.Add(this.gpStatic_Jahresmittel_Value);
            this.flowLayoutPanel12.Controls.Add(this.gpLink_Jahresmittel_Text);
            this.flowLayoutPanel12.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel12.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel12.Name = "flowLayoutPanel12";
            this.flowLayoutPanel12.Size = new System.Drawing.Size(352, 20);
            this.flowLayoutPanel12.TabIndex = 31;
            // 
            // gpStatic_Jahresmittel_Value
            // 
            this.gpStatic_Jahresmittel_Value.bIsDragable = false;
            this.gpStatic_Jahresmittel_Value.iMouseDownPosX = 0;
            this.gpStatic_Jahresmittel_Value.iMouseDownPosY = 0;
            this.gpStatic_Jahresmittel_Value.Location = new System.Drawing.Point(3, 2);
            this.gpStatic_Jahresmittel_Value.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.gpStatic_Jahresmittel_Value.Name = "gpStatic_Jahresmittel_Value";
            this.gpStatic_Jahresmittel_Value.Size = new System.Drawing.Size(50, 13);
            this.gpStatic_Jahresmittel_Value.TabIndex = 22;
            this.gpStatic_Jahresmittel_Value.Text = "...";
            this.gpStatic_Jahresmittel_Value.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // gpLink_Jahresmittel_Text
            // 
            this.gpLink_Jahresmittel_Text.AutoSize = true;
            this.gpLink_Jahresmittel_Text.bIsDragable = false;
            this.gpLink_Jahresmittel_Text.iMouseDownPosX = 0;
            this.gpLink_Jahresmittel_Text.iMouseDownPosY = 0;
            this.gpLink_Jahresmittel_Text.Location = new System.Drawing.Point(59, 3);
            this.gpLink_Jahresmittel_Text.Margin = new System.Windows.Forms.Padding(3);
            this.gpLink_Jahresmittel_Text.Name = "gpLink_Jahresmittel_Text";
            this.gpLink_Jahresmittel_Text.Size = new System.Drawing.Size(62, 13);
            this.gpLink_Jahresmittel_Text.TabIndex = 23;
            this.gpLink_Jahresmittel_Text.TabStop = true;
            this.gpLink_Jahresmittel_Text.Text = "Jahresmittel";
            this.gpLink_Jahresmittel_Text.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.gpLink_Jahresmittel_Text_LinkClicked);
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.gpStatic_Wochenstunden_Value);
            this.flowLayoutPanel3.Controls.Add(this.gpLink_Wochenstunden_Text);
            this.flowLayoutPanel3.Location = new System.Drawing.Point(0, 20);
            this.flowLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(352, 20);
            this.flowLayoutPanel3.TabIndex = 32;
            // 
            // gpStatic_Wochenstunden_Value
            // 
            this.gpStatic_Wochenstunden_Value.bIsDragable = false;
            this.gpStatic_Wochenstunden_Value.iMouseDownPosX = 0;
            this.gpStatic_Wochenstunden_Value.iMouseDownPosY = 0;
            this.gpStatic_Wochenstunden_Value.Location = new System.Drawing.Point(3, 2);
            this.gpStatic_Wochenstunden_Value.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.gpStatic_Wochenstunden_Value.Name = "gpStatic_Wochenstunden_Value";
            this.gpStatic_Wochenstunden_Value.Size = new System.Drawing.Size(50, 13);
            this.gpStatic_Wochenstunden_Value.TabIndex = 24;
            this.gpStatic_Wochenstunden_Value.Text = "...";
            this.gpStatic_Wochenstunden_Value.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // gpLink_Wochenstunden_Text
            // 
            this.gpLink_Wochenstunden_Text.AutoSize = true;
            this.gpLink_Wochenstunden_Text.bIsDragable = false;
            this.gpLink_Wochenstunden_Text.iMouseDownPosX = 0;
            this.gpLink_Wochenstunden_Text.iMouseDownPosY = 0;
            this.gpLink_Wochenstunden_Text.Location = new System.Drawing.Point(59, 3);
            this.gpLink_Wochenstunden_Text.Margin = new System.Windows.Forms.Padding(3);
            this.gpLink_Wochenstunden_Text.Name = "gpLink_Wochenstunden_Text";
            this.gpLink_Wochenstunden_Text.Size = new System.Drawing.Size(86, 13);
            this.gpLink_Wochenstunden_Text.TabIndex = 27;
            this.gpLink_Wochenstunden_Text.TabStop = true;
            this.gpLink_Wochenstunden_Text.Text = "Wochenstunden";
            this.gpLink_Wochenstunden_Text.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.gpLink_Wochenstunden_Text_LinkClicked);
            // 
            // flowLayoutPanel_Jahresstunden
            // 
            this.flowLayoutPanel_Jahresstunden.AutoSize = true;
            this.flowLayoutPanel_Jahresstunden.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel_Jahresstunden.Controls.Add(this.gpStatic_Jahresstunden_Value);
            this.flowLayoutPanel_Jahresstunden.Controls.Add(this.gpLink_Jahresstunden_Text);
            this.flowLayoutPanel_Jahresstunden.Location = new System.Drawing.Point(0, 40);
            this.flowLayoutPanel_Jahresstunden.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel_Jahresstunden.Name = "flowLayoutPanel_Jahresstunden";
            this.flowLayoutPanel_Jahresstunden.Size = new System.Drawing.Size(138, 19);
            this.flowLayoutPanel_Jahresstunden.TabIndex = 32;
            // 
            // gpStatic_Jahresstunden_Value
            // 
            this.gpStatic_Jahresstunden_Value.bIsDragable = false;
            this.gpStatic_Jahresstunden_Value.iMouseDownPosX = 0;
            this.gpStatic_Jahresstunden_Value.iMouseDownPosY = 0;
            this.gpStatic_Jahresstunden_Value.Location = new System.Drawing.Point(3, 2);
            this.gpStatic_Jahresstunden_Value.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.gpStatic_Jahresstunden_Value.Name = "gpStatic_Jahresstunden_Value";
            this.gpStatic_Jahresstunden_Value.Size = new System.Drawing.Size(50, 13);
            this.gpStatic_Jahresstunden_Value.TabIndex = 33;
            this.gpStatic_Jahresstunden_Value.Text = "0.00";
            this.gpStatic_Jahresstunden_Value.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // gpLink_Jahresstunden_Text
            // 
            this.gpLink_Jahresstunden_Text.AutoSize = true;
            this.gpLink_Jahresstunden_Text.bIsDragable = false;
            this.gpLink_Jahresstunden_Text.iMouseDownPosX = 0;
            this.gpLink_Jahresstunden_Text.iMouseDownPosY = 0;
            this.gpLink_Jahresstunden_Text.Location = new System.Drawing.Point(59, 3);
            this.gpLink_Jahresstunden_Text.Margin = new System.Windows.Forms.Padding(3);
            this.gpLink_Jahresstunden_Text.Name = "gpLink_Jahresstunden_Text";
            this.gpLink_Jahresstunden_Text.Size = new System.Drawing.Size(76, 13);
            this.gpLink_Jahresstunden_Text.TabIndex = 30;
            this.gpLink_Jahresstunden_Text.TabStop = true;
            this.gpLink_Jahresstunden_Text.Text = "Jahresstunden";
            this.gpLink_Jahresstunden_Text.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.gpLink_Jahresstunden_Text_LinkClicked);
            // 
            // flowLayoutPanel8
            // 
            this.flowLayoutPanel8.Controls.Add(this.gpStatic_Anrechnungen_Value);
            this.flowLayoutPanel8.Controls.Add(this.gpLink_Anrechnungen_Text);
            this.flowLayoutPanel8.Location = new System.Drawing.Point(0, 59);
            this.flowLayoutPanel8.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel8.Name = "flowLayoutPanel8";
            this.flowLayoutPanel8.Size = new System.Drawing.Size(352, 20);
            this.flowLayoutPanel8.TabIndex = 32;
            // 
            // gpStatic_Anrechnungen_Value
            // 
            this.gpStatic_Anrechnungen_Value.bIsDragable = false;
            this.gpStatic_Anrechnungen_Value.iMouseDownPosX = 0;
            this.gpStatic_Anrechnungen_Value.iMouseDownPosY = 0;
            this.gpStatic_Anrechnungen_Value.Location = new System.Drawing.Point(3, 2);
            this.gpStatic_Anrechnungen_Value.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.gpStatic_Anrechnungen_Value.Name = "gpStatic_Anrechnungen_Value";
            this.gpStatic_Anrechnungen_Value.Size = new System.Drawing.Size(50, 13);
            this.gpStatic_Anrechnungen_Value.TabIndex = 25;
            this.gpStatic_Anrechnungen_Value.Text = "...";
            this.gpStatic_Anrechnungen_Value.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // gpLink_Anrechnungen_Text
            // 
            this.gpLink_Anrechnungen_Text.AutoSize = true;
            this.gpLink_Anrechnungen_Text.bIsDragable = false;
            this.gpLink_Anrechnungen_Text.iMouseDownPosX = 0;
            this.gpLink_Anrechnungen_Text.iMouseDownPosY = 0;
            this.gpLink_Anrechnungen_Text.Location = new System.Drawing.Point(59, 3);
            this.gpLink_Anrechnungen_Text.Margin = new System.Windows.Forms.Padding(3);
            this.gpLink_Anrechnungen_Text.Name = "gpLink_Anrechnungen_Text";
            this.gpLink_Anrechnungen_Text.Size = new System.Drawing.Size(77, 13);
            this.gpLink_Anrechnungen_Text.TabIndex = 22;
            this.gpLink_Anrechnungen_Text.TabStop = true;
            this.gpLink_Anrechnungen_Text.Text = "Anrechnungen";
            this.gpLink_Anrechnungen_Text.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.gpLink_Anrechnungen_Text_LinkClicked);
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.Controls.Add(this.gpStatic_Unterrichtswert_Value);
            this.flowLayoutPanel4.Controls.Add(this.gpLink_Unterrichtswert_Text);
            this.flowLayoutPanel4.Location = new System.Drawing.Point(0, 79);
            this.flowLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Size = new System.Drawing.Size(352, 20);
            this.flowLayoutPanel4.TabIndex = 33;
            // 
            // gpStatic_Unterrichtswert_Value
            // 
            this.gpStatic_Unterrichtswert_Value.bIsDragable = false;
            this.gpStatic_Unterrichtswert_Value.iMouseDownPosX = 0;
            this.gpStatic_Unterrichtswert_Value.iMouseDownPosY = 0;
            this.gpStatic_Unterrichtswert_Value.Location = new System.Drawing.Point(3, 2);
            this.gpStatic_Unterrichtswert_Value.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.gpStatic_Unterrichtswert_Value.Name = "gpStatic_Unterrichtswert_Value";
            this.gpStatic_Unterrichtswert_Value.Size = new System.Drawing.Size(50, 13);
            this.gpStatic_Unterrichtswert_Value.TabIndex = 25;
            this.gpStatic_Unterrichtswert_Value.Text = "...";
            this.gpStatic_Unterrichtswert_Value.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // gpLink_Unterrichtswert_Text
            // 
            this.gpLink_Unterrichtswert_Text.AutoSize = true;
            this.gpLink_Unterrichtswert_Text.bIsDragable = false;
            this.gpLink_Unterrichtswert_Text.iMouseDownPosX = 0;
            this.gpLink_Unterrichtswert_Text.iMouseDownPosY = 0;
            this.gpLink_Unterrichtswert_Text.Location = new System.Drawing.Point(59, 3);
            this.gpLink_Unterrichtswert_Text.Margin = new System.Windows.Forms.Padding(3);
            this.gpLink_Unterrichtswert_Text.Name = "gpLink_Unterrichtswert_Text";
            this.gpLink_Unterrichtswert_Text.Size = new System.Drawing.Size(78, 13);
            this.gpLink_Unterrichtswert_Text.TabIndex = 22;
            this.gpLink_Unterrichtswert_Text.TabStop = true;
            this.gpLink_Unterrichtswert_Text.Text = "Unterrichtswert";
            this.gpLink_Unterrichtswert_Text.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.gpLink_Unterrichtswert_Text_LinkClicked);
            // 
            // flowLayoutPanel13
            // 
            this.flowLayoutPanel13.AutoSize = true;
            this.flowLayoutPanel13.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel13.Controls.Add(this.gpGroupBox_KontextInfo);
            this.flowLayoutPanel13.Location = new System.Drawing.Point(0, 143);
            this.flowLayoutPanel13.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel13.Name = "flowLayoutPanel13";
            this.flowLayoutPanel13.Size = new System.Drawing.Size(366, 102);
            this.flowLayoutPanel13.TabIndex = 32;
            // 
            // gpGroupBox_KontextInfo
            // 
            this.gpGroupBox_KontextInfo.AutoSize = true;
            this.gpGroupBox_KontextInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gpGroupBox_KontextInfo.Controls.Add(this.flowLayoutPanel14);
            this.gpGroupBox_KontextInfo.iMouseDownPosX = 0;
            this.gpGroupBox_KontextInfo.iMouseDownPosY = 0;
            this.gpGroupBox_KontextInfo.Location = new System.Drawing.Point(3, 3);
            this.gpGroupBox_KontextInfo.MaximumSize = new System.Drawing.Size(360, 0);
            this.gpGroupBox_KontextInfo.Name = "gpGroupBox_KontextInfo";
            this.gpGroupBox_KontextInfo.Size = new System.Drawing.Size(360, 96);
            this.gpGroupBox_KontextInfo.TabIndex = 26;
            this.gpGroupBox_KontextInfo.TabStop = false;
            this.gpGroupBox_KontextInfo.Text = "%KontextInfo";
            // 
            // flowLayoutPanel14
            // 
            this.flowLayoutPanel14.AutoSize = true;
            this.flowLayoutPanel14.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel14.Controls.Add(this.flowLayoutPanel15);
            this.flowLayoutPanel14.Controls.Add(this.flowLayoutPanel16);
            this.flowLayoutPanel14.Controls.Add(this.flowLayoutPanel17);
            this.flowLayoutPanel14.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel14.Location = new System.Drawing.Point(2, 21);
            this.flowLayoutPanel14.Name = "flowLayoutPanel14";
            this.flowLayoutPanel14.Size = new System.Drawing.Size(352, 56);
            this.flowLayoutPanel14.TabIndex = 33;
            // 
            // flowLayoutPanel15
            // 
            this.flowLayoutPanel15.Controls.Add(this.gpStatic_Geeignete_Value);
            this.flowLayoutPanel15.Controls.Add(this.gpLink_Geeignete_Text);
            this.flowLayoutPanel15.Controls.Add(this.gpStatic_KlammerAuf2);
            this.flowLayoutPanel15.Controls.Add(this.gpStatic_Geeignete_Faktorisiert_Text);
            this.flowLayoutPanel15.Controls.Add(this.gpStatic_Geeignete_Faktorisiert_Value);
            this.flowLayoutPanel15.Controls.Add(this.gpStatic_KlammerZu2);
            this.flowLayoutPanel15.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel15.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel15.Name = "flowLayoutPanel15";
            this.flowLayoutPanel15.Size = new System.Drawing.Size(352, 20);
            this.flowLayoutPanel15.TabIndex = 31;
            // 
            // gpStatic_Geeignete_Value
            // 
            this.gpStatic_Geeignete_Value.bIsDragable = false;
            this.gpStatic_Geeignete_Value.iMouseDownPosX = 0;
            this.gpStatic_Geeignete_Value.iMouseDownPosY = 0;
            this.gpStatic_Geeignete_Value.Location = new System.Drawing.Point(3, 2);
            this.gpStatic_Geeignete_Value.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.gpStatic_Geeignete_Value.Name = "gpStatic_Geeignete_Value";
            this.gpStatic_Geeignete_Value.Size = new System.Drawing.Size(50, 13);
            this.gpStatic_Geeignete_Value.TabIndex = 22;
            this.gpStatic_Geeignete_Value.Text = "...";
            this.gpStatic_Geeignete_Value.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // gpLink_Geeignete_Text
            // 
            this.gpLink_Geeignete_Text.AutoSize = true;
            this.gpLink_Geeignete_Text.bIsDragable = false;
            this.gpLink_Geeignete_Text.iMouseDownPosX = 0;
            this.gpLink_Geeignete_Text.iMouseDownPosY = 0;
            this.gpLink_Geeignete_Text.Location = new System.Drawing.Point(59, 3);
            this.gpLink_Geeignete_Text.Margin = new System.Windows.Forms.Padding(3);
            this.gpLink_Geeignete_Text.Name = "gpLink_Geeignete_Text";
            this.gpLink_Geeignete_Text.Size = new System.Drawing.Size(150, 13);
            this.gpLink_Geeignete_Text.TabIndex = 27;
            this.gpLink_Geeignete_Text.TabStop = true;
            this.gpLink_Geeignete_Text.Text = "%geeignete offene Unterrichte";
            this.gpLink_Geeignete_Text.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.gpLink_Geeignete_Text_LinkClicked);
            // 
            // gpStatic_KlammerAuf2
            // 
            this.gpStatic_KlammerAuf2.AutoSize = true;
            this.gpStatic_KlammerAuf2.bIsDragable = false;
            this.gpStatic_KlammerAuf2.iMouseDownPosX = 0;
            this.gpStatic_KlammerAuf2.iMouseDownPosY = 0;
            this.gpStatic_KlammerAuf2.Location = new System.Drawing.Point(215, 3);
            this.gpStatic_KlammerAuf2.Margin = new System.Windows.Forms.Padding(3);
            this.gpStatic_KlammerAuf2.Name = "gpStatic_KlammerAuf2";
            this.gpStatic_KlammerAuf2.Size = new System.Drawing.Size(10, 13);
            this.gpStatic_KlammerAuf2.TabIndex = 15;
            this.gpStatic_KlammerAuf2.Text = "(";
            // 
            // gpStatic_Geeignete_Faktorisiert_Text
            // 
            this.gpStatic_Geeignete_Faktorisiert_Text.AutoSize = true;
            this.gpStatic_Geeignete_Faktorisiert_Text.bIsDragable = false;
            this.gpStatic_Geeignete_Faktorisiert_Text.iMouseDownPosX = 0;
            this.gpStatic_Geeignete_Faktorisiert_Text.iMouseDownPosY = 0;
            this.gpStatic_Geeignete_Faktorisiert_Text.Location = new System.Drawing.Point(231, 3);
            this.gpStatic_Geeignete_Faktorisiert_Text.Margin = new System.Windows.Forms.Padding(3);
            this.gpStatic_Geeignete_Faktorisiert_Text.Name = "gpStatic_Geeignete_Faktorisiert_Text";
            this.gpStatic_Geeignete_Faktorisiert_Text.Size = new System.Drawing.Size(66, 13);
            this.gpStatic_Geeignete_Faktorisiert_Text.TabIndex = 28;
            this.gpStatic_Geeignete_Faktorisiert_Text.Text = "%faktorisiert:";
            // 
            // gpStatic_Geeignete_Faktorisiert_Value
            // 
            this.gpStatic_Geeignete_Faktorisiert_Value.AutoSize = true;
            this.gpStatic_Geeignete_Faktorisiert_Value.bIsDragable = false;
            this.gpStatic_Geeignete_Faktorisiert_Value.iMouseDownPosX = 0;
            this.gpStatic_Geeignete_Faktorisiert_Value.iMouseDownPosY = 0;
            this.gpStatic_Geeignete_Faktorisiert_Value.Location = new System.Drawing.Point(303, 3);
            this.gpStatic_Geeignete_Faktorisiert_Value.Margin = new System.Windows.Forms.Padding(3);
            this.gpStatic_Geeignete_Faktorisiert_Value.Name = "gpStatic_Geeignete_Faktorisiert_Value";
            this.gpStatic_Geeignete_Faktorisiert_Value.Size = new System.Drawing.Size(16, 13);
            this.gpStatic_Geeignete_Faktorisiert_Value.TabIndex = 29;
            this.gpStatic_Geeignete_Faktorisiert_Value.Text = "...";
            // 
            // gpStatic_KlammerZu2
            // 
            this.gpStatic_KlammerZu2.AutoSize = true;
            this.gpStatic_KlammerZu2.bIsDragable = false;
            this.gpStatic_KlammerZu2.iMouseDownPosX = 0;
            this.gpStatic_KlammerZu2.iMouseDownPosY = 0;
            this.gpStatic_KlammerZu2.Location = new System.Drawing.Point(325, 3);
            this.gpStatic_KlammerZu2.Margin = new System.Windows.Forms.Padding(3);
            this.gpStatic_KlammerZu2.Name = "gpStatic_KlammerZu2";
            this.gpStatic_KlammerZu2.Size = new System.Drawing.Size(10, 13);
            this.gpStatic_KlammerZu2.TabIndex = 30;
            this.gpStatic_KlammerZu2.Text = ")";
            // 
            // flowLayoutPanel16
            // 
            this.flowLayoutPanel16.AutoSize = true;
            this.flowLayoutPanel16.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel16.Controls.Add(this.gpStatic8);
            this.flowLayoutPanel16.Controls.Add(this.gpStatic_Lehrbefaehigung_Text);
            this.flowLayoutPanel16.Location = new System.Drawing.Point(0, 20);
            this.flowLayoutPanel16.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel16.Name = "flowLayoutPanel16";
            this.flowLayoutPanel16.Size = new System.Drawing.Size(347, 36);
            this.flowLayoutPanel16.TabIndex = 32;
            // 
            // gpStatic8
            // 
            this.gpStatic8.bIsDragable = false;
            this.gpStatic8.iMouseDownPosX = 0;
            this.gpStatic8.iMouseDownPosY = 0;
            this.gpStatic8.Location = new System.Drawing.Point(3, 2);
            this.gpStatic8.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.gpStatic8.Name = "gpStatic8";
            this.gpStatic8.Size = new System.Drawing.Size(50, 13);
            this.gpStatic8.TabIndex = 24;
            this.gpStatic8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // gpStatic_Lehrbefaehigung_Text
            // 
            this.gpStatic_Lehrbefaehigung_Text.bIsDragable = false;
            this.gpStatic_Lehrbefaehigung_Text.iMouseDownPosX = 0;
            this.gpStatic_Lehrbefaehigung_Text.iMouseDownPosY = 0;
            this.gpStatic_Lehrbefaehigung_Text.Location = new System.Drawing.Point(59, 3);
            this.gpStatic_Lehrbefaehigung_Text.Margin = new System.Windows.Forms.Padding(3);
            this.gpStatic_Lehrbefaehigung_Text.Name = "gpStatic_Lehrbefaehigung_Text";
            this.gpStatic_Lehrbefaehigung_Text.Size = new System.Drawing.Size(285, 30);
            this.gpStatic_Lehrbefaehigung_Text.TabIndex = 30;
            this.gpStatic_Lehrbefaehigung_Text.Text = "%(Unterrichte, für die der Lehrer die Lehrbefähigung hat)";
            // 
            // flowLayoutPanel17
            // 
            this.flowLayoutPanel17.AutoSize = true;
            this.flowLayoutPanel17.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel17.Location = new System.Drawing.Point(0, 56);
            this.flowLayoutPanel17.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel17.Name = "flowLayoutPanel17";
            this.flowLayoutPanel17.Size = new System.Drawing.Size(0, 0);
            this.flowLayoutPanel17.TabIndex = 32;
            // 
            // gpStatic_Differenz_Value
            // 
            this.gpStatic_Differenz_Value.bIsDragable = false;
            this.gpStatic_Differenz_Value.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpStatic_Differenz_Value.ForeColor = System.Drawing.Color.Red;
            this.gpStatic_Differenz_Value.iMouseDownPosX = 0;
            this.gpStatic_Differenz_Value.iMouseDownPosY = 0;
            this.gpStatic_Differenz_Value.Location = new System.Drawing.Point(31, 53);
            this.gpStatic_Differenz_Value.Name = "gpStatic_Differenz_Value";
            this.gpStatic_Differenz_Value.Size = new System.Drawing.Size(50, 13);
            this.gpStatic_Differenz_Value.TabIndex = 19;
            this.gpStatic_Differenz_Value.Text = "...";
            this.gpStatic_Differenz_Value.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // gpEdit_SollWoche_Value
            // 
            this.gpEdit_SollWoche_Value.ForeColor = System.Drawing.Color.Black;
            this.gpEdit_SollWoche_Value.iMouseDownPosX = 0;
            this.gpEdit_SollWoche_Value.iMouseDownPosY = 0;
            this.gpEdit_SollWoche_Value.Location = new System.Drawing.Point(31, 27);
            this.gpEdit_SollWoche_Value.Name = "gpEdit_SollWoche_Value";
            this.gpEdit_SollWoche_Value.Size = new System.Drawing.Size(50, 20);
            this.gpEdit_SollWoche_Value.TabIndex = 18;
            this.gpEdit_SollWoche_Value.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gpEdit_SollWoche_Value_KeyPress);
            this.gpEdit_SollWoche_Value.LostFocus += new System.EventHandler(this.gpEdit_SollWoche_Value_Leave);
            // 
            // gpStatic_IstWoche_Value
            // 
            this.gpStatic_IstWoche_Value.bIsDragable = false;
            this.gpStatic_IstWoche_Value.iMouseDownPosX = 0;
            this.gpStatic_IstWoche_Value.iMouseDownPosY = 0;
            this.gpStatic_IstWoche_Value.Location = new System.Drawing.Point(31, 10);
            this.gpStatic_IstWoche_Value.Name = "gpStatic_IstWoche_Value";
            this.gpStatic_IstWoche_Value.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gpStatic_IstWoche_Value.Size = new System.Drawing.Size(50, 13);
            this.gpStatic_IstWoche_Value.TabIndex = 12;
            this.gpStatic_IstWoche_Value.Text = "...";
            this.gpStatic_IstWoche_Value.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // PropertyPageLehrerWerte
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.flowLayoutPanel9);
            this.Controls.Add(this.flowLayoutPanel5);
            this.Controls.Add(this.gpStatic_Differenz_Value);
            this.Controls.Add(this.gpEdit_SollWoche_Value);
            this.Controls.Add(this.flowLayoutPanel2);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.gpStatic_IstWoche_Value);
            this.Name = "PropertyPageLehrerWerte";
            this.Size = new System.Drawing.Size(417, 331);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.flowLayoutPanel5.ResumeLayout(false);
            this.flowLayoutPanel5.PerformLayout();
            this.flowLayoutPanel9.ResumeLayout(false);
            this.flowLayoutPanel9.PerformLayout();
            this.flowLayoutPanel10.ResumeLayout(false);
            this.flowLayoutPanel10.PerformLayout();
            this.gpGroupBox_Werteinheiten.ResumeLayout(false);
            this.gpGroupBox_Werteinheiten.PerformLayout();
            this.flowLayoutPanel11.ResumeLayout(false);
            this.flowLayoutPanel11.PerformLayout();
            this.flowLayoutPanel12.ResumeLayout(false);
            this.flowLayoutPanel12.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.flowLayoutPanel_Jahresstunden.ResumeLayout(false);
            this.flowLayoutPanel_Jahresstunden.PerformLayout();
            this.flowLayoutPanel8.ResumeLayout(false);
            this.flowLayoutPanel8.PerformLayout();
            this.flowLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel4.PerformLayout();
            this.flowLayoutPanel13.ResumeLayout(false);
            this.flowLayoutPanel13.PerformLayout();
            this.gpGroupBox_KontextInfo.ResumeLayout(false);
            this.gpGroupBox_KontextInfo.PerformLayout();
            this.flowLayoutPanel14.ResumeLayout(false);
            this.flowLayoutPanel14.PerformLayout();
            this.flowLayoutPanel15.ResumeLayout(false);
            this.flowLayoutPanel15.PerformLayout();
            this.flowLayoutPanel16.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public GpStatic gpStatic_IstWoche_Value;
        public GpStatic gpStatic_IstWoche_Text;
        public GpEdit gpEdit_Faktor_Value;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        public GpStatic gpStatic_SollWoche_Text;
        public GpEdit gpEdit_MaximalWoche_Value;
        public GpEdit gpEdit_SollWoche_Value;
        public GpStatic gpStatic_Differenz_Value;
        public GpStatic gpStatic_Differenz_Text;
        private GpGroupBox gpGroupBox_Werteinheiten;
        public GpLink gpLink_Anrechnungen_Text;
        public GpStatic gpStatic_Anrechnungen_Value;
        public GpStatic gpStatic_Wochenstunden_Value;
        public GpLink gpLink_Jahresmittel_Text;
        public GpStatic gpStatic_Jahresmittel_Value;
        private GpGroupBox gpGroupBox_KontextInfo;
        public GpLink gpLink_Geeignete_Text;
        private GpStatic gpStatic_KlammerAuf2;
        public GpStatic gpStatic_Geeignete_Value;
        public GpLink gpLink_Wochenstunden_Text;
        public GpStatic gpStatic_Geeignete_Faktorisiert_Text;
        public GpStatic gpStatic_Geeignete_Faktorisiert_Value;
        private GpStatic gpStatic_KlammerZu2;
        public GpStatic gpStatic_Faktor_Text;
        public GpStatic gpStatic1;
        public GpStatic gpStatic2;
        public GpStatic gpStatic_SollWocheMaximal_Text;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        private GpStatic gpStatic3;
        public GpStatic gpStatic_ProzentVomSoll_Text;
        public GpStatic gpStatic_ProzentVomSoll_Value;
        public GpStatic gpStatic4;
        private GpStatic gpStatic5;
        public GpStatic gpStatic_Lehrbefaehigung_Text;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel11;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel12;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_Jahresstunden;
        public GpStatic gpStatic_Jahresstunden_Value;
        public GpLink gpLink_Jahresstunden_Text;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel8;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel9;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel10;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel13;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel14;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel15;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel16;
        public GpStatic gpStatic8;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel17;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        public GpStatic gpStatic_Unterrichtswert_Value;
        public GpLink gpLink_Unterrichtswert_Text;
    }
}
