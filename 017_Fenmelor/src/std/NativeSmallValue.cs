/*
 * A 12-byte native value type whose copying and destruction are both passed to native routines in
 * Module1.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct NativeSmallValue
	{
		public static unsafe void AssignFrom(NativeSmallValue* destination, NativeSmallValue* source)
		{
			Module1.xoh(destination, source);
		}

		public static unsafe void DestroyValue(NativeSmallValue* value)
		{
			Module1.xox(value);
		}
	}
}
