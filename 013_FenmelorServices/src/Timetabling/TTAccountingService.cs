/*
 * Holds an ITTAccountingService instance that callers must assign themselves.
 */
using Fenmelor.Model.Timetabling;
using Fenmelor.Notification;

namespace Fenmelor.Services.Timetabling
{
	public sealed class TTAccountingService
	{
		public static ITTAccountingService Instance { get; set; }
	}
}
