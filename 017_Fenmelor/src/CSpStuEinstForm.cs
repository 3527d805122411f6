/*
 * Proxy holding a raw pointer to a native CSpStuEinstForm; detach() sets it to null, and no
 * forwarding handlers exist here.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 1640)]
internal unsafe struct CSpStuEinstForm
{
	// native wrapper callbacks
	public class delegate_proxy_type
	{
		private CSpStuEinstForm* m_p_native_target;

		public delegate_proxy_type(CSpStuEinstForm *pNativeTarget)
		{
			m_p_native_target = pNativeTarget;
		}
		public void detach() { m_p_native_target = null; }
	}
}
