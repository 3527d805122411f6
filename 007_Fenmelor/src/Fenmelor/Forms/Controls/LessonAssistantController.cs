/*
 * Supplies the lesson assistant view with planning statistics and keeps local lists of teachers,
 * classes, subjects, scheduling units and lesson tables in step with entity notifications. The
 * constructor subscribes right away. A New, Altered or Deleted notification for those five types
 * updates the matching list and then pushes fresh figures to View through UpdateView. A
 * ReductionChanged custom notification refreshes the view without touching the lists. Some figures
 * are counted here from the lists, while others come from the calculation engine. Dispose ends the
 * subscriptions, and the Help and OpenWindowGroup events pass a section's request on to whoever
 * handles it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fenmelor.DataModel;
using Fenmelor.Notification;

namespace Fenmelor.Forms.Controls
{
    public class LessonAssistantController : IDisposable
    {
        public ILessonAssistantCalculationEngine Engine { get; set; }
        public LessonAssistantView View { get; set; }
        /// <summary>
        /// The lists start empty and are filled either by whoever creates the controller or by New
        /// notifications. The counting methods in this class read these lists.
        /// </summary>
        public List<ITeacher> Teachers { get; set; }
        public List<IClass> Classes { get; set; }
        public List<ISubject> Subjects { get; set; }
        public List<ISchedulingUnit> Lessons { get; set; }
        public List<ILessonsTable> LessonTables { get; set; }
        /// <summary>
        /// Holds every notification subscription so Dispose and UnsubscribeNotifications can end
        /// them. It is created by SubscribeNotifications.
        /// </summary>
        private List<IDisposable> m_subscriptions;

        public LessonAssistantController(ILessonAssistantCalculationEngine engine)
        {
            Engine = engine;
            Classes = new List<IClass>();
            Teachers = new List<ITeacher>();
            Subjects = new List<ISubject>();
            LessonTables = new List<ILessonsTable>();
            Lessons = new List<ISchedulingUnit>();

            // Because subscribing happens here, notifications can arrive as soon as construction
            // ends. View has to be assigned by then, since each handled notification calls
            // UpdateView.
            SubscribeNotifications();
        }

        /// <summary>
        /// Layout stays suspended while all twelve view properties are set and is resumed before
        /// Refresh, so the view is laid out and repainted with the complete set of figures.
        /// </summary>
        public void UpdateView()
        {
            View.SuspendLayout();
            // The first two values are computed from this controller's lists; the remaining ones
            // are taken from Engine.
            View.UntOhneLehrerPercent = GetLessonsWithoutTeacherPercent();
            View.Lehrer = GetTeacherCount();
            View.SollErfuellt = Engine.GetTeacherWhichReachTargetCount();
            View.SollErfuelltPercent = Engine.GetTeacherWhichReachTargetPercent();
            View.UnterSoll = Engine.GetUnderemployedTeacherCount();
            View.UeberSoll = Engine.GetOveremployedTeacherCount();
            View.AnrechnungenTotal = Engine.GetTotalReductions();
            View.AnrechnungenCount = Engine.GetReductionCount();
            View.LehrerVorschlagFaecher = Engine.GetTeacherSuggestionSubjectsCount();
            View.LehrerVorschlagStunden = Engine.GetTeacherSuggestionPeriodsCount();
            View.Unterrichtsvorschlag = Engine.GetLessonSuggestionTeachersCount();
            View.FachEngpaesse = Engine.GetSubjectShortageCount();
            View.ResumeLayout();
            View.Refresh();
        }

        public int GetTeacherCount()
        {
            return Teachers.Count;
        }

        public int GetLessonCount()
        {
            return Lessons.Count;
        }

        /// <summary>
        /// A lesson counts once if any of its teachers is null or a question-mark teacher; break
        /// stops at the first such teacher. A lesson whose GetTeachers yields nothing is not
        /// counted.
        /// </summary>
        public int GetLessonWithoutTeacherCount()
        {
            var lessonsWithoutTeacher = 0;

            foreach (var lesson in this.Lessons)
            {
                foreach (var teacher in lesson.GetTeachers())
                {
                    if (teacher == null || teacher.IsQuestionMarkTeacher)
                    {
                        lessonsWithoutTeacher++;
                        break;
                    }
                }
            }

            return lessonsWithoutTeacher;
        }

        /// <summary>
        /// Decimal arithmetic avoids integer division, and the result is rounded up: 1 of 3 lessons
        /// gives 33.33 and returns 34. With no lessons the result is 0 rather than a division by
        /// zero.
        /// </summary>
        public int GetLessonsWithoutTeacherPercent()
        {
            decimal lessonWithoutTeacherCount = GetLessonWithoutTeacherCount();
            decimal lessonCount = GetLessonCount();
            decimal base100;

            base100 = 0;

            if (lessonCount > 0)
            {
                base100 = (lessonWithoutTeacherCount/lessonCount)*100;
            }

            return Convert.ToInt32(Math.Ceiling(base100));
        }

        /// <summary>
        /// Uses an exact comparison, so a teacher counts only when WeeklyTarget is exactly 0.0.
        /// </summary>
        public int GetTeacherWithoutTargetCount()
        {
            var teacherWithoutTarget = 0;

            foreach (var teacher in Teachers)
            {
                if (teacher.WeeklyTarget == 0.0)
                {
                    teacherWithoutTarget++;
                }
            }

            return teacherWithoutTarget;
        }

        /// <summary>
        /// Same test as GetTeacherWithoutTargetCount, but returns the matching teachers in list
        /// order.
        /// </summary>
        public List<ITeacher> GetTeacherWithoutTarget()
        {
            var teacherWithoutTarget = new List<ITeacher>();

            foreach (var teacher in Teachers)
            {
                if (teacher.WeeklyTarget == 0.0)
                {
                    teacherWithoutTarget.Add(teacher);
                }
            }

            return teacherWithoutTarget;
        }

        public int GetLessonTableCount()
        {
            return LessonTables.Count;
        }

        /// <summary>
        /// This and the following getters pass Engine's results through unchanged.
        /// </summary>
        public int GetTeacherSuggestionSubjectsCount()
        {
            return Engine.GetTeacherSuggestionSubjectsCount();
        }

        public int GetTeacherSuggestionPeriodsCount()
        {
            return Engine.GetTeacherSuggestionPeriodsCount();
        }

        public int GetLessonSuggestionTeachersCount()
        {
            return Engine.GetLessonSuggestionTeachersCount();
        }

        public int GetSubjectShortageCount()
        {
            return Engine.GetSubjectShortageCount();
        }

        public List<ISubject> GetSubjectShortageSubjects()
        {
            return Engine.GetSubjectShortageSubjects();
        }

        /// <summary>
        /// Disposes each subscription but leaves the entries in the list; UnsubscribeNotifications
        /// does the same and also clears it.
        /// </summary>
        public void Dispose()
        {
            foreach (var subscription in m_subscriptions)
            {
                subscription.Dispose();
            }
        }

        /// <summary>
        /// Starts a fresh subscription list, then registers entity notifications for the five
        /// tracked types plus the ReductionChanged custom notification.
        /// </summary>
        public void SubscribeNotifications()
        {
            m_subscriptions = new List<IDisposable>();

            SubscribeNotificationsForType(typeof(ITeacher));
            SubscribeNotificationsForType(typeof(IClass));
            SubscribeNotificationsForType(typeof(ISubject));
            SubscribeNotificationsForType(typeof(ISchedulingUnit));
            SubscribeNotificationsForType(typeof(ILessonsTable));

            m_subscriptions.Add(
                NotificationCenter.Instance.CustomNotifications.WithName("ReductionChanged")
                    .Subscribe<CustomNotification>(notification => { OnCustomNotification(notification); }));
        }

        /// <summary>
        /// Routes every entity notification of the given type to OnNotification.
        /// </summary>
        public void SubscribeNotificationsForType(Type type)
        {
            m_subscriptions.Add(
                NotificationCenter.Instance.EntityNotifications.WithType(type)
                    .Subscribe<EntityNotification>(notification => { OnNotification(notification); }));
        }

        public void UnsubscribeNotifications()
        {
            foreach (var subscription in m_subscriptions)
            {
                subscription.Dispose();
            }
            m_subscriptions.Clear();
        }

        private void OnCustomNotification(CustomNotification notification)
        {
            UpdateView();
        }

        /// <summary>
        /// Entity is cast with as, so an object that is not an IEntity arrives as null. It then
        /// matches none of the type checks, leaves the lists unchanged, and the view is still
        /// updated. Actions other than Altered, Deleted and New do nothing.
        /// </summary>
        private void OnNotification(EntityNotification notification)
        {
            if (notification.Action == CausingAction.Altered)
            {
                AlterEntity(notification.Entity as IEntity);
                UpdateView();
            }
            else if (notification.Action == CausingAction.Deleted)
            {
                DeleteEntity(notification.Entity as IEntity);
                UpdateView();
            }
            else if (notification.Action == CausingAction.New)
            {
                CreateEntity(notification.Entity as IEntity);
                UpdateView();
            }
        }

        /// <summary>
        /// The type tests run in order, so an entity implementing several tracked interfaces is
        /// handled only in the first matching list. CreateEntity and DeleteEntity use the same
        /// order.
        /// </summary>
        private void AlterEntity(IEntity entity)
        {
            if (entity is IClass)
            {
                Alter(Classes, entity);
            }
            else if (entity is ITeacher)
            {
                Alter(Teachers, entity);
            }
            else if (entity is ISubject)
            {
                Alter(Subjects, entity);
            }
            else if (entity is ISchedulingUnit)
            {
                Alter(Lessons, entity);
            }
            else if (entity is ILessonsTable)
            {
                Alter(LessonTables, entity);
            }
        }

        private void CreateEntity(IEntity entity)
        {
            if (entity is IClass)
            {
                Create(Classes, entity);
            }
            else if (entity is ITeacher)
            {
                Create(Teachers, entity);
            }
            else if (entity is ISubject)
            {
                Create(Subjects, entity);
            }
            else if (entity is ISchedulingUnit)
            {
                Create(Lessons, entity);
            }
            else if (entity is ILessonsTable)
            {
                Create(LessonTables, entity);
            }
        }

        private void DeleteEntity(IEntity entity)
        {
            if (entity is IClass)
            {
                Delete(Classes, entity);
            }
            else if (entity is ITeacher)
            {
                Delete(Teachers, entity);
            }
            else if (entity is ISubject)
            {
                Delete(Subjects, entity);
            }
            else if (entity is ISchedulingUnit)
            {
                Delete(Lessons, entity);
            }
            else if (entity is ILessonsTable)
            {
                Delete(LessonTables, entity);
            }
        }

        /// <summary>
        /// The lists arrive as non-generic IList; the callers' type checks make sure the entity
        /// fits the list's element type. Deleting an entity that is not present does nothing.
        /// </summary>
        private void Delete(IList list, IEntity entity)
        {
            if (list.Contains(entity))
            {
                list.Remove(entity);
            }
        }

        /// <summary>
        /// Skips entities that are already present, so repeated New notifications do not create
        /// duplicates.
        /// </summary>
        private void Create(IList list, IEntity entity)
        {
            if (!list.Contains(entity))
            {
                list.Add(entity);
            }
        }

        /// <summary>
        /// Only entities already tracked are refreshed; removing and re-adding moves the entity to
        /// the end of its list. An Altered notification for an untracked entity changes nothing.
        /// </summary>
        private void Alter(IList list, IEntity entity)
        {
            if (list.Contains(entity))
            {
                Delete(list, entity);
                Create(list, entity);
            }
        }

        public event HelpEventHandler Help;

        public event OpenWindowGroupEventHandler OpenWindowGroup;

        /// <summary>
        /// Raises Help only when a handler is attached, passing along the section the request came
        /// from.
        /// </summary>
        public void InvokeHelp(LessonAssistantSection section)
        {
            if (Help != null)
            {
                var args = new HelpEventArgs();
                args.Section = section;
                Help(this, args);
            }
        }

        /// <summary>
        /// Raises OpenWindowGroup the same way, only when a handler is attached.
        /// </summary>
        public void InvokeWindowGroup(LessonAssistantSection section)
        {
            if (OpenWindowGroup != null)
            {
                var args = new OpenWindowGroupEventArgs();
                args.Section = section;
                OpenWindowGroup(this, args);
            }
        }

        public delegate void HelpEventHandler(object sender, HelpEventArgs e);

        public delegate void OpenWindowGroupEventHandler(object sender, OpenWindowGroupEventArgs e);

        /// <summary>
        /// Carries which assistant section asked for help; OpenWindowGroupEventArgs does the same
        /// for window group requests.
        /// </summary>
        public class HelpEventArgs : EventArgs
        {
            public LessonAssistantSection Section { get; set; }
        }

        public class OpenWindowGroupEventArgs : EventArgs
        {
            public LessonAssistantSection Section { get; set; }
        }
    }
}
