using System;
using System.Collections.Generic;
using System.Linq;
using Fenmelor.Model.Administration;

namespace Fenmelor.Services.Administration.LessonSync {
	/// <summary>
	/// Action to create a local lesson from a lesson which only exists remotely (RemoteSchool).
	/// </summary>
	public sealed class CreateLocalLessonAction : ISyncAction {
		/// <summary>
		/// Holds the remote lesson and its assignments until Apply writes them locally.
		/// </summary>
		private ILessonService _lessonService;
		private Timetabling.ITTLessonService _ttLessonService;
		private Lesson _lesson;
		private IEnumerable<LessonTeacherAssignment> _teacherAssignments;

		/// <summary>
		/// Creates the action.
		/// </summary>
		/// <param name="remoteLessonPair">KeyValuePair consisting of lesson and its teacher assignments.
		/// Must be from the remote school.</param>
		/// <param name="localLessonService">The local lesson service to use to create the local lesson.</param>
		/// <param name="localTTLessonService">The local timetabling lesson service to use to create the corresponding
		/// timetabling lessons. </param>
		public CreateLocalLessonAction(KeyValuePair<Lesson, List<LessonTeacherAssignment>> remoteLessonPair,
			ILessonService localLessonService, Timetabling.ITTLessonService localTTLessonService) {
			this._lesson = remoteLessonPair.Key;
			this._teacherAssignments = remoteLessonPair.Value;
			_lessonService = localLessonService;
			_ttLessonService = localTTLessonService;
		}

		public ActionType Type { get { return ActionType.TakeRemote; } }

		public string Title { get { return "Lehrveranstaltung übernehmen"; } }

		public string Description {
			get {
				return "Die Lehrveranstaltung existiert in Untis nicht und wird neu angelegt. Es werden außerdem dazu passende Unterrichte erzeugt.";
			}
		}

		/// <summary>
		/// The steps run in order: lesson, assignments, then timetable lessons. There is no
		/// rollback, so if a later step throws, the earlier ones stay applied.
		/// </summary>
		public void Apply() {
			var lesson = _lessonService.CreateLesson(_lesson);
			foreach (var assignment in _teacherAssignments) {
				_lessonService.CreateTeacherAssignment(assignment);
			}
			// Timetable lessons are built from the lesson the local service returned, not from the
			// remote object.
			_ttLessonService.CreateLessonsForAdminLesson(lesson);
		}
	}

	/// <summary>
	/// Action to delete a local lesson.
	/// </summary>
	public sealed class DeleteLocalLessonAction : ISyncAction {
		private ILessonService _lessonService;
		private Lesson _lesson;
		private IEnumerable<LessonTeacherAssignment> _teacherAssignments;

		public DeleteLocalLessonAction(KeyValuePair<Lesson, List<LessonTeacherAssignment>> localLessonPair, ILessonService localLessonService) {
			this._lesson = localLessonPair.Key;
			this._teacherAssignments = localLessonPair.Value;
			_lessonService = localLessonService;
		}

		public ActionType Type { get { return ActionType.DeleteLocal; } }

		public string Title { get { return "Lehrveranstaltung löschen"; } }

		public string Description {
			get {
				return "Die Lehrveranstaltung wird in Untis gelöscht. Es werden dabei gegebenfalls dazugehörige Unterrichte gelöscht.";
			}
		}

		/// <summary>
		/// Removes the timetable lessons, then unlinks what remains, deletes the teacher
		/// assignments and finally the lesson.
		/// </summary>
		public void Apply() {
			_lessonService.DeleteLessonAndTimetableLessons(_lesson);
		}
	}

	/// <summary>
	/// LessonDifference.
	/// For database synchronization. Represents a difference of a lesson between the remote and the local
	/// timetable database together with the actions available to resolve it.
	/// </summary>
	public class LessonDifference {
		public int Id { get; set; }

		public Lesson LocalLesson { get; set; }
		public Lesson RemoteLesson { get; set; }

		/// <summary>
		/// Both assignment lists default to empty, so they can be enumerated without null checks.
		/// </summary>
		public IEnumerable<LessonTeacherAssignment> LocalTeacherAssignments { get; set; } = Enumerable.Empty<LessonTeacherAssignment>();
		public IEnumerable<LessonTeacherAssignment> RemoteTeacherAssignments { get; set; } = Enumerable.Empty<LessonTeacherAssignment>();

		public bool Equal { get; set; }
		public bool Deleted { get; set; }

		/// <summary>
		/// Null when no action is preselected. Actions defaults to empty.
		/// </summary>
		public ISyncAction DefaultActionOrNull { get; set; }
		public IEnumerable<ISyncAction> Actions { get; set; } = Enumerable.Empty<ISyncAction>();
	}
}
