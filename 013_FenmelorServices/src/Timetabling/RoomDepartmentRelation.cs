/*
 * Enum with two choices for how rooms relate to a department.
 */
namespace Fenmelor.Services.Timetabling
{
    public enum RoomDepartmentRelation
    {
        DeparmentOnly,
        IncludeDepartmentless
    }
}
