/*
 * Deletes a room absence by passing its native object to Module1.avme, together with pPresent and
 * 16, and then to Module1.avmd.
 */
using Fenmelor.Model.Administration;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
	public class RoomAbsenceWrapperDao : IRoomAbsenceDao
    {
		public unsafe virtual void Delete(IRoomAbsence absence)
		{
			RoomAbsenceWrapper roomAbsenceWrapper = absence as RoomAbsenceWrapper;
			bool condition;
			if (roomAbsenceWrapper == null)
			{
				condition = false;
			}
			else
			{
				condition = true;
			}
			bool num = condition;
			// The assertion receives false when the absence is null or is not a
			// RoomAbsenceWrapper.
			NetUtils.Assert(num,"Absence is not a wrapper type!");
			Module1.avme(Module1.pPresent, roomAbsenceWrapper.NativeObject, 16);
			Module1.avmd(roomAbsenceWrapper.NativeObject);
        }
    }
}
