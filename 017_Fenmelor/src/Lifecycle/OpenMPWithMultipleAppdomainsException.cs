/*
 * A serializable exception with only a parameterless constructor and the serialization
 * constructor.
 */
using System;

namespace Lifecycle
{
	[Serializable]
	internal class OpenMPWithMultipleAppdomainsException : Exception
	{
		protected OpenMPWithMultipleAppdomainsException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		public OpenMPWithMultipleAppdomainsException()
		{
		}
	}
}
