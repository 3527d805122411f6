/*
 * A 24-byte opaque value in namespace k.__l2 whose copy and destruction are handed entirely to
 * Module1: Assign passes the destination and source to amqx, and Destroy passes the instance to
 * amqy.
 */
using System.Runtime.InteropServices;
#pragma warning disable 169

namespace k.__l2
{
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct sKoppZeil
    {
        [System.Runtime.CompilerServices.SpecialName]
        public unsafe static void Assign(sKoppZeil* destination, sKoppZeil* source)
        {
            Module1.amqx(destination, source);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public unsafe static void Destroy(sKoppZeil* instance)
        {
            Module1.amqy(instance);
        }
    }
}
