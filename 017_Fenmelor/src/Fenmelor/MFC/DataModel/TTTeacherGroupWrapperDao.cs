/*
 * Implements ITTTeacherGroupDao by forwarding every call unchanged to a TeacherGroupNativeDao over
 * Module1.pLehrerGruppeDat.
 */
using System.Collections.Generic;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
	public class TTTeacherGroupWrapperDao: ITTTeacherGroupDao
	{
		private TeacherGroupNativeDao m_elementDao;

		/// <summary>
		/// The one-argument constructor leaves the native DAO without a filter and with DatenArt 0,
		/// so every wrapper it hands back carries DatenArt 0.
		/// </summary>
		public unsafe TTTeacherGroupWrapperDao()
		{
			m_elementDao = new TeacherGroupNativeDao(Module1.pLehrerGruppeDat);
		}
		
		#region ITTTeacherGroupDao members
		
		public virtual IReadOnlyList<ITTTeacherGroup> GetAll()
		{
			return m_elementDao.GetAll();
		}
		
		public virtual ITTTeacherGroup GetByName(string name)
		{
			return m_elementDao.GetByName(name);
		}
		
		public virtual ITTTeacherGroup Create(string name)
		{
			return m_elementDao.Create(name);
		}
		
		public virtual void Update(ITTTeacherGroup group)
		{
			m_elementDao.Update(group);
		}
		
		public virtual void Delete(ITTTeacherGroup group)
		{
			m_elementDao.Delete(group);
		}
		#endregion
	}
}
