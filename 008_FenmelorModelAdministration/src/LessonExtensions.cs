using System.Linq;

namespace Fenmelor.Model.Administration
{
	public static class LessonExtensions
	{
		/// <summary>
		/// The identity hash of subject, student group and classes, built as ITTLesson.IdentityHash
		/// builds it, so an admin lesson is found by the hash of its timetable lessons.
		/// </summary>
		public static int IdentityHash(this Lesson lesson)
		{
			var str = "SG" + lesson.Subject?.Name;
			if (lesson.StudentGroup != null)
				str += lesson.StudentGroup.Name;
			else
				str += string.Concat(lesson.Classes.OrderBy(c => c.Name, System.StringComparer.Ordinal).Select(c => "CL" + c.Name));
			return str.GetHashCode();
		}
	}
}
