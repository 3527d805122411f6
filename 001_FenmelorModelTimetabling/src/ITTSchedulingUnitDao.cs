/*
 * Data access for scheduling units: Create takes a unit object and returns one, and units can also
 * be fetched by id.
 */
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTSchedulingUnitDao
	{
		IReadOnlyList<ITTSchedulingUnit> GetAll();
		ITTSchedulingUnit GetById(int id);
		ITTSchedulingUnit Create(ITTSchedulingUnit unit);

		void Update(ITTSchedulingUnit unit);
		void Delete(ITTSchedulingUnit unit);
	}
}
