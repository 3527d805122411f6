using Fenmelor.FrameworkExtensions.Time;

namespace Fenmelor.Model.Administration
{
	/// <summary>A school year: the days from its first to its last day.</summary>
	public class SchoolYear
	{
		public DateRange DateRange { get; set; }
	}

	/// <summary>The school the data source belongs to.</summary>
	public class SchoolInfo
	{
	}
}
