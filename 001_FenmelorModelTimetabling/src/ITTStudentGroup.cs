/*
 * A group of students that can hold whole classes and individual students, with a settable id.
 */
using Fenmelor.Model.Administration;
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTStudentGroup : IEntity, IElement
	{
		int Id { set; get; }
		IEnumerable<ITTClass> Classes { get; }
		IEnumerable<ITTStudent> Students { get; }
	}
}
