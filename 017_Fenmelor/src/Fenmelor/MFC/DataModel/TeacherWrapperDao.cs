/*
 * Implements ITeacherDao over the 'L' teacher store of the main DatenArt by forwarding to a
 * TeacherNativeDao whose filter is the Filter method below.
 */
using System.Collections.Generic;
using Fenmelor.Model.Administration;
using Fenmelor.Util;
using Fenmelor.MFC.Services;

namespace Fenmelor.MFC.DataModel
{
	public class TeacherWrapperDao: ITeacherDao
	{
		private TeacherNativeDao m_elementDao;

		/// <summary>
		/// Over the elements of the school data (DatenArt 0).
		/// </summary>
		public unsafe TeacherWrapperDao()
		{
			m_elementDao = new TeacherNativeDao(Module1.GetElementDaten('L', CEnvironmentService.MainDatenArt), CEnvironmentService.MainDatenArt, Filter);
		}

		#region ITeacherDao members
		
		public virtual IReadOnlyList<ITeacher> GetAll()
		{
			return m_elementDao.GetAll();
		}
		
		public virtual ITeacher GetByName(string name)
		{
			return m_elementDao.GetByName(name);
		}
		
		/// <summary>
		/// Only the Name of the passed teacher is used to create the native record; the returned
		/// wrapper is a separate object.
		/// </summary>
		public virtual ITeacher Create(ITeacher teacher)
		{
			return m_elementDao.Create(teacher.Name);
		}
        
		
		public virtual void Update(ITeacher teacher)
		{
			m_elementDao.Update(teacher);
		}
        
		public virtual void Delete(ITeacher teacher)
		{
			m_elementDao.Delete(teacher);
		}
		
		/// <summary>
		/// True only when Module1.IsTeacherHidden returns 0 for the record.
		/// </summary>
		unsafe private bool Filter(NativeTeacher* pLe)
		{
			return Module1.IsTeacherHidden(pLe) == 0 ? true : false ;
		}
		#endregion
	}
}
