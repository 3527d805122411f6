/*
 * Ties a lesson to the home and subject rooms, or room groups, it asks for.
 */
using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTRoomRequirement : IEntity
	{
		ITTLesson Lesson { get; }
		ITTRoom HomeRoom { get; }
		ITTRoomGroup HomeRoomGroup { get; }
		ITTRoom SubjectRoom { get; }
		ITTRoomGroup SubjectRoomGroup { get; }
	}
}
