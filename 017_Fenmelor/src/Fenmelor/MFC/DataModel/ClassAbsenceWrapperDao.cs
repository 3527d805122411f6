/*
 * Deletes a class absence by asserting that it is a native-backed wrapper, then passing its native
 * object to two native Module1 routines in a fixed order.
 */
using Fenmelor.Model.Administration;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel 
{
    public class ClassAbsenceWrapperDao : IClassAbsenceDao
    {        
        public virtual unsafe void Delete(IClassAbsence absence)
        {
            ClassAbsenceWrapper cAbsence = absence as ClassAbsenceWrapper;
            NetUtils.Assert(cAbsence != null, "Absence is not a class absence wrapper!");
                
            Module1.avme(Module1.pPresent, cAbsence.NativeObject, 15);
            
            Module1.avmd(cAbsence.NativeObject);
        }
    }
}
