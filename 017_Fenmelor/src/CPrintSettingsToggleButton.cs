/*
 * Mirrors a 32-byte native object as an opaque value type whose nested proxy holds a pointer to it
 * until detach sets it to null.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct CPrintSettingsToggleButton
{
	public class delegate_proxy_type
	{
		private unsafe CPrintSettingsToggleButton* m_p_native_target;
		public unsafe delegate_proxy_type(CPrintSettingsToggleButton* pNativeTarget) { m_p_native_target = pNativeTarget; }
		public unsafe void detach() { m_p_native_target = null; }
	}
}
