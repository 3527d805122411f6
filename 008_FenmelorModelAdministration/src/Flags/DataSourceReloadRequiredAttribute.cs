using System;

namespace Fenmelor.Model.Administration.Flags
{
	/// <summary>
	/// Marks a flag as requiring reload of the main data source
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class DataSourceReloadRequiredAttribute : Attribute
	{
	}
}
