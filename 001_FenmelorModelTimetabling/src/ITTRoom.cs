/*
 * A timetable room, both entity and element, exposing an id and its departments.
 */
using Fenmelor.Model.Administration;
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTRoom : IEntity, IElement
	{
		int Id { get; }
		IEnumerable<ITTDepartment> Departments { get; }
	}
}
