/*
 * A 56-byte opaque value type whose static helpers pass copy-assignment and destruction of native
 * instances to Module1 routines.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 56)]
unsafe struct CPaJeTag
{
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe void CopyFrom(CPaJeTag* A_0, CPaJeTag* A_1)
    {
        Module1.CPaJeTag_op_Assignment(A_0, A_1);
    }

    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe void Release(CPaJeTag* A_0)
    {
        Module1._dtor_SPaJeTag(A_0);
    }
};
