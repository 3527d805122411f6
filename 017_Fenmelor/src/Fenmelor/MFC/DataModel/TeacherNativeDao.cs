/*
 * Gives list, lookup, create, update and delete access to native teacher records of one
 * CElementDaten store through the administration ITeacher interface. Reads pass NativeElementList
 * a predicate from the optional filter and a factory wrapping each NativeTeacher pointer in a
 * TeacherWrapper with this DAO's DatenArt; writes unwrap a TeacherWrapper and call Module1.
 */
using System.Collections.Generic;
using Fenmelor.Model;
using Fenmelor.Model.Administration;

namespace Fenmelor.MFC.DataModel
{
	public class TeacherNativeDao
	{
		private unsafe CElementDaten* m_pElementDaten;
		private Filter m_filter;
		private int m_datenArt;

		public unsafe delegate bool Filter(NativeTeacher* pElement);

		public unsafe TeacherNativeDao(CElementDaten* pElementDaten, int DatenArt, Filter f)
		{
			m_pElementDaten = pElementDaten;
			m_filter = f;
			m_datenArt = DatenArt;
		}

		/// <summary>
		/// Throws DataModelError for any ITeacher that is not a TeacherWrapper; otherwise updates
		/// the element and then saves the whole store.
		/// </summary>
		public unsafe void Update(ITeacher element)
		{
			TeacherWrapper wrapper = element as TeacherWrapper;
			if(wrapper == null)
			{
				throw new DataModelError("Cannot update element: Teacher is not a wrapper type");
			}

			Module1.UpdateElement((CElement*)wrapper.NativeObject);
			Module1.SaveElementData(m_pElementDaten);
		}

		public virtual unsafe void Delete(ITeacher element)
		{
			TeacherWrapper wrapper = element as TeacherWrapper;
			if(wrapper == null)
			{
				throw new DataModelError("Cannot delete entity: IEntity is not a wrapper type");
			}

			// A negative DeleteElement result is reported as DataModelError; nothing is saved
			// afterwards.
			if(Module1.DeleteElement((CElement*)wrapper.NativeObject, 1) < 0)
			{
				throw new DataModelError("Cannot delete entity");
			}
		}

		public int DatenArt
		{
			get { return m_datenArt; }
		}

		public unsafe IReadOnlyList<ITeacher> GetAll() => NativeElementList.GetAll(m_pElementDaten, p => SkipElement((NativeTeacher*)p), p => (ITeacher)new TeacherWrapper((NativeTeacher*)p, m_datenArt));

		public unsafe ITeacher GetByName(string name) => NativeElementList.GetByName(m_pElementDaten, name, p => SkipElement((NativeTeacher*)p), p => (ITeacher)new TeacherWrapper((NativeTeacher*)p, m_datenArt));

		public unsafe ITeacher Create(string name) => new TeacherWrapper((NativeTeacher*)NativeElementList.Create(m_pElementDaten, sizeof(NativeTeacher), name), m_datenArt);

		/// <summary>
		/// With a null filter every element gets true; otherwise the filter decides for each
		/// element.
		/// </summary>
		private unsafe bool SkipElement(NativeTeacher* pElement)
		{
			if(m_filter != null)
				return m_filter(pElement);

			return true;
		}
	}
}
