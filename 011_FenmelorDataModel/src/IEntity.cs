/*
 * Base contract for model entities; versions of an entity in different horizons are matched by Id.
 */
namespace Fenmelor.DataModel
{
    public interface IEntity
    {
        IObjectContext Context { get; set; }
        int Id { get; }
    }
}
