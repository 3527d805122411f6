/*
 * A scheduled period that belongs to a scheduling unit.
 */
namespace Fenmelor.DataModel
{
	public interface IPeriod : ISchedulable, IEntity
	{
		ISchedulingUnit Lesson { get; }
	}
}
