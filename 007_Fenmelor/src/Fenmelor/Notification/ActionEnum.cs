namespace Fenmelor.Notification
{
	/// <summary>
	/// An enum which specifies the changes made to the business object
	/// </summary>
	public enum ActionEnum
	{
		/// <summary>
		/// None is the default value 0.
		/// </summary>
		None,
		Activated,
		Altered,
		Deleted,
		New,
		Selected
	}
}
