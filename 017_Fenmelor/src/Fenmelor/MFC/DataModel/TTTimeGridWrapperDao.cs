/*
 * Looks up a native time grid by id and returns it through Module1.gtwpZeit, or null when zpZeitGe
 * finds none.
 */
using Fenmelor.Model.Timetabling;

namespace Fenmelor.MFC.DataModel
{
	public class TTTimeGridWrapperDao: ITTTimeGridDao
	{
		public virtual unsafe ITTTimeGrid GetTimeGridById(int id)
		{
			unsafe
			{
				CZeit* pTimeGrid = Module1.zpZeitGe(id);
				
				if(pTimeGrid != null)
				{
					return Module1.gtwpZeit(pTimeGrid, 0);
				}
			}
			
			return null;
		}
	}
}
