/*
 * Declares read-only access to scheduling sequence rules, either all of them or only those of one
 * rule type.
 */
using System.Collections.Generic;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.Services.Timetabling
{
    public interface ITTSchedulingSequenceRuleService
    {
        IReadOnlyList<ITTSchedulingSequenceRule> GetAllTTSchedulingSequenceRules();

        IReadOnlyList<ITTSchedulingSequenceRule> GetAllTTSchedulingSequenceRulesByType(SchedulingSequenceRuleType type);
    }
}
