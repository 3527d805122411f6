/*
 * Holds ten colors for drawing a grid and its tabs, each starting at white, gray or blue. The
 * fields carry the defaults, and the properties read and write them directly. The second
 * constructor copies every color from another theme, so the copy can then be changed without
 * touching the source.
 */
using System.Drawing;

namespace ValbeRa
{
    public class VtrStatistikTheme
    {
        /// <summary>
        /// Defaults: back, child row, first header, selected cell and selected tab are white; fore,
        /// alternate row, parent row and second header are gray; selected row is blue.
        /// </summary>
        private Color m_CBackColor = Color.White;
        private Color m_CForeColor = Color.Gray;
        private Color m_CAlternateRowColor = Color.Gray;
        private Color m_CChildRowColor = Color.White;
        private Color m_CParentRowColor = Color.Gray;
        private Color m_CGridHeaderColor1 = Color.White;
        private Color m_CGridHeaderColor2 = Color.Gray;
        private Color m_CSelectedRowColor = Color.Blue;
        private Color m_CSelectedCellColor = Color.White;
        private Color m_CSelectedTabColor = Color.White;

        /// <summary>
        /// Plain pass-through properties with no checks, so any Color, Color.Empty included, is
        /// accepted.
        /// </summary>
        public Color CBackColor { get { return m_CBackColor; } set { m_CBackColor = value; } }
        public Color CForeColor { get { return m_CForeColor; } set { m_CForeColor = value; } }
        public Color CAlternateRowColor { get { return m_CAlternateRowColor; } set { m_CAlternateRowColor = value; } }
        public Color CChildRowColor { get { return m_CChildRowColor; } set { m_CChildRowColor = value; } }
        public Color CParentRowColor { get { return m_CParentRowColor; } set { m_CParentRowColor = value; } }
        public Color CGridHeaderColor1 { get { return m_CGridHeaderColor1; } set { m_CGridHeaderColor1 = value; } }
        public Color CGridHeaderColor2 { get { return m_CGridHeaderColor2; } set { m_CGridHeaderColor2 = value; } }
        public Color CSelectedRowColor { get { return m_CSelectedRowColor; } set { m_CSelectedRowColor = value; } }
        public Color CSelectedCellColor { get { return m_CSelectedCellColor; } set { m_CSelectedCellColor = value; } }
        public Color CSelectedTabColor { get { return m_CSelectedTabColor; } set { m_CSelectedTabColor = value; } }

        public VtrStatistikTheme()
        { 
        }

        /// <summary>
        /// Copies all ten colors through the setters; passing null throws NullReferenceException on
        /// the first property read.
        /// </summary>
        public VtrStatistikTheme(VtrStatistikTheme t)
        {
            CAlternateRowColor = t.CAlternateRowColor;
            CBackColor = t.CBackColor;
            CChildRowColor = t.CChildRowColor;
            CForeColor = t.CForeColor;
            CGridHeaderColor1 = t.CGridHeaderColor1;
            CGridHeaderColor2 = t.CGridHeaderColor2;
            CParentRowColor = t.CParentRowColor;
            CSelectedCellColor = t.CSelectedCellColor;
            CSelectedRowColor = t.CSelectedRowColor;
            CSelectedTabColor = t.CSelectedTabColor;
        }
    }
}
