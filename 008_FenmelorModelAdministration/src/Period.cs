using System.Collections.Generic;
using Fenmelor.FrameworkExtensions.Time;

namespace Fenmelor.Model.Administration
{
	/// <summary>
	/// One meeting of a lesson: when it takes place, with which subject, rooms, classes and
	/// teachers, and the changes applied to it so far.
	/// </summary>
	public class Period
	{
		public Lesson Lesson { get; set; }
		public DateTimeRange Time { get; set; }
		public ISubject Subject { get; set; }
		public HashSet<IRoom> Rooms { get; set; } = new HashSet<IRoom>();
		public HashSet<IClass> Classes { get; set; } = new HashSet<IClass>();
		public HashSet<ITeacher> Teachers { get; set; } = new HashSet<ITeacher>();
		public List<IPeriodChange> Changes { get; set; } = new List<IPeriodChange>();
	}
}
