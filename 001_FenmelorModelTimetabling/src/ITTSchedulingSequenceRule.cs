using System.Collections.Generic;
using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Timetabling
{
	/// <summary>
	/// How the scheduling units of a sequence rule are placed relative to each other.
	/// </summary>
	public enum SchedulingSequenceRuleType
	{
		Compact,    // Place these scheduling units one directly after the other (with no time in between).  
		Scattered,  // Place some curricular lesson in between these scheduling units.  
		Simultaneous, // Place all or some of the participating lessons at the same time.
		Calendar,   // The lessons for these scheduling units happen according to a calendar.
	}

	/// <summary>
	/// A named rule whose ordered list of scheduling units follows one sequencing type.
	/// </summary>
	public interface ITTSchedulingSequenceRule : IEntity
	{
		string Name { get; }
		IList<ITTSchedulingUnit> SchedulingUnits { get; }
		SchedulingSequenceRuleType Type { get; }
	}
}
