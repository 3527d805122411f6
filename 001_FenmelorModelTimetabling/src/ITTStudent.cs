/*
 * A student entity and element with an id and one class.
 */
using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTStudent : IEntity, IElement
	{
		int Id { get; }
		ITTClass Class { get; }
	}
}
