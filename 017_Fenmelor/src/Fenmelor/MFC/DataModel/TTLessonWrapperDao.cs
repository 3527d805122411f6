using Serilog;
using Fenmelor.Util;
using Fenmelor.Lingua;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.MFC.Services;
using Fenmelor.FrameworkExtensions;

namespace Fenmelor.MFC.DataModel
{
	public partial class TTLessonWrapperDao : ITTLessonDao
	{
		private unsafe NativeUnitData* m_pUntDatUser;
		private int m_datenArt;
		private object m_lockObject;

		public TTLessonWrapperDao(int DatenArt)
			: this(DatenArt, new object())
		{
		}

		/// <summary>
		/// A coupling line counts as blank only when both ints at 128 and 132 are zero, the
		/// container at 80 yields null, and the int at 12 is zero. Any one nonzero field makes it
		/// non-blank.
		/// </summary>
		private unsafe bool IsBlancCouplingLine(CKoppZeile* pKoppZeile)
		{
			if (*(int*)((byte*)pKoppZeile + 128) == 0 && *(int*)((byte*)pKoppZeile + 132) == 0 && Module1.avmf((CSulergruppeContainer*)((byte*)pKoppZeile + 80)) == null && *(int*)((byte*)pKoppZeile + 12) == 0)
			{
				return (byte)1 != 0;
			}
			return (byte)0 != 0;
		}
	}
}
