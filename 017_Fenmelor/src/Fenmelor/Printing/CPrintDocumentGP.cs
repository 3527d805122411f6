/*
 * Print document that holds a font, a native list pointer and an optional background bitmap for a
 * print job, and disposes the bitmap when printing ends.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;


namespace Fenmelor.Printing
{
    /// <summary>
    /// Extending print document
    /// </summary>
    public class CPrintDocumentGP : System.Drawing.Printing.PrintDocument
    {
        public int m_CurrentPage;

        private unsafe CListe *_pListe;
        unsafe private CDib* m_pDib;

        private Font _PrintFont;
        private Bitmap m_BackgroundImage = null;
        private System.Drawing.Size m_SizeBackgroundImage;
        private System.Drawing.Point m_PositionBackgroundImage;
        public unsafe CPrintDocumentGP()
            : base()
        {
            // Set only as the last step of the try block; if anything before it throws, finally
            // sees false and disposes the base document before the exception leaves the
            // constructor.
            bool bConstructorCalled = false;
            try
            {
                // Goes through the m_PrintFont property, which stores into _PrintFont.
                m_PrintFont = new Font("Arial", 10);
                m_BackgroundImage = null;
                m_pDib = null;

                bConstructorCalled = true;
            }
            finally
            {
                if (!bConstructorCalled)
                {
                    base.Dispose(true);
                }
            }
        }

        protected override void OnEndPrint(System.Drawing.Printing.PrintEventArgs e)
        {
            base.OnEndPrint(e);
            // Runs after base.OnEndPrint; clearing the field means a later job starts with no
            // background unless one is set again.
            IDisposable pObj = m_BackgroundImage;
            if (pObj != null)
            {
                pObj.Dispose();
            }
            m_BackgroundImage = null;
        }

        public Font m_PrintFont
        {
            get
            {
                return _PrintFont;
            }
            set
            {
                _PrintFont = value;
            }
        }
        public unsafe CListe* m_pListe
        {
            get { return _pListe; } set { _pListe = value; }
        }
    }
}
