/*
 * Deletes a teacher absence by unwrapping its native object, announcing the change to the
 * document, then removing it natively.
 */
using System.Windows.Forms;
using Fenmelor.Model.Administration;
using Fenmelor.MFC.DataModel;
using Fenmelor.Util;
using NodaTime;

namespace Fenmelor.MFC.DataModel
{
	public class TeacherAbsenceWrapperDao: ITeacherAbsenceDao
	{
		public virtual void Delete(ITeacherAbsence absence)
		{
			TeacherAbsenceWrapper absenceWrapper = absence as TeacherAbsenceWrapper;
			NetUtils.Assert(absenceWrapper != null, "Absence is not a wrapper type!");
			
			unsafe
			{
				// The notification is sent before DeleteAbsence, while the native object handed to
				// it has not yet been deleted.
				Module1.NotifyDocumentChange(Module1.pPresent, absenceWrapper.NativeObject, 17);
				Module1.DeleteAbsence(absenceWrapper.NativeObject);
			}
		}
		
	}
}
