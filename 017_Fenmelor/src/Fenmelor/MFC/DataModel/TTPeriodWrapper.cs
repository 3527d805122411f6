/*
 * Represents one period of a native scheduling unit. It pairs the period's time record, held by
 * NativeTimeWrapper, with the unit pointer in m_pUnt. Id finds the period's position in the unit's
 * array of period records and adds a scaled value read from the unit. Slot, DateScheme and the
 * lock flags read the time record. ElementsPerLesson maps each lesson of the unit to the rooms it
 * holds in this period. Equals and GetHashCode both depend on Id.
 */
using System;
using System.Collections.Generic;
using Serilog;
using NodaTime;
using Fenmelor.Util;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.MFC.Services;
using static Module1;

namespace Fenmelor.MFC.DataModel
{
	public class TTPeriodWrapper : NativeTimeWrapper, ITTPeriod
	{
		/// <summary>
		/// Id multiplies by the literal 1000000 rather than by this field, so changing the field
		/// does not change any Id.
		/// </summary>
		public static int LessonNumberFactor = 1000000;

		/// <summary>
		/// Borrowed pointer to the owning unit, never freed here, and read by Id, SchedulingUnit
		/// and Slot.
		/// </summary>
		private unsafe NativeUnit* m_pUnt;

		/// <summary>
		/// The period pointer is passed on as a time record with auto-delete 0.
		/// </summary>
		public unsafe TTPeriodWrapper(NativeUnit* pUnt, CSpStu* pStunde, int DatenArt)
			: base((CUZeit*)pStunde, 0, DatenArt)
		{
			m_pUnt = pUnt;
		}

		public virtual unsafe int Id
		{
			get {
				NativeUnit* ptr = m_pUnt;
				int num = 0;
				// The int at 0x2D4 is scaled by 1000000 and the period's index is added, so a
				// value of 3 with the period at index 2 yields Id 3000002.
				int num2 = *(int*)((byte*)ptr + 0x2D4) * 1000000;
				if (0 < *(int*)((byte*)ptr + 0xA4))
				{
					int num3 = 0;
					while (true)
					{
						// Records are 44 bytes apart. Each pass compares the address of record num
						// with this period's pointer. A negative offset or an index past the count
						// at 0x9C+8 calls AfxThrowInvalidArgException.
						if (num3 >= 0 && num < *(int*)((byte*)ptr + (0x9C + 8L))  )
						{
							if ((IntPtr)(*(int*)((byte*)ptr + (0x9C + 4L)) + num3) == (IntPtr)NativeObject)
							{
								return num + num2;
							}
							num++;
							num3 += 44;
							ptr = m_pUnt;
							if (num < *(int*)((byte*)ptr + 0xA4))
							{
								continue;
							}
							break;
						}
						AfxThrowInvalidArgException();
						break;
					}
				}
				// Reached when the unit has no periods or no record's address matches.
				return -1;
			}
		}

		public virtual unsafe ITTSchedulingUnit SchedulingUnit
		{
			get { return xde(m_pUnt, DatenArt); }
		}

		public virtual unsafe TTTimeGridSlot Slot
		{
			// The value from avnf selects a 3840-byte entry in parZeit. The multiplication is
			// checked, so an overflowing index throws OverflowException instead of wrapping.
			get { return Fenmelor.Util.NetUtils.ConvertJeStw(avne((CZeit*)(checked(avnf((NativeUnit*)m_pUnt) * 3840) + (byte*)parZeit), (int)avnf((NativeUnit*)m_pUnt), (int)(*(short*)((byte*)NativeObject + 42)), 0)) ; }
		}

		public virtual unsafe IDictionary<ITTLesson, TTPeriodElements> ElementsPerLesson
		{
			get
			{
				Dictionary<ITTLesson, TTPeriodElements> dictionary = new Dictionary<ITTLesson, TTPeriodElements>();
				// Each lesson gets a room list built fresh. For every entry from avng, zero or
				// negative values are skipped, and a positive value n picks slot n-1 of this
				// period's element table at offset 4. For example, 1 picks slot 0.
				foreach (ITTLesson lesson in SchedulingUnit.Lessons)
				{
					List<ITTRoom> list = new List<ITTRoom>();
					CKoppZeile* ptr = xaa(lesson);
					for (int i = 0; i < avnh((CKoppZeile*)ptr); i++)
					{
						int num = avng((CKoppZeile*)ptr, i);
						if (num > 0)
						{
							int num2 = checked(num - 1);
							ElementTable* ptr2 = (ElementTable*)((byte*)NativeObject + 4);
							// An index past the table's count calls AfxThrowInvalidArgException. A
							// null slot is skipped without error.
							if (num2 >= 0 && num2 < *(int*)((byte*)ptr2 + 8))
							{
								void** ptr3 = (void**)(num2 * 4 + *(int*)((byte*)ptr2 + 4));
								CRaum* ptr4 = (CRaum*)(*(int*)ptr3);
								if (ptr4 != null)
								{
									ITTRoom item = xcx(ptr4, 0);
									list.Add(item);
								}
							}
							else
							{
								AfxThrowInvalidArgException();
							}
						}
					}
					TTPeriodElements value = new TTPeriodElements(list);
					// The indexer replaces the entry of an earlier lesson that compares equal,
					// where Add would throw.
					dictionary[lesson] = value;
				}
				return dictionary;
			}
		}

		public virtual unsafe DateScheme DateScheme
		{
			get {
				// Zero at offset 32 selects the global date range in pDatum. Any other value plus
				// 168 is used as the range's address, and the checked addition throws on overflow.
				if (*(int*)((byte*)NativeObject + 32) == 0)
				{
					return Fenmelor.Util.NetUtils.ConvertDatumsBereich((CDatumsBereich*)((byte*)pDatum + 144L));
				}
				return Fenmelor.Util.NetUtils.ConvertDatumsBereich((CDatumsBereich*)checked(*(int*)((byte*)NativeObject + 32) + 168));
			}
		}

		public virtual unsafe bool Locked
		{
			get
			{
				// Bit 0 of the byte at offset 28.
				bool flag = (*(byte*)((byte*)NativeObject + 28) & 1) != 0;
				return flag;
			}
		}

		public virtual unsafe bool DateSchemeLocked
		{
			get
			{
				// The shift leaves only bit 7, so a byte of 0x80 gives true and 0x7F gives false.
				bool flag = *(byte*)((byte*)NativeObject + 28) >> 7 != 0;
				return flag;
			}
		}

		public virtual bool Valid
		{
			get { return IsValid(); }
		}

		/// <summary>
		/// Matches ITTMinutPeriod instances and period wrappers with the same Id. GetHashCode also
		/// uses Id.
		/// </summary>
		public override bool Equals(object obj)
		{
			ITTMinutPeriod tTMinutPeriod = obj as ITTMinutPeriod;
			if (tTMinutPeriod != null && tTMinutPeriod.Id == Id)
			{
				return true;
			}
			if (obj is TTPeriodWrapper periodWrapper && periodWrapper.Id == Id)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Because Id returns -1 for every unmatched period, all such wrappers compare equal and
		/// share this hash.
		/// </summary>
		public override int GetHashCode()
		{
			return Id;
		}
	}
}
