/*
 * A group of teachers, exposed as an entity and element with an id.
 */
using Fenmelor.Model.Administration;
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTTeacherGroup : IEntity, IElement
	{
		int Id { get; }
		IEnumerable<ITTTeacher> Teachers { get; }
	}
}
