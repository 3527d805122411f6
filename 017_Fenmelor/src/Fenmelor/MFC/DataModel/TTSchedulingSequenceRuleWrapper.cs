/*
 * Adapts a lesson-sequence record to the timetabling rule interface. It translates the native
 * lesart code into a SchedulingSequenceRuleType, reports validity through the handle, and compares
 * rules by Name.
 */
using System;
using Fenmelor.Model;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.MFC.DataModel
{
    public class TTSchedulingSequenceRuleWrapper : SchedulingRuleElement, ITTSchedulingSequenceRule
    {
        public unsafe TTSchedulingSequenceRuleWrapper(CUntFolg* pUntFolg, int DatenArt) : base(pUntFolg, DatenArt) { }

        public unsafe virtual SchedulingSequenceRuleType Type
        {
            get
            {
                // Only these four lesart codes are accepted; any other value throws DataModelError
                // instead of giving a default, so callers must expect an exception when reading
                // Type.
                if (NativeObject->lesart == 49)
                {
                    return SchedulingSequenceRuleType.OneWeek;
                }
                if (NativeObject->lesart == 51)
                {
                    return SchedulingSequenceRuleType.Uniform;
                }
                if (NativeObject->lesart == 50)
                {
                    return SchedulingSequenceRuleType.Alternating;
                }
                if (NativeObject->lesart == 52)
                {
                    return SchedulingSequenceRuleType.RheinlandPfalz;
                }

                throw new DataModelError("Unknown lesson sequence type");
            }
        }

        public virtual bool Valid
        {
            get
            {
                // Relies on NativeLessonRuleHandle.IsValid for pointer and data-source checks.
                return IsValid();
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is ITTSchedulingSequenceRule)
            {
                // Matches any ITTSchedulingSequenceRule with the same Name, ordinal and
                // case-sensitive.
                if (((ITTSchedulingSequenceRule)obj).Name.Equals(Name))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
