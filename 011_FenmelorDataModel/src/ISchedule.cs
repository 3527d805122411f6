/*
 * A schedule entity that holds a collection of schedulables.
 */
using System.Collections.Generic;

namespace Fenmelor.DataModel
{
	public interface ISchedule : IEntity
	{
		IEnumerable<ISchedulable> Schedulables { get; }

	}

}
