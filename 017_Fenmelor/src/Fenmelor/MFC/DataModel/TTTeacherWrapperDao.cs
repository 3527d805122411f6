/*
 * Implements ITTTeacherDao over the 'L' store of the main DatenArt, forwarding each call to a
 * TTTeacherNativeDao whose filter is the Filter method below.
 */
using System.Collections.Generic;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Util;
using Fenmelor.MFC.Services;

namespace Fenmelor.MFC.DataModel
{
	public class TTTeacherWrapperDao: ITTTeacherDao
	{
		private TTTeacherNativeDao m_elementDao;

		/// <summary>
		/// Over the elements of the school data (DatenArt 0).
		/// </summary>
		public unsafe TTTeacherWrapperDao()
		{
			m_elementDao = new TTTeacherNativeDao(Module1.GetElementDaten('L', CEnvironmentService.MainDatenArt), CEnvironmentService.MainDatenArt, Filter);
		}

		#region ITTTeacherDao members
		
		public virtual IReadOnlyList<ITTTeacher> GetAll()
		{
			return m_elementDao.GetAll();
		}
		
		public virtual ITTTeacher GetByName(string name)
		{
			return m_elementDao.GetByName(name);
		}
		
		/// <summary>
		/// Only the Name of the given teacher reaches the native store; the result is a new
		/// wrapper, not the argument.
		/// </summary>
		public virtual ITTTeacher Create(ITTTeacher teacher)
		{
			return m_elementDao.Create(teacher.Name);
		}
        
		
		public virtual void Update(ITTTeacher teacher)
		{
			m_elementDao.Update(teacher);
		}
        
		public virtual void Delete(ITTTeacher teacher)
		{
			m_elementDao.Delete(teacher);
		}
		
		/// <summary>
		/// Returns true exactly when Module1.IsTeacherHidden yields 0 for the record.
		/// </summary>
		unsafe private bool Filter(NativeTeacher* pLe)
		{
			return Module1.IsTeacherHidden(pLe) == 0 ? true : false ;
		}
		#endregion
	}
}
