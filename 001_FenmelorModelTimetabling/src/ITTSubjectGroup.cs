/*
 * A group of subjects, exposed as an entity and element with an id.
 */
using Fenmelor.Model.Administration;
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTSubjectGroup : IEntity, IElement
	{
		int Id { get; }
		IEnumerable<ITTSubject> Subjects { get; }
	}
}
