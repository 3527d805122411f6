using System;

namespace Fenmelor.Model.Administration
{
	/// <summary>
	/// Lesson teacher assignment could not be found.
	/// </summary>
	public sealed class LessonTeacherAssignmentNotFoundException : Exception
	{
		/// <summary>
		/// Thrown by Delete and Update when no assignment with the given Id exists under the
		/// lesson.
		/// </summary>
		public LessonTeacherAssignmentNotFoundException() { }
	}
}
