namespace Fenmelor.MFC.Window
{
	/// <summary>
	/// The window listing the formats of a kind of mask.
	/// </summary>
	public class CFormatsWindow : CMask0Window
	{
		public CFormatsWindow(ushort MaskArt) : base(MaskArt)
		{
		}
	}
}
