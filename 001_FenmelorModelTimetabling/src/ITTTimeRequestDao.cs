/*
 * Fetches a teacher's four kinds of time request: fixed slot, week time, a count within a
 * slot-of-day range, and a count at a time of day.
 */
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTTimeRequestDao
	{
		IEnumerable<ITTSlotTimeRequest> GetSlotTimeRequestsByTeacher(ITTTeacher teacher);
		IEnumerable<ITTWeekTimeRequest> GetWeekTimeRequestsByTeacher(ITTTeacher teacher);
		IEnumerable<ITTUnspecificSlotTimeRequest> GetUnspecificSlotTimeRequestsByTeacher(ITTTeacher teacher);
		IEnumerable<ITTUnspecificTimeOfDayRequest> GetUnspecificTimeOfDayRequestsByTeacher(ITTTeacher teacher);
	}
}
