using System.Drawing;
using System.Windows.Forms;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// A small print-layout canvas with a caption below: the icon the user drags from a settings
    /// panel onto the preview.
    /// </summary>
    public class DragDropCanvasWithLabel : UserControl
    {
        private readonly DragDropCanvas m_Canvas = new DragDropCanvas { Dock = DockStyle.Fill };
        private readonly Label LBLText = new Label { Dock = DockStyle.Bottom, TextAlign = ContentAlignment.MiddleCenter };

        public DragDropCanvasWithLabel()
        {
            Controls.Add(m_Canvas);
            Controls.Add(LBLText);
        }

        public Color CanvasBackColor
        {
            get { return m_Canvas.BackColor; }
            set { m_Canvas.BackColor = value; }
        }

        public string CanvasName
        {
            get { return m_Canvas.Name; }
            set { m_Canvas.Name = value; }
        }

        public override string Text
        {
            get { return LBLText.Text; }
            set { LBLText.Text = value; }
        }
    }
}
