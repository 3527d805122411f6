/*
 * Chooses whether department queries also include items without a department.
 */
namespace Fenmelor.Services.Timetabling
{
    public enum DepartmentRelation { DeparmentOnly, IncludeDepartmentless }
}
