using Fenmelor.Model;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.MFC.DataModel

{
    /// <summary>
    /// Data access object for scheduling sequence rule elements from MFC DocData.
    /// </summary>
    public class TTSchedulingSequenceRuleWrapperDao : ITTSchedulingSequenceRuleDao
    {
        /// <summary>
        /// Only a TTSchedulingSequenceRuleWrapper can be updated. Just the element is written back;
        /// no collection is refreshed afterwards.
        /// </summary>
        public unsafe void Update(ITTSchedulingSequenceRule sequence)
        {
            var wrapper = sequence as TTSchedulingSequenceRuleWrapper;
            if (wrapper == null) throw new DataModelError("Cannot update lesson sequence: Not a wrapper");
            NativeModule.UpdateNativeElement((CElement*)wrapper.NativeObject);
        }
    }
}
