/*
 * A named department; department filters treat one that equals its own AllDepartments as matching
 * everything.
 */
namespace Fenmelor.DataModel
{
    public interface IDepartment : IEntity, IElement
    {
        IDepartment AllDepartments { get; }
    }
}
