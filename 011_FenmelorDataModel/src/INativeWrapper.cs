/*
 * Gives access to a native address as an IntPtr and reports whether it is valid.
 */
namespace Fenmelor.DataModel
{
    public interface INativeWrapper
    {
        System.IntPtr GetNativeAddress();
        bool IsValid();
    }
}
