/*
 * Reads the unspecific time requests of a teacher straight out of the native teacher record by
 * byte offset. The teacher is found by name in the 'L' store of the main DatenArt, then fixed-size
 * 4-byte entries are read from two blocks of that record and turned into model objects by Module1.
 * Slot and week requests always come back as empty sets, and each call builds a new set.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Fenmelor.FrameworkExtensions;
using Fenmelor.Model.Timetabling;
using Fenmelor.MFC.DataModel;
using Fenmelor.Util;
using NodaTime;
using NodaTime.Text;
using Time = Fenmelor.FrameworkExtensions.Time;
using Fenmelor.MFC.Services;

namespace Fenmelor.MFC.DataModel
{
	public partial class TTTimeRequestWrapperDao: ITTTimeRequestDao
	{
		/// <summary>
		/// Two blocks of RequestCount entries of RequestSize bytes each: the time-of-day block
		/// starts at 5012 and spans 3 × 4 = 12 bytes, ending exactly where the slot block at 5024
		/// begins.
		/// </summary>
		private const int SlotRequestsOffset = 5024;
		private const int TimeOfDayRequestsOffset = 5012;
		private const int RequestSize = 4;
		private const int RequestCount = 3;

		private unsafe CElementDaten* m_pLeDatUser;
		private int m_datenArt;

		/// <summary>
		/// Over the teachers of the school data (DatenArt 0).
		/// </summary>
		public unsafe TTTimeRequestWrapperDao()
		{
			m_pLeDatUser = Module1.GetElementDaten('L', CEnvironmentService.MainDatenArt);
		}

		/// <summary>
		/// The native store keeps no slot requests: the school document carries none.
		/// </summary>
		public virtual IEnumerable<ITTSlotTimeRequest> GetSlotTimeRequestsByTeacher(ITTTeacher teacher)
		{
			return new HashSet<ITTSlotTimeRequest>();
		}

		/// <summary>
		/// The native store keeps no week requests: the school document carries none.
		/// </summary>
		public virtual IEnumerable<ITTWeekTimeRequest> GetWeekTimeRequestsByTeacher(ITTTeacher teacher)
		{
			return new HashSet<ITTWeekTimeRequest>();
		}

		/// <summary>
		/// The native teacher of that name, or null.
		/// </summary>
		private unsafe NativeTeacher* GetTeacher(ITTTeacher teacher)
		{
			// The predicate answers true for every element and the factory hands back the raw
			// pointer unchanged.
			return (NativeTeacher*)NativeElementList.GetByName(m_pLeDatUser, teacher.Name, p => true, p => p);
		}
		
		public virtual unsafe IEnumerable<ITTUnspecificSlotTimeRequest> GetUnspecificSlotTimeRequestsByTeacher(ITTTeacher teacher)
		{
			HashSet<ITTUnspecificSlotTimeRequest> uTimeRequestSet = new HashSet<ITTUnspecificSlotTimeRequest>();
			
			NativeTeacher* pTeacher = GetTeacher(teacher);
			// Entries are read in order and the loop stops at the first one whose byte at index 2
			// is zero, so at most three requests come back; if the first entry has 0 there, the
			// set is empty.
			byte* pRequest = (byte*)pTeacher + SlotRequestsOffset;
			for(int ii = 0; ii < RequestCount; ii++)
			{
				if(pRequest[2] == 0)
				{
					break;
				}
				
				ITTUnspecificSlotTimeRequest uTimeRequest = Module1.ConvertSlotTimeRequest((CStuWuUnbestimmt*)pRequest, m_datenArt);
				uTimeRequestSet.Add(uTimeRequest);
				pRequest += RequestSize;
			}
			
			return uTimeRequestSet;
		}
		
		public virtual unsafe IEnumerable<ITTUnspecificTimeOfDayRequest> GetUnspecificTimeOfDayRequestsByTeacher(ITTTeacher teacher)
		{		
			HashSet<ITTUnspecificTimeOfDayRequest> uTimeRequestSet = new HashSet<ITTUnspecificTimeOfDayRequest>();
			
			NativeTeacher* pTeacher = GetTeacher(teacher);
			byte* pRequest = (byte*)pTeacher + TimeOfDayRequestsOffset;
			for(int ii = 0; ii < RequestCount; ii++)
			{
				// Entry index 0, 1, 2 is passed as weight 1, 2, 3 to
				// NetUtils.ConvertTimeRequestWeight.
				TimeRequestWeight twt = NetUtils.ConvertTimeRequestWeight(ii+1);
				
				// Each entry is read as one int and tested against four three-bit masks: 7 is bits
				// 0–2, 56 bits 3–5, 448 bits 6–8 and 3584 bits 9–11. Every group with a set bit
				// adds its own request, so one entry can yield up to four, all with the same
				// weight.
				if(((*(int*)pRequest) & 7) != 0)
				{
				   ITTUnspecificTimeOfDayRequest uTimeRequest1 = Module1.ConvertTimeOfDayRequest((CTagWuUnbestimmt*)pRequest, Time.TimeOfDay.Morning, twt, m_datenArt); 
				   uTimeRequestSet.Add(uTimeRequest1);
				}
				
				if(((*(int*)pRequest) & 56) != 0)
				{
				   ITTUnspecificTimeOfDayRequest uTimeRequest2 = Module1.ConvertTimeOfDayRequest((CTagWuUnbestimmt*)pRequest, Time.TimeOfDay.Noon, twt, m_datenArt); 
				   uTimeRequestSet.Add(uTimeRequest2);
				}
											
				if(((*(int*)pRequest) & 3584) != 0)
				{
				   ITTUnspecificTimeOfDayRequest uTimeRequest3 = Module1.ConvertTimeOfDayRequest((CTagWuUnbestimmt*)pRequest, Time.TimeOfDay.Afternoon, twt, m_datenArt); 
				   uTimeRequestSet.Add(uTimeRequest3);
				}	
				
				if(((*(int*)pRequest) & 448) != 0)
				{
				   ITTUnspecificTimeOfDayRequest uTimeRequest4 = Module1.ConvertTimeOfDayRequest((CTagWuUnbestimmt*)pRequest, Time.TimeOfDay.Evening, twt, m_datenArt); 
			       uTimeRequestSet.Add(uTimeRequest4);
				}

				// Unlike the slot loop there is no early stop: all three entries are always
				// examined.
				pRequest += RequestSize;
			}
			return uTimeRequestSet;
		}

	}
}
