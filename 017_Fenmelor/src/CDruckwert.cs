/*
 * An 84-byte opaque value whose only managed operation, Assign, hands the destination and source
 * pointers to Module1.aqhi to do the copy.
 */
using System.Runtime.InteropServices;
#pragma warning disable 169

[StructLayout(LayoutKind.Sequential, Size = 84)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct CDruckWert
{
	[System.Runtime.CompilerServices.SpecialName]
    public unsafe static void Assign(CDruckWert* destination, CDruckWert* source)
	{
		Module1.aqhi(destination, source);
	}
}
