// Stand-in for the native core's teacher qualifications and time requests (part of the program's native C++ half,
// not in the repository): the qualification record (LBef) a teacher keeps for each subject or subject group it may
// teach, with its levels; the day entries of a time grid and the times of its periods, which the week requests read;
// and the conversions of the native requests to their wrappers. The school document carries no time requests, so the
// store holds none.
using System.Runtime.InteropServices;
using ATL;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.MFC.DataModel;
using Fenmelor.Model.Timetabling;

/// <summary>A teacher's qualification (20 bytes): the short name of its subject or subject group at 4, its first and last
/// level (texts, empty when it names none) at 8 and 12, its number at 16.</summary>
[StructLayout(LayoutKind.Explicit, Size = 20)]
public struct LBef
{
	[FieldOffset(4)] public CStringW m_strFach;
	[FieldOffset(8)] public CStringW m_strVonStufe;
	[FieldOffset(12)] public CStringW m_strBisStufe;
	[FieldOffset(16)] public int m_nId;
}

/// <summary>A day of a time grid (56 bytes, by day from offset 160 of the grid): the first and last period of the
/// times before school, after school and after the last lesson at 48/49, 51/52 and 54/55.</summary>
[StructLayout(LayoutKind.Explicit, Size = 56)]
public struct JeTag { }

internal partial class Module1
{
	/// <summary>CString::IsEmpty.</summary>
	internal static unsafe bool avfb(CStringW* text) => text->m_pszData == 0 || *(char*)text->m_pszData == '\0';

	/// <summary>The day's entry of the time grid.</summary>
	internal static unsafe JeTag* avof(CZeit* pZeit, int day) => (JeTag*)((byte*)pZeit + 160) + day;

	/// <summary>The start and the end (hhmm) of a period of the day in the time grid; 0 when the grid has no such period.</summary>
	internal static unsafe int avod(CZeit* pZeit, int day, int period) => FindSlot(pZeit, day, period) == null ? 0 : FindSlot(pZeit, day, period)->m_nVon;
	internal static unsafe int avoe(CZeit* pZeit, int day, int period) => FindSlot(pZeit, day, period) == null ? 0 : FindSlot(pZeit, day, period)->m_nBis;

	/// <summary>The slot of the time grid with the day and period of the day, or null.</summary>
	internal static unsafe JeStw* FindSlot(CZeit* pZeit, int day, int period)
	{
		for (int i = 1; i < pZeit->m_arStunden.AnzElemente; i++)
		{
			JeStw* pSlot = (JeStw*)pZeit->m_arStunden.pFirstElement + i;
			if (pSlot->m_nTag == day && pSlot->m_nStunde == period)
			{
				return pSlot;
			}
		}
		return null;
	}

	/// <summary>The slot of the week (0-based) of the time grid at the index.</summary>
	internal static unsafe JeStw* avne(CZeiten* pZeiten, int index, int stunde, int unused) => avkl(index) == null ? null : avne(avkl(index), index, stunde + 1, unused);

	internal static unsafe ITTUnspecificSlotTimeRequest ConvertSlotTimeRequest(CStuWuUnbestimmt* pRequest, int DatenArt) => new TTUnspecificSlotTimeRequestWrapper(pRequest, DatenArt);

	internal static unsafe ITTUnspecificTimeOfDayRequest ConvertTimeOfDayRequest(CTagWuUnbestimmt* pRequest, TimeOfDay timeOfDay, TimeRequestWeight weight, int DatenArt) => new TTUnspecificTimeOfDayRequestWrapper(pRequest, timeOfDay, weight, DatenArt);
}

namespace Fenmelor.Util
{
	internal static partial class NetUtils
	{
		/// <summary>A request's weight as the native core keeps it (1 to 7) as a weight from -3 to +3.</summary>
		public static TimeRequestWeight ConvertTimeRequestWeight(int weight) => (TimeRequestWeight)(weight - 4);
	}
}
