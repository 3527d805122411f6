/*
 * Reads a native time grid through fixed offsets into an ITTTimeGrid: id, name, slots, first
 * period slot, first weekday and lunch-break limits. The valid date range comes from the global
 * pDatum rather than from the grid itself. Equality and hashing use the short Id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Util;
using NodaTime;

namespace Fenmelor.MFC.DataModel
{
	public class TTTimeGridWrapper : TimeNativeWrapper, ITTTimeGrid
	{
		public virtual unsafe int Id => *(short*)((nint)NativeObject + 74);

		public virtual unsafe string Name => NetUtils.ConvertCStringToManaged((ATL.CStringW*)((nint)NativeObject + 68));

		public virtual unsafe DateRange ValidDateRange => NetUtils.ConvertDateRange(*(CBinDatum*)((nint)Module1.pDatum + 4), *(CBinDatum*)((nint)Module1.pDatum + 16));

		public virtual unsafe IReadOnlyList<TTTimeGridSlot> Slots
		{
			get
			{
				List<TTTimeGridSlot> list = new List<TTTimeGridSlot>();
				// Slots skip entry 0 because i starts at 1 with byte offset 108. An array count of
				// 5 yields 4 slots built from entries 1 to 4, and a count of 0 or 1 yields an
				// empty list.
				int i = 1;
				byte* val = (byte*)NativeObject + 24;
				if (1 < *(int*)(val + 8))
				{
					for (int num = 108; i < *(int*)(val + 8); num += 108, i++)
					{
						byte* val2 = (byte*)NativeObject + 24;
						if (num < 0 || i >= *(int*)(val2 + 8))
						{
							Module1.AfxThrowInvalidArgException();
						}
						// Each entry lies 108 bytes further from the array base pointer, which is
						// stored at offset 4 of the array header at NativeObject + 24.
						JeStw* zeiger = (JeStw*)(*(int*)(val2 + 4) + num);
						list.Add(NetUtils.ConvertJeStw(zeiger));
					}
				}
				return list;
			}
		}

		public virtual unsafe int FirstPeriodSlot => *(int*)((nint)NativeObject + 88);

		public virtual unsafe IsoDayOfWeek FirstDayOfWeek => NetUtils.GetIsoDayOfWeek(*(byte*)((nint)NativeObject + 156));

		public virtual unsafe int LunchBreakMinPeriod => *(int*)((nint)NativeObject + 116);

		public virtual unsafe int LunchBreakMaxPeriod => *(int*)((nint)NativeObject + 120);

		public virtual bool Valid => IsValid();

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Equals(object obj)
		{
			if (obj is ITTTimeGrid ttTimeGrid && ttTimeGrid.Id == Id)
			{
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			return Id;
		}

		public unsafe TTTimeGridWrapper(CZeit* pZeit, int DatenArt)
			: base(pZeit, 0, DatenArt)
		{
		}
	}
}
