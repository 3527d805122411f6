/*
 * Sync action that replaces a local lesson with the remote version. The constructor captures the
 * remote lesson, its teacher assignments and the local lesson and timetable-lesson services. Apply
 * finds the local lesson by the remote lesson's id and, if found, deletes it together with its
 * timetable lessons and recreates the lesson from the remote data. It then recreates each
 * assignment and last generates timetable lessons for the new lesson. If no local lesson has that
 * id, Apply does nothing.
 */
using Fenmelor.Model.Administration;
using Fenmelor.Services.Timetabling;
using System;
using System.Collections.Generic;

namespace Fenmelor.Services.Administration.LessonSync
{
    public sealed class ReplaceLocalLessonAction : ISyncAction
    {
        private Lesson _remoteLesson;
        private IEnumerable<LessonTeacherAssignment> _remoteTeacherAssignments;
        private ILessonService _lessonService;
        private ITTLessonService _ttLessonService;

        public ReplaceLocalLessonAction(KeyValuePair<Lesson, List<LessonTeacherAssignment>> remoteLessonPair,
            ILessonService localLessonService, ITTLessonService localTTLessonService)
        {
            _remoteLesson = remoteLessonPair.Key;
            _remoteTeacherAssignments = remoteLessonPair.Value;
            _lessonService = localLessonService;
            _ttLessonService = localTTLessonService;
        }

        public ActionType Type { get { return ActionType.ChangeLocal; } }
        /// <summary>
        /// The title and description are user-facing German text.
        /// </summary>
        public string Title { get { return "Lehrveranstaltung ersetzen"; } }
        public string Description { get
        {
            return "Die Lehrveranstaltung in Untis durch die neue Lehrveranstaltung ersetzen. "
                + "Es werden dabei gegebenfalls dazugehörige Unterrichte neu angelegt.";
        } }

        public void Apply()
        {
            // Find local lesson via id, since there may have been changed the params
            Lesson localLesson = _lessonService.GetLessonById(this._remoteLesson.Id);

            // The old timetable lessons are removed first because the last step generates fresh
            // ones for the new lesson.
            if (localLesson != null)
            {
                // Delete local data. This includes Lessons and TimetableLessons
                _lessonService.DeleteLessonAndTimetableLessons(localLesson);

                // Create new lesson
                Lesson newLesson = _lessonService.CreateLesson(this._remoteLesson);

                // Create assignments
                foreach (LessonTeacherAssignment assignment in this._remoteTeacherAssignments)
                {
                    _lessonService.CreateTeacherAssignment(assignment);
                }

                // Create corresponding TTLessons
                _ttLessonService.CreateLessonsForAdminLesson(newLesson);
            }
        }
    }
}
