/*
 * Data access for scheduling sequence rules: rules are created from a name, then passed back for
 * update or delete, and no single-rule lookup is offered.
 */
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTSchedulingSequenceRuleDao
	{
		IReadOnlyList<ITTSchedulingSequenceRule> GetAll();
		ITTSchedulingSequenceRule Create(string name);
		void Update(ITTSchedulingSequenceRule sequence);
		void Delete(ITTSchedulingSequenceRule sequence);
	}
}
