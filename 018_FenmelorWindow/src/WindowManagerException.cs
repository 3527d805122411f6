/*
 * Raised for failed lookups and registration conflicts in the window manager.
 */
using System;

namespace Fenmelor.Window
{
	public class WindowManagerException : Exception
	{
		public WindowManagerException(String message)
			: base(message)
		{ }
	}
}
