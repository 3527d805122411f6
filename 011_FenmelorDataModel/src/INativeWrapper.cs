namespace Fenmelor.DataModel
{
    /// <summary>
    /// Wrapper around a native object.
    /// </summary>
    public interface INativeWrapper
    {
        int GetNativeAddress();
        bool IsValid();
    }
}
