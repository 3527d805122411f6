/*
 * A 24-byte native value type: copying is passed to a native routine in Module1, and destroying a
 * value does nothing.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct CLehrerGruppeLehrerDaten
{
	public static unsafe void AssignFrom(CLehrerGruppeLehrerDaten* destination, CLehrerGruppeLehrerDaten* source)
	{
		Module1.xck(destination, source);
	}

	public static unsafe void DestroyValue(CLehrerGruppeLehrerDaten* value)
	{
	}
}
