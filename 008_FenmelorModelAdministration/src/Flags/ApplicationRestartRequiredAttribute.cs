using System;

namespace Fenmelor.Model.Administration.Flags
{
	/// <summary>
	/// Marks a flag as requiring application restart
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class ApplicationRestartRequiredAttribute : Attribute
	{
	}
}
