/*
 * Mirrors a 20-byte native object as an opaque value type; its proxy class only stores the native
 * pointer given at construction and clears it in detach.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct CPrintSettingsLabelledComponent
{
	public class delegate_proxy_type
	{
		private unsafe CPrintSettingsLabelledComponent* m_p_native_target;
		public unsafe delegate_proxy_type(CPrintSettingsLabelledComponent* pNativeTarget) { m_p_native_target = pNativeTarget; }
		public unsafe void detach() { m_p_native_target = null; }
	}
}
