/*
 * Exposes one period of a native unit as an ITTMinutPeriod, reading fixed byte offsets of the
 * native period and of the unit held in m_pUnt. The derived Id is this wrapper's identity and is
 * used by both Equals and GetHashCode.
 */
using System;
using System.Runtime.InteropServices;
using Fenmelor.FrameworkExtensions;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Timetabling;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
	public class TTMinutPeriodWrapper : NativeTimeWrapper, ITTMinutPeriod
	{
		private unsafe NativeUnit* m_pUnt;

		public unsafe TTMinutPeriodWrapper(NativeUnit* pUnt, CSpStu* pStunde, int DatenArt)
			: base((CUZeit*)pStunde, 0, DatenArt)
		{
			m_pUnt = pUnt;
		}

		public virtual unsafe int Id
		{
			get
			{
				NativeUnit* val = m_pUnt;
				// The Id is the unit's int at offset 724 times 1,000,000 plus this period's index
				// in the unit's array of 44-byte entries. For example, value 12 at index 3 gives
				// 12000003. A period that is not found in the array yields -1.
				int num = *(int*)((nint)val + 724) * 1000000;
				for (int i = 0; i < *(int*)((nint)val + 164); num++, i++)
				{
					if (i * 44 < 0 || i >= *(int*)((nint)val + 156 + 8))
					{
						Module1.AfxThrowInvalidArgException();
					}
					if (*(int*)((nint)val + 156 + 4) + i * 44 == (nint)NativeObject)
					{
						return num;
					}
					val = m_pUnt;
				}
				return -1;
			}
		}

		public virtual unsafe ITTSchedulingUnit SchedulingUnit => Module1.xde(m_pUnt, DatenArt);

		public virtual unsafe WeekTimeRange WeekTime
		{
			get
			{
				Module1.avne((CZeit*)(Module1.avnf(m_pUnt) * 3840 + (nint)global::Module1.parZeit), (int)Module1.avnf(m_pUnt), *(short*)((nint)NativeObject + 42));
				int zeitHHMM = Module1.GetZeitHHMM(*(short*)((nint)NativeObject + 38));
				short num = *(short*)((nint)NativeObject + 40);
				// The end time is converted from the start plus the offset-40 amount. Both ends
				// use the day byte at offset 36, so the range stays within one day.
				int num2 = Module1.GetZeitHHMM(*(short*)((nint)NativeObject + 38) + num);
				return NetUtils.ConvertWeekTimeRange(*(byte*)((nint)NativeObject + 36), *(byte*)((nint)NativeObject + 36), zeitHHMM, num2);
			}
		}

		public virtual bool Valid => IsValid();

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Equals(object obj)
		{
			if (obj is ITTMinutPeriod ttMinutPeriod && ttMinutPeriod.Id == Id)
			{
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			return Id;
		}

		/// <summary>
		/// This matches the literal multiplier in Id, which does not read this field.
		/// </summary>
		public static int LessonNumberFactor = 1000000;
	}
}
