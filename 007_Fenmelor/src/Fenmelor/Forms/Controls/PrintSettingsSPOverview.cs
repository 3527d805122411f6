/*
 * Builds a side panel of print options: a selection button, an inline-header drag icon, toggle
 * buttons for legend, absence header, page headline and QR code, and a background-image group with
 * a placement-mode button. The constructor localizes texts and assigns toggle icons from the
 * embedded image list by key, after InitializeComponent has created the controls. Callers hide
 * controls through the visibility properties, then call InitPositions to stack the remaining ones.
 * The Get methods hand out a control only while it is visible, and button clicks are passed on
 * through two public events.
 */
namespace Fenmelor.Forms.Controls
{
	public class PrintSettingsSPOverview : System.Windows.Forms.UserControl {
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.ImageList imageListIcons;

    public PrintSettingsSPOverview() {
      // InitializeComponent must run first, because every control field used below is null until
      // it has.
      this.InitializeComponent();

      this.groupBoxBackgroundImage.Text = Fenmelor.Lingua.LingNet.Instance.Txt(50209, 1);
      this.BtnSelection.Text = Fenmelor.Lingua.LingNet.Instance.Txt(12906, 2);

      // The string keys must match the names given with SetKeyName in InitializeComponent. The
      // background-image toggle gets only its unchecked icon here; its checked picture comes from
      // SetToggleButtonBackgroundImagePicture.
      this.toggleButtonPageHeadline.CheckedImage = this.imageListIcons.Images["imgPageHeaderChecked"];
      this.toggleButtonPageHeadline.UncheckedImage = this.imageListIcons.Images["imgPageHeader"];
      this.toggleButtonAbsenceHeader.CheckedImage = this.imageListIcons.Images["imgAbsHeaderChecked"];
      this.toggleButtonAbsenceHeader.UncheckedImage = this.imageListIcons.Images["imgAbsHeader"];
      this.toggleButtonLegend.CheckedImage = this.imageListIcons.Images["imgLegendChecked"];
      this.toggleButtonLegend.UncheckedImage = this.imageListIcons.Images["imgLegend"];
      this.toggleButtonQRCode.CheckedImage = this.imageListIcons.Images["imgQR_Untis_com_Checked"];
      this.toggleButtonQRCode.UncheckedImage = this.imageListIcons.Images["imgQR_Untis_com"];
      this.toggleButtonBackgroundImage.UncheckedImage = this.imageListIcons.Images["imgOpenFile"];

      this.btnPicturePlacementMode.ButtonText = Fenmelor.Lingua.LingNet.Instance.Txt(50209, 3);

    }

    public void InitPositions() {
      // Stacks the visible controls top to bottom in a fixed order, starting at the selection
      // group box. If that box is visible, the base moves below it with a 5-pixel gap: with the
      // designer values, Y 3 plus height 50 plus 5 gives 58. Each Utils.SetYPos result becomes the
      // base for the next visible control, so hidden ones leave no gap. Control.Visible reads
      // false while a parent is hidden, so the result depends on when this is called.
      int yPosBase = this.GroupBoxSelection.Location.Y;
      if (this.GroupBoxSelection.Visible) {
        yPosBase += (this.GroupBoxSelection.Height + 5);
      }

      // Move the controls up depending on the visibility
      if (this.draggableIconInlineHeader.Visible) {
        yPosBase = Utils.SetYPos(this.draggableIconInlineHeader, yPosBase);
      }

      if (this.toggleButtonLegend.Visible) {
        yPosBase = Utils.SetYPos(this.toggleButtonLegend, yPosBase);
      }

      if (this.toggleButtonAbsenceHeader.Visible) {
        yPosBase = Utils.SetYPos(this.toggleButtonAbsenceHeader, yPosBase);
      }

      if (this.toggleButtonPageHeadline.Visible) {
        yPosBase = Utils.SetYPos(this.toggleButtonPageHeadline, yPosBase);
      }

      if (this.QRCodeButtonVisible) {
        yPosBase = Utils.SetYPos(this.toggleButtonQRCode, yPosBase);
      }

      // This checks the group box itself, while BackgroundImageVisible refers to the toggle inside
      // it, so the two can differ.
      if (this.groupBoxBackgroundImage.Visible) {
        yPosBase = Utils.SetYPos(this.groupBoxBackgroundImage, yPosBase);
      }


    }

