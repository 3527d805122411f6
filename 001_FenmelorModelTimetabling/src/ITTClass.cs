/*
 * Describes a timetable class entity with a settable Id, its department, class level, lessons
 * table, class teachers, home room or room group, and a WebUntis exclusion flag.
 */
using System.Collections.Generic;
using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Timetabling
{
    public interface ITTClass : IEntity, IElement
    {
        int Id { get; set; }

        ITTDepartment Department { get; }
        int ClassLevel { get; }
        ITTLessonsTable LessonsTable { get; }
        IEnumerable<ITTTeacher> ClassTeachers { get; }
        ITTRoom HomeRoom { get; }
        ITTRoomGroup HomeRoomGroup { get; }
        bool WebUntisExcludeCentral { get; set; }
    }
}
