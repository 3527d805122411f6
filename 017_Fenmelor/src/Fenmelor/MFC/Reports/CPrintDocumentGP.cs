/*
 * Extends PrintDocument to print a native CListe. The constructor calls SetAppPrinter and
 * SetAppPaperSize, then sets zero margins with OriginAtMargins and a 10-point Arial font.
 * DruBeginn then prepares the list and starts its printing through Module1. StorePageSettings
 * snapshots orientation and paper size so GetPageSettingsChanges can later report, as
 * PageSettingsChanges bit flags, what was altered since. OnEndPrint releases the background bitmap
 * after each print job.
 */
using System.Drawing.Printing;
using System.Runtime.CompilerServices;

namespace Fenmelor.MFC.Reports
{
	public partial class CPrintDocumentGP : PrintDocument
	{
		/// <summary>
		/// Values used as bit flags by GetPageSettingsChanges: CHANGED_PAPER_FORMAT is 1 and
		/// CHANGED_LANDSCAPE is 2, so both changes together give 3.
		/// </summary>
		public enum PageSettingsChanges
		{
			CHANGED_NONE,
			CHANGED_PAPER_FORMAT,
			CHANGED_LANDSCAPE
		}

		public int m_CurrentPage;

		unsafe protected CListe* _pListe;

		protected System.Drawing.Font _PrintFont;

		unsafe protected CProgressDlg* m_pProgressDlg;

		protected int _bCancelled;

		protected bool m_bLandscapeSave;

		protected PaperSize m_PaperSizeSave;

		private System.Drawing.Bitmap m_BackgroundImage = null;

		public unsafe CPrintDocumentGP()
		{
			try
			{
				this.SetAppPrinter();
				this.SetAppPaperSize();
				this.m_PrintFont = new System.Drawing.Font("Arial", 10f);
				this.m_pProgressDlg = (CProgressDlg*)0;
				this._bCancelled = 0;
				this.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
				this.OriginAtMargins = true;
				this.m_bLandscapeSave = false;
				this.m_PaperSizeSave = null;
			}
			catch
			{
				// If any setup step throws, the partly built document is disposed before the
				// exception is rethrown.
				base.Dispose(true);
				throw;
			}
		}

		unsafe public int DruBeginn(CListe* pListe)
		{
			// A zero result from InitListForDotNetPrinting returns 0 before the margins are reset
			// or Module1 is called.
			if (this.InitListForDotNetPrinting(pListe) == 0)
			{
				return 0;
			}
			this.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
			// After Module1.BeginListPrinting, the int at byte offset 176 of the native list is
			// set to 1; this offset depends on the native layout and must follow it.
			global::Module1.BeginListPrinting(this.m_pListe);
			*(int*)((byte*)this.m_pListe + 176) = 1;
			return 1;
		}

		public int GetPageSettingsChanges(int bTagesliste)
		{
			// Landscape is compared only when bTagesliste is 0, while paper format is always
			// checked. Example: paper name changed and orientation flipped gives 2 | 1 = 3 with
			// bTagesliste 0, but only 1 with bTagesliste nonzero.
			int result = 0;
			if (bTagesliste == 0)
			{
				int iChangeResult = (this.IsLandscapeChanged() != 0) ? 2 : result;
				result = iChangeResult;
			}
			if (this.IsPaperFormatChanged() != 0)
			{
				result |= 1;
			}
			return result;
		}

		public void StorePageSettings()
		{
			bool bLandscapeTrue = true;
			// When DefaultPageSettings is null nothing is stored, so earlier saved values remain
			// in force.
			if (this.DefaultPageSettings != null)
			{
				this.m_bLandscapeSave = this.DefaultPageSettings.Landscape == bLandscapeTrue;
				this.m_PaperSizeSave = this.DefaultPageSettings.PaperSize;
			}
		}

		protected int IsPaperFormatChanged()
		{
			// Until StorePageSettings has stored a paper size, no paper change is reported.
			if (this.m_PaperSizeSave == null)
			{
				return 0;
			}
			int result;
			// Paper sizes are compared by PaperName only, using ordinal string inequality.
			if (!(this.m_PaperSizeSave.PaperName != this.DefaultPageSettings.PaperSize.PaperName))
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result;
		}

		protected int IsLandscapeChanged()
		{
			int result;
			if (this.m_bLandscapeSave == this.DefaultPageSettings.Landscape)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result;
		}

		unsafe protected virtual int GetPagesForProgressBar()
		{
			if (this.m_pListe != (CListe*)0)
			{
				// The page count for the progress bar is the product of the ints at byte offsets
				// 92 and 172 of the native list, e.g. 3 and 4 give 12; with no list it is 0.
				CListe* ptr = (CListe*)((byte*)this.m_pListe + 172);
				return *(int*)((byte*)this.m_pListe + 92) * *(int*)ptr;
			}
			return 0;
		}

		protected override void OnEndPrint(PrintEventArgs e)
		{
			base.OnEndPrint(e);
			// The bitmap is disposed after base.OnEndPrint and the field cleared, so a later job
			// does not reuse a disposed image.
			System.IDisposable pObj = m_BackgroundImage;
			if (pObj != null)
			{
				pObj.Dispose();
			}
			m_BackgroundImage = null;
		}

		public System.Drawing.Font m_PrintFont
		{
			get
			{
				return this._PrintFont;
			}
			set
			{
				this._PrintFont = value;
			}
		}

		public virtual unsafe CListe* m_pListe
		{
			get
			{
				return this._pListe;
			}
			set
			{
				this._pListe = value;
			}
		}

        /// <summary>
        /// Read-only view of _bCancelled that derived classes may override.
        /// </summary>
        public virtual int m_bCancelled => this._bCancelled;
    }
}