    public bool PicturePlacementButtonEnabled {
      get {
        return this.btnPicturePlacementMode.Enabled;
      }
      set {
        this.btnPicturePlacementMode.Enabled = value;
      }
    }

    /// <summary>
    /// Represents the button to toggle PicturePlacementMode {true|false}
    /// </summary>
    public bool PicturePlacementButtonPressed {
      get {
        return this.btnPicturePlacementMode.Checked;
      }
      set {
        this.btnPicturePlacementMode.Checked = value;
      }
    }

    ///<summary>
    ///  Indicates whether the Background picture will be shown in a certain size and place {true} or it will be adapted to its environment as if it was a static background {false}.
    ///  Derived from this.btnPicturePlacementMode.Checked.
    ///</summary>
    public bool PicturePlacementMode {
      // Returns true only when the background-image toggle is visible, its label text is
      // non-empty, and the placement button is checked. PicturePlacementButtonPressed reads the
      // same button without these checks.
      get {
        // if no background picture is set, do not return its submenu placement mode toggle button's value
        if (!this.BackgroundImageVisible) {
          return false;
        }

        if (this.toggleButtonBackgroundImage.Text.Length == 0) {
          return false;
        }

        return this.btnPicturePlacementMode.Checked;
      }
    }

    /// <summary>
    /// Replaces only the checked image; the unchecked open-file icon set in the constructor stays.
    /// </summary>
    public void SetToggleButtonBackgroundImagePicture(System.Drawing.Image img) {
      this.toggleButtonBackgroundImage.CheckedImage = img;
    }

    public string TextSelection {
      get { return this.GroupBoxSelection.Text; }
      set { this.GroupBoxSelection.Text = value; }
    }

    /// <summary>
    /// Each Get method returns null when its control is hidden, so callers must check for null
    /// before using the result.
    /// </summary>
    public ToggleButtonWithLabel GetToggleButtonLegend() {
      if (this.toggleButtonLegend.Visible) {
        return this.toggleButtonLegend;
      }
      else {
        return null;
      }
    }

    public DragDropCanvasWithLabel GetDraggableIconInlineHeader() {
      if (this.draggableIconInlineHeader.Visible) {
        return this.draggableIconInlineHeader;
      }
      else {
        return null;
      }
    }

    public ToggleButtonWithLabel GetToggleButtonQRCode() {
      if (this.QRCodeButtonVisible) {
        return this.toggleButtonQRCode;
      }
      else {
        return null;
      }
    }

    public ToggleButtonWithLabel GetToggleButtonAbsenceHeader() {
      if (this.AbsenceHeaderVisible) {
        return this.toggleButtonAbsenceHeader;
      }
      else {
        return null;
      }
    }

    public ToggleButtonWithLabel GetToggleButtonPageHeadline() {
      if (this.PageHeadlineVisible) {
        return this.toggleButtonPageHeadline;
      }
      else {
        return null;
      }
    }

    public ToggleButtonWithLabel GetToggleButtonBackgroundImage() {
      if (this.BackgroundImageVisible) {
        return this.toggleButtonBackgroundImage;
      }
      else {
        return null;
      }
    }

    public bool AbsenceHeaderVisible {
      get { return this.toggleButtonAbsenceHeader.Visible; }
      set { this.toggleButtonAbsenceHeader.Visible = value; }
    }

    public bool PageHeadlineVisible {
      get { return this.toggleButtonPageHeadline.Visible; }
      set { this.toggleButtonPageHeadline.Visible = value; }
    }

    public bool QRCodeButtonVisible {
      get { return this.toggleButtonQRCode.Visible; }
      set { this.toggleButtonQRCode.Visible = value; }
    }

    public bool BackgroundImageVisible {
      get { return this.toggleButtonBackgroundImage.Visible; }
      set { this.toggleButtonBackgroundImage.Visible = value; }
    }

