/*
 * A subject with a settable id, its departments, a home room or room group, and an exclusion flag.
 */
using Fenmelor.Model.Administration;
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTSubject : IEntity, IElement
	{
		int Id { get; set; }
		IEnumerable<ITTDepartment> Departments { get; }
		ITTRoom HomeRoom { get; }
		ITTRoomGroup HomeRoomGroup { get; }
		bool WebUntisExcludeCentral { set; get; }
	}
}
