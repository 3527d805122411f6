namespace Fenmelor.Util
{
	/// <summary>
	/// A native grid row, as the grids hand it to managed code.
	/// </summary>
	public class UntisGridRowWrapper : ObjectWrapper
	{
		public unsafe UntisGridRowWrapper(CUntisGridRow* pObject, int bAutoDelete) : base((CObject*)pObject, bAutoDelete)
		{
		}
	}
}
