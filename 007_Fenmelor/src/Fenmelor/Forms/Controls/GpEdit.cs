/*
 * A text box that shows the text of an attached data field. While a drag from it is in progress,
 * it replaces the default drag cursor with a GpCursor showing the field's drag text. UpdateValue
 * copies the field text in on request.
 */
using System.Windows.Forms;
using Fenmelor.PseudoDataModel;

namespace Fenmelor.Forms.Controls
{
    public class GpEdit : TextBox
    {
        #region SETTERS AND GETTERS

        public int iMouseDownPosX
        {
            get;
            set;
        }

        public int iMouseDownPosY
        {
            get;
            set;
        }
        #endregion
        private GpCursor m_Cursor;

        public IDataField m_Data;

        public GpEdit()
        {
            InitializeComponent();
            iMouseDownPosX = 0;
            iMouseDownPosY = 0;
        }

        #region INITIALISATION
        private void InitializeComponent()
        {
            this.SuspendLayout();
            
            m_Cursor = new GpCursor();
            this.ForeColor = System.Drawing.Color.Black;

            this.ResumeLayout(false);

            this.GiveFeedback += new GiveFeedbackEventHandler(GpEdit_GiveFeedback);
        }
        #endregion

        private void GpEdit_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // Turning off the default cursors keeps the custom cursor set below from being
            // replaced during the drag.
            e.UseDefaultCursors = false;

            // m_Data must be assigned before a drag starts from this control, since its DragText
            // is read on every feedback event.
            m_Cursor.Text = m_Data.DragText;
            System.Windows.Forms.Cursor.Current = m_Cursor.GetCursor();
        }

        // Nimmt einen neuen Wert an
        public void UpdateValue()
        {
            if (m_Data != null)
            {
                this.Text = m_Data.Text;
            }
        }
    }
}
