/*
 * A lesson entity holding its date range, subject, student group, classes, sort key and text,
 * whose identity for Equals and hashing is its Id alone.
 */
using System.Collections.Generic;
using System.Linq;
using Fenmelor.FrameworkExtensions.Time;

namespace Fenmelor.Model.Administration
{
	public class Lesson : IEntity
	{
		#region Data

		public int Id { get; set; }
		public DateRange DateRange { get; set; }
		public ISubject Subject { get; set; }
		public IStudentGroup StudentGroup { get; set; }
		/// <summary>
		/// Starts empty rather than null, so ToString and code that enumerates the classes can run
		/// on a fresh lesson.
		/// </summary>
		public HashSet<IClass> Classes { get; set; } = new HashSet<IClass>();
		/// <summary>
		/// -1 until a DAO assigns a real sort key on Create.
		/// </summary>
		public int SortKey { get; set; } = -1;
		public string Text { get; set; }

		#endregion

		#region IEntity

		public bool Valid => true;

		#endregion

		#region Overrides

		public override string ToString()
		{
			return string.Format( "Id:{0}; S:{1}; SG:{2}; C:{3};", Id, Subject?.Name, StudentGroup?.Name, string.Join(",", Classes.Select(c => c.Name)));
		}

		public override bool Equals(object obj)
		{
			if (obj is Lesson lesson)
			{
				// Two lessons with the same Id are equal even when every other field differs; use
				// LessonContentComparer to compare contents.
				return lesson.Id.Equals(Id);
			}
			return false;
		}

		public override int GetHashCode()
		{
			return Id;
		}

		#endregion
	}
}
