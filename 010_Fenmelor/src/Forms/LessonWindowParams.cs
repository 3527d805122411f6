/*
 * Carries a window name and three optional notification streams for lessons, teacher assignments
 * and timetable lessons; each stream may be null.
 */
using System;
using Fenmelor.Notification;

namespace Fenmelor.Forms
{
    public class LessonWindowParams
    {
        public string Name { get; set; } = "";
        public IObservable<EntityNotification>? LessonUpdates { get; set; }
        public IObservable<EntityNotification>? TeacherAssignmentUpdates { get; set; }
        public IObservable<EntityNotification>? TimetableLessonUpdates { get; set; }
    }
}
