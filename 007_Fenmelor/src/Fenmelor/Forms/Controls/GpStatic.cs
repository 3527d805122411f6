/*
 * A label bound to a data field, built like GpLink. UpdateValue copies the field text in on
 * request, and drag feedback swaps the default cursors for a GpCursor showing the field's drag
 * text. When bIsDragable is true, the pointer becomes a move cursor over the label and returns to
 * the arrow when it leaves.
 */
using System;
using System.Windows.Forms;

using Fenmelor.PseudoDataModel;

namespace Fenmelor.Forms.Controls
{
    public class GpStatic : Label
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

        public GpStatic() : base()
        {
            InitializeComponent();
            iMouseDownPosX = 0;
            iMouseDownPosY = 0;
            // Starts as not draggable, so entering or leaving the label changes no cursor until
            // bIsDragable is set.
            bIsDragable = false;
            m_Cursor = new GpCursor();
        }

        #region INITIALISATION
        private void OnMouseLeave(object sender, System.EventArgs e)
        {
            if(bIsDragable)
            {
                this.Cursor = System.Windows.Forms.Cursors.Arrow;
            }
        }

        private void OnMouseEnter(object sender, System.EventArgs e)
        {
            if(bIsDragable)
            {
                this.Cursor = System.Windows.Forms.Cursors.SizeAll;
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.MouseEnter += OnMouseEnter;
            this.MouseLeave += OnMouseLeave;

            this.GiveFeedback += new GiveFeedbackEventHandler(GpStatic_GiveFeedback);

            this.ResumeLayout(false);
        }
        #endregion

        #region EVENTS
        private void GpStatic_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // Turning off the default cursors keeps the custom cursor set below visible for the
            // rest of the drag.
            e.UseDefaultCursors = false;

            // m_Data must be assigned before a drag starts from this label, because its DragText
            // is read on every feedback event.
            m_Cursor.Text = m_Data.DragText;
            System.Windows.Forms.Cursor.Current = m_Cursor.GetCursor();
        }
        #endregion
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