    /// <summary>
    /// Returns the control's own image list, which is owned by components and released in Dispose.
    /// </summary>
    public System.Windows.Forms.ImageList GetImageList() {
      return imageListIcons;
    }
    #region TRIGGERED EVENTS
    // PUBLIC EVENT HANDLERS
    public event System.EventHandler ClickPicturePlacementMode;
    /// <summary>
    /// Both handlers pass on the inner button as sender, not this user control, and do nothing when
    /// no subscriber is attached.
    /// </summary>
    private void OnClickPicturePlacementMode(object sender, System.EventArgs e) {
      if (this.ClickPicturePlacementMode != null) {
        this.ClickPicturePlacementMode(sender, e);
      }
    }
    public event System.EventHandler ClickSelection;
    private void OnClickSelection(object sender, System.EventArgs e) {
      if (this.ClickSelection != null) {
        this.ClickSelection(sender, e);
      }
    }
    #endregion

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      // components owns imageListIcons, so disposing here also releases the icons handed out by
      // GetImageList.
      if (disposing && (this.components != null)) {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintSettingsSPOverview));
      this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
      this.GroupBoxSelection = new System.Windows.Forms.GroupBox();
      this.BtnSelection = new C1.Win.C1Input.C1Button();
      this.groupBoxBackgroundImage = new System.Windows.Forms.GroupBox();
      this.btnPicturePlacementMode = new Fenmelor.Forms.Controls.ToggleButton();
      this.toggleButtonBackgroundImage = new Fenmelor.Forms.Controls.ToggleButtonWithLabel();
      this.toggleButtonPageHeadline = new Fenmelor.Forms.Controls.ToggleButtonWithLabel();
      this.toggleButtonLegend = new Fenmelor.Forms.Controls.ToggleButtonWithLabel();
      this.toggleButtonAbsenceHeader = new Fenmelor.Forms.Controls.ToggleButtonWithLabel();
      this.draggableIconInlineHeader = new Fenmelor.Forms.Controls.DragDropCanvasWithLabel();
      this.toggleButtonQRCode = new Fenmelor.Forms.Controls.ToggleButtonWithLabel();
      this.GroupBoxSelection.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.BtnSelection)).BeginInit();
      this.groupBoxBackgroundImage.SuspendLayout();
      this.SuspendLayout();
      imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
      imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
      imageListIcons.Images.SetKeyName(0, "DragMe");
      imageListIcons.Images.SetKeyName(1, "DragMeChecked");
      imageListIcons.Images.SetKeyName(2, "NotExisting");
      imageListIcons.Images.SetKeyName(3, "imgAbsHeader");
      imageListIcons.Images.SetKeyName(4, "imgAbsHeaderChecked");
      imageListIcons.Images.SetKeyName(5, "imgLegend");
      imageListIcons.Images.SetKeyName(6, "imgLegendChecked");
      imageListIcons.Images.SetKeyName(7, "imgPageHeader");
      imageListIcons.Images.SetKeyName(8, "imgPageHeaderChecked");
      imageListIcons.Images.SetKeyName(9, "imgInlineHeader");
      imageListIcons.Images.SetKeyName(10, "imgInlineHeaderChecked");
      imageListIcons.Images.SetKeyName(11, "imgOpenFile");
      imageListIcons.Images.SetKeyName(12, "imgQR_Untis_com");
      imageListIcons.Images.SetKeyName(13, "imgQR_Untis_com_Checked");
      // 
      // GroupBoxSelection
      // 
      this.GroupBoxSelection.Controls.Add(this.BtnSelection);
      this.GroupBoxSelection.Location = new System.Drawing.Point(3, 3);
      this.GroupBoxSelection.Name = "GroupBoxSelection";
      this.GroupBoxSelection.Size = new System.Drawing.Size(136, 50);
      this.GroupBoxSelection.TabIndex = 19;
      this.GroupBoxSelection.TabStop = false;
      this.GroupBoxSelection.Text = "$Auswahl";
      // 
      // BtnSelection
      // 
      this.BtnSelection.Location = new System.Drawing.Point(6, 19);
      this.BtnSelection.Name = "BtnSelection";
      this.BtnSelection.Size = new System.Drawing.Size(124, 23);
      this.BtnSelection.TabIndex = 0;
      this.BtnSelection.Text = "$Auswahl";
      this.BtnSelection.UseVisualStyleBackColor = true;
      this.BtnSelection.VisualStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
      this.BtnSelection.VisualStyleBaseStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
      this.BtnSelection.Click += new System.EventHandler(this.OnClickSelection);
      // 
      // groupBoxBackgroundImage
      // 
      this.groupBoxBackgroundImage.Controls.Add(this.btnPicturePlacementMode);
      this.groupBoxBackgroundImage.Controls.Add(this.toggleButtonBackgroundImage);
      this.groupBoxBackgroundImage.Location = new System.Drawing.Point(3, 355);
      this.groupBoxBackgroundImage.Name = "groupBoxBackgroundImage";
      this.groupBoxBackgroundImage.Size = new System.Drawing.Size(213, 111);
      this.groupBoxBackgroundImage.TabIndex = 23;
      this.groupBoxBackgroundImage.TabStop = false;
      this.groupBoxBackgroundImage.Text = "%Hintergrundbild";
      // 
      // btnPicturePlacementMode
      // 
      this.btnPicturePlacementMode.ButtonSize = new System.Drawing.Size(201, 27);
      this.btnPicturePlacementMode.ButtonText = "%Txt";
      this.btnPicturePlacementMode.Checked = false;
      this.btnPicturePlacementMode.CheckedImage = ((System.Drawing.Image)(resources.GetObject("btnPicturePlacementMode.CheckedImage")));
      this.btnPicturePlacementMode.Location = new System.Drawing.Point(6, 73);
      this.btnPicturePlacementMode.Name = "btnPicturePlacementMode";
      this.btnPicturePlacementMode.Size = new System.Drawing.Size(201, 27);
      this.btnPicturePlacementMode.TabIndex = 24;
      this.btnPicturePlacementMode.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("btnPicturePlacementMode.UncheckedImage")));
      this.btnPicturePlacementMode.Click += new System.EventHandler(this.OnClickPicturePlacementMode);
      // 
      // toggleButtonBackgroundImage
      // 
      this.toggleButtonBackgroundImage.BackColor = System.Drawing.Color.Transparent;
      this.toggleButtonBackgroundImage.ButtonEnabled = true;
      this.toggleButtonBackgroundImage.ButtonSize = new System.Drawing.Size(52, 52);
      this.toggleButtonBackgroundImage.CheckedImage = ((System.Drawing.Image)(resources.GetObject("toggleButtonBackgroundImage.CheckedImage")));
      this.toggleButtonBackgroundImage.Location = new System.Drawing.Point(6, 15);
      this.toggleButtonBackgroundImage.Name = "toggleButtonBackgroundImage";
      this.toggleButtonBackgroundImage.Pressed = false;
      this.toggleButtonBackgroundImage.Size = new System.Drawing.Size(196, 52);
      this.toggleButtonBackgroundImage.TabIndex = 22;
      this.toggleButtonBackgroundImage.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("toggleButtonBackgroundImage.UncheckedImage")));
      // 
      // toggleButtonPageHeadline
      // 
      this.toggleButtonPageHeadline.BackColor = System.Drawing.Color.Transparent;
      this.toggleButtonPageHeadline.ButtonEnabled = true;
      this.toggleButtonPageHeadline.ButtonSize = new System.Drawing.Size(52, 52);
      this.toggleButtonPageHeadline.CheckedImage = ((System.Drawing.Image)(resources.GetObject("toggleButtonPageHeadline.CheckedImage")));
      this.toggleButtonPageHeadline.Location = new System.Drawing.Point(9, 240);
      this.toggleButtonPageHeadline.Name = "toggleButtonPageHeadline";
      this.toggleButtonPageHeadline.Pressed = false;
      this.toggleButtonPageHeadline.Size = new System.Drawing.Size(196, 52);
      this.toggleButtonPageHeadline.TabIndex = 21;
      this.toggleButtonPageHeadline.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("toggleButtonPageHeadline.UncheckedImage")));
      // 
      // toggleButtonLegend
      // 
      this.toggleButtonLegend.BackColor = System.Drawing.Color.Transparent;
      this.toggleButtonLegend.ButtonEnabled = true;
      this.toggleButtonLegend.ButtonSize = new System.Drawing.Size(52, 52);
      this.toggleButtonLegend.CheckedImage = ((System.Drawing.Image)(resources.GetObject("toggleButtonLegend.CheckedImage")));
      this.toggleButtonLegend.Location = new System.Drawing.Point(9, 124);
      this.toggleButtonLegend.Name = "toggleButtonLegend";
      this.toggleButtonLegend.Pressed = false;
      this.toggleButtonLegend.Size = new System.Drawing.Size(170, 52);
      this.toggleButtonLegend.TabIndex = 20;
      this.toggleButtonLegend.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("toggleButtonLegend.UncheckedImage")));
      // 
      // toggleButtonAbsenceHeader
      // 
      this.toggleButtonAbsenceHeader.BackColor = System.Drawing.Color.Transparent;
      this.toggleButtonAbsenceHeader.ButtonEnabled = true;
      this.toggleButtonAbsenceHeader.ButtonSize = new System.Drawing.Size(52, 52);
      this.toggleButtonAbsenceHeader.CheckedImage = ((System.Drawing.Image)(resources.GetObject("toggleButtonAbsenceHeader.CheckedImage")));
      this.toggleButtonAbsenceHeader.Location = new System.Drawing.Point(9, 182);
      this.toggleButtonAbsenceHeader.Name = "toggleButtonAbsenceHeader";
      this.toggleButtonAbsenceHeader.Pressed = false;
      this.toggleButtonAbsenceHeader.Size = new System.Drawing.Size(196, 52);
      this.toggleButtonAbsenceHeader.TabIndex = 5;
      this.toggleButtonAbsenceHeader.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("toggleButtonAbsenceHeader.UncheckedImage")));
      // 
      // draggableIconInlineHeader
      // 
      this.draggableIconInlineHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
      this.draggableIconInlineHeader.CanvasBackColor = System.Drawing.Color.Transparent;
      this.draggableIconInlineHeader.CanvasName = "dragDropCanvas";
      this.draggableIconInlineHeader.Location = new System.Drawing.Point(3, 59);
      this.draggableIconInlineHeader.Name = "draggableIconInlineHeader";
      this.draggableIconInlineHeader.Size = new System.Drawing.Size(196, 59);
      this.draggableIconInlineHeader.TabIndex = 2;
      // 
      // toggleButtonQRCode
      // 
      this.toggleButtonQRCode.BackColor = System.Drawing.Color.Transparent;
      this.toggleButtonQRCode.ButtonEnabled = true;
      this.toggleButtonQRCode.ButtonSize = new System.Drawing.Size(52, 52);
      this.toggleButtonQRCode.CheckedImage = ((System.Drawing.Image)(resources.GetObject("toggleButtonQRCode.CheckedImage")));
      this.toggleButtonQRCode.Location = new System.Drawing.Point(9, 298);
      this.toggleButtonQRCode.Name = "toggleButtonQRCode";
      this.toggleButtonQRCode.Pressed = false;
      this.toggleButtonQRCode.Size = new System.Drawing.Size(196, 52);
      this.toggleButtonQRCode.TabIndex = 30;
      this.toggleButtonQRCode.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("toggleButtonQRCode.UncheckedImage")));
      // 
      // PrintSettingsSPOverview
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
      this.Controls.Add(this.toggleButtonQRCode);
      this.Controls.Add(this.groupBoxBackgroundImage);
      this.Controls.Add(this.toggleButtonPageHeadline);
      this.Controls.Add(this.toggleButtonLegend);
      this.Controls.Add(this.GroupBoxSelection);
      this.Controls.Add(this.toggleButtonAbsenceHeader);
      this.Controls.Add(this.draggableIconInlineHeader);
      this.Name = "PrintSettingsSPOverview";
      this.Size = new System.Drawing.Size(219, 475);
      this.GroupBoxSelection.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.BtnSelection)).EndInit();
      this.groupBoxBackgroundImage.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Only the selection box and its button are public; the other controls are private and reached
    /// through the Get methods and visibility properties.
    /// </summary>
    public System.Windows.Forms.GroupBox GroupBoxSelection;
    public C1.Win.C1Input.C1Button BtnSelection;
    private DragDropCanvasWithLabel draggableIconInlineHeader;
    private Fenmelor.Forms.Controls.ToggleButtonWithLabel toggleButtonAbsenceHeader;
    private Fenmelor.Forms.Controls.ToggleButtonWithLabel toggleButtonLegend;
    private Fenmelor.Forms.Controls.ToggleButtonWithLabel toggleButtonPageHeadline;
    private Fenmelor.Forms.Controls.ToggleButtonWithLabel toggleButtonBackgroundImage;
    private System.Windows.Forms.GroupBox groupBoxBackgroundImage;
    private Fenmelor.Forms.Controls.ToggleButton btnPicturePlacementMode;
    private Fenmelor.Forms.Controls.ToggleButtonWithLabel toggleButtonQRCode;
  }
}
