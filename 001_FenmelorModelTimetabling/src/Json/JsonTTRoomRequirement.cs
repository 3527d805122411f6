/*
 * Serializes a room requirement as the id of its lesson plus the names of the home room, home room
 * group, subject room and subject room group.
 */
using System.Runtime.Serialization;

namespace Fenmelor.Model.Timetabling.Json
{
    [DataContract]
    public class JsonTTRoomRequirement
    {
        [DataMember]
        public int ttlid { get; set; }
        [DataMember]
        public string homeRoom { get; set; }
        [DataMember]
        public string homeRoomGroup { get; set; }
        [DataMember]
        public string subjectRoom { get; set; }
        [DataMember]
        public string subjectRoomGroup { get; set; }
    }

    public static class JsonTTRoomRequirementExtensions
    {
        public static JsonTTRoomRequirement ToJson(this ITTRoomRequirement roomRequirement)
        {
            JsonTTRoomRequirement jsonRoomRequirement = new JsonTTRoomRequirement();
            // ttlid carries the Id of the requirement's lesson, which is the same value a
            // JsonTTLesson exports as id.
            jsonRoomRequirement.ttlid = roomRequirement.Lesson.Id;
            // Each room reference is optional; a missing one becomes null in the JSON instead of
            // throwing.
            jsonRoomRequirement.homeRoom = roomRequirement.HomeRoom?.Name;
            jsonRoomRequirement.homeRoomGroup = roomRequirement.HomeRoomGroup?.Name;
            jsonRoomRequirement.subjectRoom = roomRequirement.SubjectRoom?.Name;
            jsonRoomRequirement.subjectRoomGroup = roomRequirement.SubjectRoomGroup?.Name;
            return jsonRoomRequirement;
        }
    }
}
