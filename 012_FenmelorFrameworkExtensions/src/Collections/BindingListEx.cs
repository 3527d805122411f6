using System.ComponentModel;

namespace Fenmelor.FrameworkExtensions.Collections
{
	/// <summary>A binding list that raises ListChanged for every change.</summary>
	public class BindingListEx<T> : BindingList<T>
	{
	}
}
