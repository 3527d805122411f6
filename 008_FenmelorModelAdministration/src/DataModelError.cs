using System;

namespace Fenmelor.Model
{
	/// <summary>
	/// The data model is in a state its callers do not allow (a missing relation, a wrong kind of
	/// element, an inconsistent record).
	/// </summary>
	public class DataModelError : Exception
	{
		public DataModelError(string msg) : base(msg) { }
	}
}
