using System;
namespace Fenmelor.DataModel.Deprecated
{
  /// <summary>
  /// Defines the interface that is used by Untis and other COM clients to access untisBase objects
  /// </summary>
  public interface INativeWrapper
  {
    /// <summary>
    /// Retrieves the native address.
    /// </summary>
    /// <returns></returns>
    Int32 GetNativeAddress();

    /// <summary>
    /// Indicates the validity of the native wrapper.
    /// </summary>
    /// <returns></returns>
    Boolean IsValid();
  }
}
