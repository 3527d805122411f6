namespace Fenmelor.Model.Administration
{
	/// <summary>
	/// Describes substitution of a class
	/// </summary>
	public sealed class ClassSubstitution
	{
		/// <summary>
		/// A null value leaves that side of the substitution unapplied.
		/// </summary>
		public IClass NewClass { get; set; }
		public IClass ReplacedClass { get; set; }
		public IClassAbsence Absence { get; set; }
	}
}
