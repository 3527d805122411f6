/*
 * Builds a side panel of print elements (draggable icons, labelled toggle buttons, a selection
 * button, a background-image group and a door-sign checkbox) and exposes them to its caller. The
 * constructor sets captions from Lingua.LingNet and images from the embedded image list. The
 * caller sets the visibility properties and calls InitPositions to restack what is shown. It then
 * fetches elements through the Get methods, which return null for hidden ones, and subscribes to
 * the forwarded click events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace Fenmelor.Forms.Controls {
    public partial class PrintSettingsSP0110 : UserControl {
        public PrintSettingsSP0110() {
            InitializeComponent();

            // Replaces designer placeholder captions; the caption of GroupBoxSelection itself
            // comes from TextSelection.
            BtnSelection.Text = Lingua.LingNet.Instance.Txt( 12906, 2 );
            groupBoxBackgroundImage.Text = Lingua.LingNet.Instance.Txt( 50209, 1 );
            checkBoxDoorSignMode.Text = Lingua.LingNet.Instance.Txt( 19062, 5 );

            // Images picked by key override those the designer loaded from resources. The
            // background toggle gets only its unchecked image here; its checked image comes from
            // SetToggleButtonBackgroundImagePicture.
            toggleButtonBackgroundImage.UncheckedImage = imageListIcons.Images["imgOpenFile"];
            toggleButtonDayText.CheckedImage = imageListIcons.Images["imgDayTextChecked"];
            toggleButtonDayText.UncheckedImage = imageListIcons.Images["imgDayText"];
            toggleButtonQRCode.CheckedImage = imageListIcons.Images["imgQR_Untis_com_Checked"];
            toggleButtonQRCode.UncheckedImage = imageListIcons.Images["imgQR_Untis_com"];
            btnPicturePlacementMode.ButtonText = Fenmelor.Lingua.LingNet.Instance.Txt( 50209, 3 ); 
        }

        /// <summary>
        /// Starts at the selection group's own Y and, if it is shown, skips past it with a 5 pixel
        /// gap; with the designer values 3 + 50 + 5 gives 58. Each shown element then goes to
        /// Utils.SetYPos with the running position, and the return value becomes the start for the
        /// next. The order of the if blocks is the top-down order on screen.
        /// </summary>
        public void InitPositions() {
            int yPos = GroupBoxSelection.Location.Y;
            if (GroupBoxSelection.Visible)
                yPos += GroupBoxSelection.Height + 5;

            if (LessonVisible)
                yPos = Utils.SetYPos(draggableIconLesson, yPos);

            if (draggableIconLegend.Visible)
                yPos = Utils.SetYPos(draggableIconLegend, yPos);

            if (draggableIconAbbrev.Visible)
                yPos = Utils.SetYPos(draggableIconAbbrev, yPos);

            if (ClaTeaSubVisible)
                yPos = Utils.SetYPos(draggableIconClaTeaSub, yPos);

            if (AdditionalTTVisible)
                yPos = Utils.SetYPos(draggableIconAdditionalTT, yPos);

            if (DayTextButtonVisible)
                yPos = Utils.SetYPos(toggleButtonDayText, yPos);

            if (QRCodeButtonVisible)
                yPos = Utils.SetYPos(toggleButtonQRCode, yPos);

            // This positions the whole group box, which contains both the toggle and the placement
            // button.
            if (BackgroundImageVisible)
                yPos = Utils.SetYPos(groupBoxBackgroundImage, yPos);

            if (CheckboxDoorSignModeVisible)
                yPos = Utils.SetYPos(checkBoxDoorSignMode, yPos);

        }

        /// <summary>
        /// Only the checked image changes; the unchecked image stays the open-file icon from the
        /// constructor.
        /// </summary>
        public void SetToggleButtonBackgroundImagePicture(Image img) {
            toggleButtonBackgroundImage.CheckedImage = img;
        }

        #region Properties
        public bool PicturePlacementButtonEnabled {
            get { return btnPicturePlacementMode.Enabled; }
            set { btnPicturePlacementMode.Enabled = value; }
        }

        public bool PicturePlacementButtonPressed {
            get { return btnPicturePlacementMode.Checked; }
            set { btnPicturePlacementMode.Checked = value; }
        }

        /// <summary>
        /// True only when all three hold: the background controls are shown, the background
        /// toggle's Text is not empty, and the placement button is checked.
        /// </summary>
        public bool PicturePlacementMode {
            get {
                if (BackgroundImageVisible == false)
                    return false;
                if (toggleButtonBackgroundImage.Text.Length == 0)
                    return false;
                if (btnPicturePlacementMode.Checked == false)
                    return false;

                return true;
            }
        }

        public bool LessonVisible {
            get { return draggableIconLesson.Visible; }
            set { draggableIconLesson.Visible = value; }
        }

        public bool DayTextButtonVisible {
            get { return toggleButtonDayText.Visible; }
            set { toggleButtonDayText.Visible = value; }
        }

        public bool QRCodeButtonVisible {
            get { return toggleButtonQRCode.Visible; }
            set { toggleButtonQRCode.Visible = value; }
        }

        /// <summary>
        /// The setter switches the toggle, the placement button and their group box together, so
        /// the getter can read the toggle alone.
        /// </summary>
        public bool BackgroundImageVisible {
            get {
                return toggleButtonBackgroundImage.Visible;
            }
            set {
                toggleButtonBackgroundImage.Visible = value;
                btnPicturePlacementMode.Visible = value;
                groupBoxBackgroundImage.Visible = value;
            }
        }

        public bool ClaTeaSubVisible {
            get { return draggableIconClaTeaSub.Visible; }
            set { draggableIconClaTeaSub.Visible = value; }
        }

        public bool AdditionalTTVisible {
            get { return draggableIconAdditionalTT.Visible; }
            set { draggableIconAdditionalTT.Visible = value; }
        }

        public bool CheckboxDoorSignModeVisible {
            get { return checkBoxDoorSignMode.Visible; }
            set { checkBoxDoorSignMode.Visible = value; }
        }

        public string TextSelection {
            get { return GroupBoxSelection.Text; }
            set { GroupBoxSelection.Text = value; }
        }

        /// <summary>
        /// Setting Checked from code does not raise the Click event wired in the designer, so
        /// DoorsignModeCheckClicked does not fire for this setter.
        /// </summary>
        public bool DoorsignModeChecked {
            get { return checkBoxDoorSignMode.Checked; }
            set { checkBoxDoorSignMode.Checked = value; }
        }
        #endregion
        #region Get Components
        /// <summary>
        /// Each Get method returns its element only while it is visible and null otherwise, so
        /// callers must check for null.
        /// </summary>
        public DragDropCanvasWithLabel GetDraggableIconLegend() {
            if (draggableIconLegend.Visible)
                return draggableIconLegend;
            return null;
        }

        public DragDropCanvasWithLabel GetDraggableIconAbbrev() {
            if (draggableIconAbbrev.Visible)
                return draggableIconAbbrev;
            return null;
        }

        public DragDropCanvasWithLabel GetDraggableIconLesson() {
            if (LessonVisible)
                return draggableIconLesson;
            return null;
        }

        public DragDropCanvasWithLabel GetDraggableIconClaTeaSub() {
            if (ClaTeaSubVisible)
                return draggableIconClaTeaSub;
            return null;
        }

        public DragDropCanvasWithLabel GetDraggableIconAdditionalTT() {
            if (AdditionalTTVisible)
                return draggableIconAdditionalTT;
            return null;
        }

        public ToggleButtonWithLabel GetToggleButtonDayText() {
            if (DayTextButtonVisible)
                return toggleButtonDayText;
            return null;
        }
        public ToggleButtonWithLabel GetToggleButtonQRCode() {
            if (QRCodeButtonVisible)
                return toggleButtonQRCode;
            return null;
        }

        public ToggleButtonWithLabel GetToggleButtonBackgroundImage() {
            if (BackgroundImageVisible)
                return toggleButtonBackgroundImage;
            return null;
        }

        /// <summary>
        /// Returns the panel's own image list rather than a copy, so the caller shares the keyed
        /// icons.
        /// </summary>
        public ImageList GetImageList() {
            return imageListIcons;
        }
        #endregion
        #region Events

        public event EventHandler ClickPicInForeground;
        private void OnClickPicInForeground(object sender, EventArgs e) {
            if (ClickPicInForeground != null)
                ClickPicInForeground(sender, e);
        }

        /// <summary>
        /// Each handler forwards to its public event with the inner control as sender, not this
        /// panel, and does nothing when there is no subscriber.
        /// </summary>
        public event EventHandler ClickPicturePlacementMode;
        private void OnClickPicturePlacementMode(object sender, EventArgs e) {
            if (ClickPicturePlacementMode != null)
                ClickPicturePlacementMode(sender, e);
        }

        public event EventHandler ClickSelection;
        private void OnClickSelection(object sender, EventArgs e) {
            if (ClickSelection != null)
                ClickSelection(sender, e);
        }

        public event EventHandler DoorsignModeCheckClicked;
        private void OnDoorsignModeCheckClicked( object sender, EventArgs e ) {
            if ( DoorsignModeCheckClicked != null )
                DoorsignModeCheckClicked( sender, e );
        }
        #endregion
    }
}
