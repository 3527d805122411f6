using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Fenmelor.FrameworkExtensions.Collections.Generic;
using Fenmelor.Model.Administration;
using Fenmelor.Notification;

namespace Fenmelor.Forms.LessonSync
{
    public partial class LessonSyncController
    {
        /// <summary>
        /// Keeps the view in step with the program: a lesson or teacher assignment made, changed or
        /// deleted elsewhere refreshes the difference of its lesson, a lesson selected elsewhere
        /// selects its difference, and a difference selected in the view selects its local lesson
        /// in the other windows.
        /// </summary>
        private void SubscribeNotifications()
        {
            var notifications = NotificationCenter.Instance.EntityNotifications.WithoutSender(this);
            Subscriptions = new List<IDisposable>
            {
                notifications.Where(n => n.Action == CausingAction.New || n.Action == CausingAction.Altered || n.Action == CausingAction.Deleted)
                    .Subscribe(n => LessonsOf(n).ForEach(UpdateLocalLesson)),
                notifications.Where(n => n.Action == CausingAction.Selected)
                    .Subscribe(n => LessonsOf(n).Take(1).ForEach(SelectLesson)),
                View.SelectedDifference.Where(difference => difference.LocalLesson != null)
                    .Subscribe(difference => NotificationCenter.Instance.EntityNotifications.Post(difference.LocalLesson, CausingAction.Selected, this))
            };
        }

        /// <summary>
        /// The lessons a notification is about: its lessons and the lessons of its teacher assignments.
        /// </summary>
        private static IEnumerable<Lesson> LessonsOf(EntityNotification notification)
        {
            return notification.Entities.OfType<Lesson>()
                .Concat(notification.Entities.OfType<LessonTeacherAssignment>().Select(assignment => assignment.Lesson))
                .Where(lesson => lesson != null).Distinct();
        }
    }
}
