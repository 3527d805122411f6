/*
 * Holds an untyped native pointer inside a managed reference-type object; it neither owns nor
 * frees what the pointer refers to.
 */
namespace Fenmelor.MFC
{
	internal class PointerContainer
	{
		public unsafe void* m_pPtr;

		public unsafe PointerContainer(void* ptr)
		{
			m_pPtr = ptr;
		}
	}
}
