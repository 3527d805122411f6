using System;
using System.Collections.Generic;
using System.Linq;
using Fenmelor.Model.Administration;
using Fenmelor.Services.Administration;
using Fenmelor.Services.Administration.LessonSync;
using NodaTime;

namespace Fenmelor.Forms.LessonSync
{
    /// <summary>
    /// Required dependency for LessonSyncController.
    /// </summary>
    public class LessonSyncControllerParams
    {
        /// <summary>
        /// Service views
        /// </summary>
        public ILessonSyncService LessonSyncService
        {
            get; set;
        }

        public ILessonService LessonService
        {
            get; set;
        }

        /// <summary>
        /// LessonSyncView
        /// </summary>
        public ILessonSyncView View
        {
            get;
            set;
        }

        /// <summary>
        /// Lessons acquired from web untis alongside their teacher assigned.
        /// </summary>
        public Dictionary<Lesson, List<LessonTeacherAssignment>> RemoteLessons
        {
            // These are compared with the local data on every populate, so this must be set before
            // Init.
            get;
            set;
        }

        /// <summary>
        /// The starting date for the lessons.
        /// </summary>
        public LocalDate StartDate
        {
            // Passed to the sync service to choose which local lessons are compared.
            get;
            set;
        }
    }

    public partial class LessonSyncController : IDisposable
    {

        #region Properties

        /// <summary>
        /// LessonSynchronization service provides all the db data and control methodologies.
        /// </summary>
        public ILessonSyncService SyncService
        {
            get;
            private set;
        }

        public ILessonService LessonService
        {
            get;
            private set;
        }

        /// <summary>
        /// The view that this controller directs.
        /// </summary>
        public ILessonSyncView View
        {
            get;
            private set;
        }

        /// <summary>
        /// The starting date for the lessons (local database).
        /// </summary>
        public LocalDate StartDate
        {
            get;
            private set;
        }

        /// <summary>
        /// The current set of LessonDifferences as calculated by the Lesson Synchronization service.
        /// </summary>
        public List<LessonDifference> LessonDifferences
        {
            // Replaced with a new list on each populate rather than changed in place.
            get; private set;
        }

        /// <summary>
        /// The lessons acquired from WebUntis server and their respective teacher assignments.
        /// </summary>
        public Dictionary<Lesson, List<LessonTeacherAssignment>> RemoteLessons
        {
            get; set;
        }

        /// <summary>
        /// A collection of the active event subscriptions, used primarily for clean up.
        /// </summary>
        private List<IDisposable> Subscriptions
        {
            get; set;
        }

        #endregion
        #region Constructors

        /// <summary>
        /// LessonSyncController controls the transfer of data between a form or view and the LessonSynchronizationService. It also notifies the view of changes.
        /// </summary>
        /// <param name="parameters">Provide all the requirements for the controller constuctor</param>
        public LessonSyncController(LessonSyncControllerParams parameters)
        {
            // Starts empty so that UpdateLocalLesson and SelectLesson find no match and do nothing
            // until PopulateLessonSyncDifferences has run.
            LessonDifferences = new List<LessonDifference>();
            // Empty until Init subscribes, so Dispose before Init has nothing to release.
            Subscriptions = new List<IDisposable>();

            View = parameters.View;
            SyncService = parameters.LessonSyncService;
            LessonService = parameters.LessonService;

            StartDate = parameters.StartDate;

            // The caller's dictionary is kept by reference, so changes the caller makes to it show
            // up at the next PopulateLessonSyncDifferences.
            RemoteLessons = parameters.RemoteLessons;
        }

        #endregion
        #region First sequential method calls for the Controller

        /// <summary>
        /// This method must be called after a few configurations are set in place from the View and its controls.
        /// Since this controller's initial data and UI depends heavily on local and remote serialization.
        /// </summary>
        public void Init()
        {
            // Populate the grid with data
            PopulateLessonSyncDifferences();
            // Differences are loaded before notifications are subscribed, so the handlers that
            // search LessonDifferences by local lesson always have a list to search.
            SubscribeNotifications();
        }

        public void UnsubscribeNotifications()
        {
            // Each subscription is disposed and the list is then cleared, so a second call
            // disposes nothing twice.
            foreach (var subscription in Subscriptions)
            {
                subscription.Dispose();
            }
            Subscriptions.Clear();
        }

        #endregion
        #region Private methods for Controller
        /*
         * These method are executed by Subscribed events (Notifications). 
         */
        private void UpdateLocalLesson(Lesson lesson)
        {
            // Only the first difference whose local lesson equals this one is used. With no match
            // the call does nothing.
            var difference = LessonDifferences.Where(diff => lesson.Equals(diff.LocalLesson)).FirstOrDefault();

            if (difference != null)
            {
                View.UpdateLessonDifference(SyncService.UpdateDifference(difference));
            }
        }

        private void SelectLesson(Lesson lesson)
        {
            var difference = LessonDifferences.Where(diff => lesson.Equals(diff.LocalLesson)).FirstOrDefault();

            if (difference != null)
            {
                // The view selects by difference Id rather than by lesson.
                View.SelectLessonDifferenceById(difference.Id);
            }
        }
        #endregion

        /// <summary>
        /// Calls the LessonSynchronizationService for data retrieval and updates the view.
        /// </summary>
        public void PopulateLessonSyncDifferences()
        {
            // Local data related to the lessons
            var localData = SyncService.GetLocalLessonDataForWebUntis(StartDate).ToDictionary(c => c.Lesson, c=> c.TeacherAssignments);

            // The local data is keyed by Lesson, so the ToDictionary above throws if two local
            // entries have equal lessons. The remote side is keyed the same way.
            var differenceSet = SyncService.CreateDifferenceSet(localData, RemoteLessons);

            LessonService.GetAllLessons();
            // Storage of the difference data
            LessonDifferences = differenceSet.ToList();

            // Update the View
            View.PopulateLessonGrid(LessonDifferences);
        }

        /// <summary>
        /// Callers should use the returned difference, since the service produces the refreshed
        /// state.
        /// </summary>
        public LessonDifference UpdateLessonDifference(LessonDifference difference)
        {
            return SyncService.UpdateDifference(difference);
        }

        public void ApplyAction(ISyncAction action, LessonDifference difference)
        {
            // The action controls stay disabled through apply and refresh. If ApplySyncAction or
            // the refresh throws, they are not enabled again.
            View.DisableDifferenceAction(difference);

            // Apply the action
            SyncService.ApplySyncAction(action);

            // Refresh the difference
            var refreshedDifference = UpdateLessonDifference(difference);

            // Update the View
            View.UpdateLessonDifference(refreshedDifference);
            View.EnableDifferenceAction(difference);
        }

        public IEnumerable<LessonTeacherAssignment> GetTeacherAssignmentsByLesson(Lesson lesson)
        {
            return LessonService.GetTeacherAssignmentsByLesson(lesson);
        }

        public void Dispose()
        {
            // Only notification subscriptions are released here. The view and the services are
            // left alone.
            UnsubscribeNotifications();
        }
    }
}
