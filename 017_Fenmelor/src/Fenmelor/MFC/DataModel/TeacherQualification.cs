/*
 * Holds a teacher's qualification as plain managed values: a subject or subject group plus a level
 * range. It has no native counterpart, so its id is always 0 and Destroy does nothing.
 */
namespace Fenmelor.MFC.DataModel
{
	using System.Collections.Generic;
	using System.Linq;
	using Fenmelor.DataModel;
	using Fenmelor.Util;
	
	public class TeacherQualification : ITeacherQualification
	{
		protected ISubject m_pSubject;

		/// <summary>
		/// Qualified for the subject or the subject group at the levels (at every level when none are given).
		/// </summary>
		public TeacherQualification(ISubject subject, string subjectGroup, IEnumerable<int> levels)
		{
			m_pSubject = subject;
			m_pSubjectGroup = subjectGroup;
			// Empty levels give the widest range, 0 to int.MaxValue; levels 5, 7 and 6 give the
			// range 5 to 7.
			m_FromLevel = levels.DefaultIfEmpty(0).Min();
			m_ToLevel = levels.DefaultIfEmpty(int.MaxValue).Max();
		}
		
		protected IObjectContext m_pContext;

		#region ITeacherQualification Members

		public virtual int Id
		{
			get 
			{
				return 0;
			}
		}

		public virtual IObjectContext Context
		{
			get
			{
				// Without an assigned context, the shared native-wrapper context is used and
				// remembered.
				if(m_pContext == null)
					m_pContext = ObjectContext.NativeWrappers;

				return m_pContext;
			}
			set
			{
				m_pContext = value;
			}
		}

		protected string m_pSubjectGroup;

		protected int m_FromLevel;

		protected int m_ToLevel;

		public virtual ISubject Subject
		{
			get 
			{
				return m_pSubject;
			}
		}
		
		public virtual string SubjectGroup
		{
			get 
			{
				return m_pSubjectGroup; 
			}
		}

		public virtual int FromLevel
		{
			get 
			{
				return m_FromLevel; 
			}
		}

		public virtual int ToLevel
		{
			get 
			{
				return m_ToLevel; 
			}
		}

		#endregion

		#region IElement Members

		public virtual void Destroy()
		{
		}

		#endregion
	}
}
