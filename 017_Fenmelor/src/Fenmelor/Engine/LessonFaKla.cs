/*
 * A value-type key made of subject, class and optional teacher pointers, sorted by the elements'
 * short names as read from native memory.
 */
using System;
using C1.Win.C1FlexGrid;

namespace Fenmelor.Engine
{
	public partial struct LessonFaKla: IComparable
	{
		public unsafe ClassRecord* SchoolClass
		{
			get { return m_pKla; } 			
		}

		public unsafe NativeSubject* Subject
		{
			get { return m_pFa; }
		}

		public unsafe NativeTeacher* Teacher
		{
			get { return m_pLe; }
		}

		public unsafe LessonFaKla(NativeSubject* pFa, ClassRecord* pKla, NativeTeacher* pLe)
		{
			this.m_pKla = pKla;
			m_pFa = pFa;
			this.m_pLe = pLe;
		}

		public unsafe LessonFaKla(NativeSubject* pFa, ClassRecord* pKla)
		{
			this.m_pKla = pKla;
			m_pFa = pFa;
			this.m_pLe = null;
		}

		/// <summary>
		/// Ordered by the short names of subject, class and teacher (no teacher first).
		/// </summary>
		public unsafe int CompareTo(object obj)
		{
			// obj must be a boxed LessonFaKla; any other type, or null, makes this unboxing cast
			// throw.
			var other = (LessonFaKla)obj;
			// Ordinal comparison goes by character code. Equal subjects "M" and "M" tie, then
			// classes "5a" against "5b" differ first at 'a' < 'b', which gives a negative result.
			int result = string.CompareOrdinal(Name(m_pFa), Name(other.m_pFa));
			if (result == 0)
			{
				result = string.CompareOrdinal(Name(m_pKla), Name(other.m_pKla));
			}
			return result != 0 ? result : string.CompareOrdinal(Name(m_pLe), Name(other.m_pLe));
		}

		private static unsafe string Name(void* pElement)
		{
			// Each pointer is cast to CElement, so the object it points to must have CElement's
			// layout at that address for m_atlKurz to be read correctly.
			return pElement == null ? "" : Fenmelor.Util.NetUtils.ConvertCStringToManaged(&((CElement*)pElement)->m_atlKurz);
		}

		private unsafe ClassRecord* m_pKla;

		private unsafe NativeSubject* m_pFa;

		private unsafe NativeTeacher* m_pLe;
	}
}
