using System;

namespace Fenmelor.Model.Administration.Flags
{
	/// <summary>
	/// Describes asynchronous tasks being invoked on the change of a flag.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
	public sealed class AsyncTaskAttribute : Attribute
	{
		/// <summary>
		/// Name of the static method being invoked.
		/// </summary>
		public string StaticMethodName { get; private set; }

		/// <summary>
		/// The state transition that triggers the task
		/// </summary>
		public FlagStateTransition Trigger { get; private set; }

		/// <summary>
		/// AllowMultiple lets one flag have separate tasks for each transition.
		/// </summary>
		public AsyncTaskAttribute(string staticMethodName, FlagStateTransition trigger)
		{
			StaticMethodName = staticMethodName;
			Trigger = trigger;
		}
	}
}
