/*
 * Mirrors a 48-byte native object as an opaque value type with a managed proxy whose
 * OnClickUntFormat handler passes the sender, EventArgs and stored native pointer to
 * Module1.OnClickUntFormat.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct CLabelledDragDropIconLesson
{
	public class delegate_proxy_type
	{
		private unsafe CLabelledDragDropIconLesson* m_p_native_target;
		public unsafe delegate_proxy_type(CLabelledDragDropIconLesson* pNativeTarget) { m_p_native_target = pNativeTarget; }
		public unsafe void detach() { m_p_native_target = null; }
		public unsafe void OnClickUntFormat(object arg0, EventArgs arg1)
		{
			CLabelledDragDropIconLesson* pNativeSink = m_p_native_target;
			// A null pointer, whether never set or cleared by detach, makes the handler throw
			// ArgumentNullException rather than call into Module1.
			if (pNativeSink == null)
			{
				throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
			}
			Module1.OnClickUntFormat(pNativeSink, arg0, arg1);
		}
	}
}
