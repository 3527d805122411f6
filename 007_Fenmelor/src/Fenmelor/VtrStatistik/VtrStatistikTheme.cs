/*
 * Holds the System.Drawing colors for the statistics views: back and fore colors, alternate, child
 * and parent row colors, two grid header colors, selected row, selected cell and selected tab.
 * Each of the ten colors is a plain get/set property over a field with a default value. The copy
 * constructor copies all ten values from another theme.
 */
using System.Drawing;

namespace Fenmelor.VtrStatistik
{
    public class VtrStatistikTheme
    {
        /// <summary>
        /// Each field starts with a default value, which the parameterless constructor keeps and
        /// the copy constructor overwrites.
        /// </summary>
        Color m_CBackColor = Color.White;

        public Color CBackColor
        {
            get { return m_CBackColor; }
            set { m_CBackColor = value; }
        }
        Color m_CForeColor = Color.Gray;

        public Color CForeColor
        {
            get { return m_CForeColor; }
            set { m_CForeColor = value; }
        }
        Color m_CAlternateRowColor = Color.Gray;

        public Color CAlternateRowColor
        {
            get { return m_CAlternateRowColor; }
            set { m_CAlternateRowColor = value; }
        }
        Color m_CChildRowColor = Color.White;

        public Color CChildRowColor
        {
            get { return m_CChildRowColor; }
            set { m_CChildRowColor = value; }
        }
        Color m_CParentRowColor = Color.Gray;

        public Color CParentRowColor
        {
            get { return m_CParentRowColor; }
            set { m_CParentRowColor = value; }
        }
        Color m_CGridHeaderColor1 = Color.White;

        public Color CGridHeaderColor1
        {
            get { return m_CGridHeaderColor1; }
            set { m_CGridHeaderColor1 = value; }
        }
        Color m_CGridHeaderColor2 = Color.Gray;

        public Color CGridHeaderColor2
        {
            get { return m_CGridHeaderColor2; }
            set { m_CGridHeaderColor2 = value; }
        }
        Color m_CSelectedRowColor = Color.Blue;

        public Color CSelectedRowColor
        {
            get { return m_CSelectedRowColor; }
            set { m_CSelectedRowColor = value; }
        }
        Color m_CSelectedCellColor = Color.White;

        public Color CSelectedCellColor
        {
            get { return m_CSelectedCellColor; }
            set { m_CSelectedCellColor = value; }
        }


        Color m_CSelectedTabColor = Color.White;

 
        public Color CSelectedTabColor
        {
            get { return m_CSelectedTabColor; }
            set { m_CSelectedTabColor = value; }
        }  
 
        /// <summary>
        /// Copies each of the ten colors through its property setter, so the new theme starts equal
        /// to t. Color is a value type, so later changes to either theme do not affect the other. t
        /// must not be null, or the first read throws.
        /// </summary>
        public VtrStatistikTheme(VtrStatistikTheme t)
        {

            this.CAlternateRowColor = t.CAlternateRowColor;
            this.CBackColor = t.CBackColor;
            this.CChildRowColor = t.CChildRowColor;
            this.CForeColor = t.CForeColor;
            this.CGridHeaderColor1 = t.CGridHeaderColor1;
            this.CGridHeaderColor2 = t.CGridHeaderColor2;
            this.CParentRowColor = t.CParentRowColor;
            this.CSelectedCellColor = t.CSelectedCellColor;
            this.CSelectedRowColor = t.CSelectedRowColor;
            this.CSelectedTabColor = t.CSelectedTabColor;
        }

        /// <summary>
        /// Keeps the field defaults: white for back, child row, header 1, selected cell and
        /// selected tab; gray for fore, alternate row, parent row and header 2; blue for selected
        /// row.
        /// </summary>
        public VtrStatistikTheme()
        {
            
        }


    }
}
