using Fenmelor.Model.Administration;

namespace Fenmelor.MFC.DataModel
{
    /// <summary>
    /// Marker implementation of IRoomDao with no members of its own.
    /// </summary>
    public class RoomWrapperDao : IRoomDao
    {
    }
}
