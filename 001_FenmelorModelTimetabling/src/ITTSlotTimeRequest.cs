/*
 * A time request for one grid slot, weighted on the TimeRequestWeight scale.
 */
using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTSlotTimeRequest : IEntity
	{
		TTTimeGridSlot Slot { get; }
		TimeRequestWeight Weight { get; }
	}
}
