/*
 * Mirrors a 1728-byte native object as an opaque value type and gives it a managed proxy class
 * whose methods have the (object, EventArgs) handler shape. Each handler forwards the sender and
 * arguments, together with the stored native pointer, to the Module1 function of the same name.
 * The pointer is set once by the constructor and cleared by detach, after which any handler call
 * throws.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 1728)]
[UnsafeValueType]
[NativeCppClass]
internal struct CDragDropCanvasSpDruSingle
{
	public class delegate_proxy_type
	{
		/// <summary>
		/// Raw pointer to the native object; the proxy never frees it, and only detach resets it to
		/// null.
		/// </summary>
		private unsafe CDragDropCanvasSpDruSingle* m_p_native_target;
		public unsafe delegate_proxy_type(CDragDropCanvasSpDruSingle* pNativeTarget) { m_p_native_target = pNativeTarget; }
		public unsafe void detach() { m_p_native_target = null; }
		public unsafe void OnClickUntFormat(object arg0, EventArgs arg1)
		{
			CDragDropCanvasSpDruSingle* pNativeSink = m_p_native_target;
			// If the pointer was never set or detach has already run, the call throws
			// ArgumentNullException instead of passing null into Module1.
			if (pNativeSink == null)
			{
				throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
			}
			Module1.OnClickUntFormat(pNativeSink, arg0, arg1);
		}
		public unsafe void OnClickSpFormat(object arg0, EventArgs arg1)
		{
			CDragDropCanvasSpDruSingle* pNativeSink = m_p_native_target;
			if (pNativeSink == null)
			{
				throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
			}
			Module1.OnClickSpFormat(pNativeSink, arg0, arg1);
		}
	}
}
