using Fenmelor.Model;
using Fenmelor.Model.Administration;

namespace Fenmelor.MFC.DataModel

{
    /// <summary>
    /// Data access object for TT elements from MFC DocData, e.g. Vector.
    /// </summary>
    public class EventWrapperDao : IEventDao
    {
    }
}
