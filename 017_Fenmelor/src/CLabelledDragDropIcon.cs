/*
 * Mirrors a 36-byte native object as an opaque value type whose proxy class only holds a pointer
 * to it, cleared by detach, and forwards no events.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct CLabelledDragDropIcon
{
	public class delegate_proxy_type
	{
		private unsafe CLabelledDragDropIcon* m_p_native_target;
		public unsafe delegate_proxy_type(CLabelledDragDropIcon* pNativeTarget) { m_p_native_target = pNativeTarget; }
		public unsafe void detach() { m_p_native_target = null; }
	}
}
