/*
 * Window whose native object comes from Module1.avld for the kind passed to the constructor; the
 * constructor sets no multi-user action.
 */
namespace Fenmelor.MFC.Window
{
	public class CAnsichtWindow : CFensterWindow
	{
		protected ushort m_MaskArt;

		public CAnsichtWindow(ushort MaskArt)
		{
			this.m_MaskArt = MaskArt;
		}
		
		protected override unsafe global::CFenster* CreateFenster()
		{
			// Each time CreateFenster runs, it writes 0, 1 and 0 to offsets 168, 172 and 176 of
			// the returned view.
			global::CAnsicht* ptr = Module1.avld(Module1.pMasken, this.m_MaskArt);
			*(int*)((uint)ptr + 168u) = 0;
			*(int*)((uint)ptr + 172u) = 1;
			*(int*)((uint)ptr + 176u) = 0;
			return (global::CFenster*) ptr;
		}
	}
}
