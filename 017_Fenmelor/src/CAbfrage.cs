/*
 * A 48-byte opaque value whose copy and teardown both run in Module1: Assign passes the
 * destination and source pointers to axmi, and Destroy passes the instance to axmj.
 */
using System.Runtime.InteropServices;
#pragma warning disable 169

[StructLayout(LayoutKind.Sequential, Size = 48)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct CAbfrage
{
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe static void Assign(CAbfrage* destination, CAbfrage* source)
    {
        Module1.axmi(destination, source);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public unsafe static void Destroy(CAbfrage* instance)
    {
        Module1.axmj(instance);
    }

}
