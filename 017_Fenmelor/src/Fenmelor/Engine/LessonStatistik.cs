using System;
using C1.Win.C1FlexGrid;

namespace Fenmelor.Engine
{
	public partial class LessonStatistik: IComparable
	{
		public int Vertretungen
		{
			get { return m_nVertretung; } 
			set { m_nVertretung = value; }
		}

		public int Unterricht
		{
			get { return m_nUnterricht; } 
			set { m_nUnterricht = value; }
		}

		public int Entfall
		{
			get { return m_nEntfall; } 
			set { m_nEntfall = value; }
		}

		public int Geplant
		{
			get { return m_nGeplant; } 
			set { m_nGeplant = value; }
		}

		/// <summary>
		/// Boxed value; callers must unbox it to the right struct type, and the returned copy does
		/// not change the stored one.
		/// </summary>
		public System.ValueType SubjectClass
		{
			get { return m_FaKla; }
		}
		
		public unsafe NativeTeacher* Lehrer
		{
			get { return m_pLe; }
		}

		/// <summary>
		/// The counts of a subject and class (and teacher) over a date range, all starting at zero.
		/// </summary>
		public unsafe LessonStatistik(LessonFaKla faKla, NativeTeacher* pLe, DateTime DatVon, DateTime DatBis)
		{
			m_FaKla = faKla;
			m_pLe = pLe;
			m_DatVon = DatVon;
			m_DatBis = DatBis;
		}
		

	    private unsafe NativeTeacher* m_pLe;

		/// <summary>
		/// Stored as ValueType, so the subject and class pair is boxed.
		/// </summary>
		/// <summary>
		/// Ordered by subject, class and teacher.
		/// </summary>
		public int CompareTo(object obj)
		{
			return ((IComparable)m_FaKla).CompareTo(((LessonStatistik)obj).m_FaKla);
		}

		private ValueType m_FaKla;

		private DateTime m_DatVon;

		private DateTime m_DatBis;

		private int m_nVertretung;

		private int m_nUnterricht;

		private int m_nEntfall;

		private int m_nGeplant;
	}
}
