namespace Fenmelor.Util
{
	/// <summary>
	/// A wrapper of a native object of any class (a notification's native sender, a grid row's or
	/// column's native data), seen through an untyped pointer.
	/// </summary>
	public class NativeObjectWrapper2 : ObjectWrapper
	{
		public unsafe NativeObjectWrapper2(void* pObject, int bAutoDelete = 0) : base((CObject*)pObject, bAutoDelete)
		{
		}

		public new unsafe void* NativeObject
		{
			get { return base.NativeObject; }
			set { base.NativeObject = (CObject*)value; }
		}
	}
}
