using System.Collections.Generic;
using System.Drawing;

namespace Fenmelor.Model.Administration
{
	/// <summary>
	/// A student group made by the program (for example for a timetable lesson whose group the
	/// administration data lacks). Its identity is its Name, as for the other implementations.
	/// </summary>
	public sealed class StudentGroup : IStudentGroup
	{
		public string Name { get; set; }
		public string LongName { get; set; }
		public Color? BackColor { get; set; }
		public Color? ForeColor { get; set; }
		public int SortKey { get; set; }
		public bool Printable { get; set; }
		public bool Marked { get; set; }
		public bool Valid { get; set; } = true;
		public HashSet<IClass> Classes { get; set; } = new HashSet<IClass>();
		IEnumerable<IClass> IStudentGroup.Classes => Classes;
		public HashSet<IStudent> Students { get; set; } = new HashSet<IStudent>();
		IEnumerable<IStudent> IStudentGroup.Students => Students;

		public override bool Equals(object obj) => obj is IStudentGroup other && Name == other.Name;

		public override int GetHashCode() => Name?.GetHashCode() ?? 0;

		public override string ToString() => Name;
	}
}
