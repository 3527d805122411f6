using System;
using C1.Win.C1FlexGrid;

namespace Fenmelor.Engine
{
	public partial struct LessonFaKla: IComparable
	{
		/// <summary>
		/// Pointers into native data. The struct does not own them, and copies share the same
		/// targets.
		/// </summary>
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

		/// <summary>
		/// Leaves the teacher null for subject and class pairs that have no teacher.
		/// </summary>
		public unsafe LessonFaKla(NativeSubject* pFa, ClassRecord* pKla)
		{
			this.m_pKla = pKla;
			m_pFa = pFa;
			this.m_pLe = null;
		}

		private unsafe ClassRecord* m_pKla;

		private unsafe NativeSubject* m_pFa;

		private unsafe NativeTeacher* m_pLe;
	}
}
