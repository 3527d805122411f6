/*
 * Wraps a native period change and reads its Id as an int at offset 240 of the native object.
 * Equality and hashing rest on that Id alone, so any IPeriodChange with the same Id is equal, even
 * one over a different native object.
 */
using System.Runtime.InteropServices;

namespace Fenmelor.MFC.DataModel {

    public unsafe class PeriodChangeWrapper : Fenmelor.Util.PeriodChangeNativeWrapper, Model.Administration.IPeriodChange
    {
        private Model.Administration.Period m_changedPeriod;

        public virtual int Id => *(int*)((byte*)NativeObject + 240);

        public virtual Model.Administration.Period ChangedPeriod => m_changedPeriod;

        public virtual bool Valid => IsValid();

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj) 
        { 
            Model.Administration.IPeriodChange pc = obj as Model.Administration.IPeriodChange;
            if (pc != null) { if (pc.Id == Id) { return true; } }
            
            return false;
        }
        
        public override int GetHashCode() 
        { 
            return Id; 
        }
    }
}
