/*
 * Lets managed event handlers reach a native CSpSliderZoom. The proxy holds a raw pointer to the
 * struct and forwards slider mouse-up events to its Slider1MouseUp. Once detach() clears the
 * pointer, a forwarded event throws ArgumentNullException instead of dereferencing null.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

[StructLayout(LayoutKind.Sequential, Size = 152)]
internal unsafe partial struct CSpSliderZoom
{
	// native wrapper callbacks
	public class delegate_proxy_type
	{
		private CSpSliderZoom * m_p_native_target;

		public void OnSliderMouseUp(Object arg0, MouseEventArgs arg1) {
			CSpSliderZoom* p__this = m_p_native_target;

			if (p__this == null)
				throw new System.ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");

			p__this->Slider1MouseUp(arg0, arg1);
		}

		public delegate_proxy_type(CSpSliderZoom *pNativeTarget)
		{
			m_p_native_target = pNativeTarget;
		}
		public void detach() { m_p_native_target = null; }
	}
}
