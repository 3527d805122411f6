/*
 * A teacher with departments, a home room or room group, a weekly target held as an IValue, and
 * the IsQuestionMarkTeacher flag.
 */
using Fenmelor.FrameworkExtensions.Accounting;
using Fenmelor.Model.Administration;
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTTeacher : IEntity, IElement
	{
		int Id { set; get; }
		IEnumerable<ITTDepartment> Departments { get; }
		bool IsQuestionMarkTeacher { get; }
		IValue WeeklyTarget { get; }
		ITTRoom HomeRoom { get; }
		ITTRoomGroup HomeRoomGroup { get; }
	}
}
