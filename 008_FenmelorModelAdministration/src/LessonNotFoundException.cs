using System;

namespace Fenmelor.Model.Administration
{
	/// <summary>
	/// Thrown by Delete and Update when no lesson with the given Id exists.
	/// </summary>
	public sealed class LessonNotFoundException : Exception
	{
		public LessonNotFoundException() { }
	}
}
