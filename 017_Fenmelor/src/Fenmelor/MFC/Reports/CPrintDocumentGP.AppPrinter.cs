using System.Drawing.Printing;

namespace Fenmelor.MFC.Reports
{
	public partial class CPrintDocumentGP
	{
		/// <summary>
		/// Prints on the printer chosen in the program; on the default printer while none is chosen.
		/// </summary>
		protected void SetAppPrinter()
		{
			string printerName = global::Module1.GetAppPrinterName();
			if (printerName.Length > 0)
			{
				this.PrinterSettings.PrinterName = printerName;
			}
		}

		/// <summary>
		/// Prints on the paper chosen in the program (its paper kind), when one is chosen and the
		/// printer has it.
		/// </summary>
		protected void SetAppPaperSize()
		{
			int paperKind = global::Module1.GetAppPaperSize();
			if (paperKind == 0)
			{
				return;
			}
			foreach (PaperSize paperSize in this.PrinterSettings.PaperSizes)
			{
				if (paperSize.RawKind == paperKind)
				{
					this.DefaultPageSettings.PaperSize = paperSize;
					return;
				}
			}
		}

		/// <summary>
		/// Takes the list to print, from its first page on; 0 without a list, otherwise 1.
		/// </summary>
		protected unsafe int InitListForDotNetPrinting(CListe* pListe)
		{
			if (pListe == null)
			{
				return 0;
			}
			this.m_pListe = pListe;
			this.m_CurrentPage = 0;
			this._bCancelled = 0;
			return 1;
		}
	}
}
