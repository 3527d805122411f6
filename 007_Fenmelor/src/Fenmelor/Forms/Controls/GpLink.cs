/*
 * A link label bound to a data field. UpdataValue copies the field text into the label, and during
 * a drag it shows a GpCursor carrying the field's drag text instead of the default cursors. When
 * bIsDragable is set, the pointer becomes a move cursor on entry and reverts to the arrow on
 * leaving.
 */
using System;
using System.Windows.Forms;
using Fenmelor.PseudoDataModel;

namespace Fenmelor.Forms.Controls
{
    public class GpLink : LinkLabel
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

        public bool bIsDragable
        {
            get;
            set;
        }

        #endregion

        public IDataField m_Data;

        private GpCursor m_Cursor;

        public GpLink()
        {
            InitializeComponent();
            iMouseDownPosX = 0;
            iMouseDownPosY = 0;
            // Starts as not draggable, so the enter and leave handlers leave the cursor unchanged
            // until bIsDragable is set.
            bIsDragable = false;
            // Creating the cursor after the handlers are wired works because GiveFeedback fires
            // only once a drag is running.
            m_Cursor = new GpCursor();
        }

        #region INITIALISATION
        private void OnMouseLeave(object sender, System.EventArgs e)
        {
            if (bIsDragable)
            {
                this.Cursor = System.Windows.Forms.Cursors.Arrow;
            }
        }

        private void OnMouseEnter(object sender, System.EventArgs e)
        {
            if (bIsDragable)
            {
                this.Cursor = System.Windows.Forms.Cursors.SizeAll;
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.MouseEnter += OnMouseEnter;
            this.MouseLeave += OnMouseLeave;

            this.GiveFeedback += new GiveFeedbackEventHandler(GpLink_GiveFeedback);
            
            this.ResumeLayout(false);
        }
        #endregion

        // Nimmt einen neuen Wert an
        public void UpdataValue()
        {
            if( m_Data != null )
            {
                this.Text = m_Data.Text;
            }
        }

        private void GpLink_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            e.UseDefaultCursors = false;
            // m_Data must be set before a drag begins, as DragText is read on each feedback event.
            m_Cursor.Text = m_Data.DragText;
            System.Windows.Forms.Cursor.Current = m_Cursor.GetCursor();
        }
    }
}
