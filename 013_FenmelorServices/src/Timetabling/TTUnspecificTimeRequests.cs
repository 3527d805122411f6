/*
 * Carries two settable sequences of unspecific requests, one of slot requests and one of
 * time-of-day requests.
 */
using System.Collections.Generic;
using Fenmelor.FrameworkExtensions;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.Services.Timetabling
{
	public sealed class TTUnspecificTimeRequests
	{
		public IEnumerable<ITTUnspecificSlotTimeRequest> UnspecificSlotTimeRequests { get; set; }
		public IEnumerable<ITTUnspecificTimeOfDayRequest> UnspecificTimeOfDayRequests { get; set; }
	}
}
