/*
 * Gives list, lookup, create, update and delete access to native teacher-group records in one
 * CElementDaten store. Reads go through NativeElementList with an optional filter and wrap each
 * CLehrerGruppe pointer in a TTTeacherGroupWrapper carrying this DAO's DatenArt. Writes unwrap
 * such a wrapper and call Module1 to update, save or delete the native record.
 */
using System.Collections.Generic;
using Fenmelor.Model;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.MFC.DataModel
{
	public class TeacherGroupNativeDao
	{
		private unsafe CElementDaten* m_pElementDaten;
		private Filter m_filter;
		private int m_datenArt;

		public unsafe delegate bool Filter(CLehrerGruppe* pElement);

		public unsafe TeacherGroupNativeDao(CElementDaten* pElementDaten, int DatenArt, Filter f)
		{
			m_pElementDaten = pElementDaten;
			m_filter = f;
			m_datenArt = DatenArt;
		}

		public unsafe TeacherGroupNativeDao(CElementDaten* pElementDaten, int DatenArt)
		{
			m_pElementDaten = pElementDaten;
			m_filter = null;
			m_datenArt = DatenArt;
		}

		/// <summary>
		/// Shortest form: no filter and DatenArt 0, so every wrapper from GetAll, GetByName and
		/// Create reports DatenArt 0.
		/// </summary>
		public unsafe TeacherGroupNativeDao(CElementDaten* pElementDaten)
		{
			m_pElementDaten = pElementDaten;
			m_filter = null;
			m_datenArt = 0;
		}

		/// <summary>
		/// Rejects any ITTTeacherGroup that is not a TTTeacherGroupWrapper, since only that type
		/// holds the native pointer; the element update precedes saving the whole store.
		/// </summary>
		public unsafe void Update(ITTTeacherGroup element)
		{
			TTTeacherGroupWrapper wrapper = element as TTTeacherGroupWrapper;
			if(wrapper == null)
			{
				throw new DataModelError("Cannot update element: Teacher is not a wrapper type");
			}

			Module1.UpdateElement((CElement*)wrapper.NativeObject);
			Module1.SaveElementData(m_pElementDaten);
		}

		public virtual unsafe void Delete(ITTTeacherGroup element)
		{
			TTTeacherGroupWrapper wrapper = element as TTTeacherGroupWrapper;
			if(wrapper == null)
			{
				throw new DataModelError("Cannot delete entity: IEntity is not a wrapper type");
			}

			// A negative return from DeleteElement raises DataModelError; unlike Update, the store
			// is not saved here.
			if(Module1.DeleteElement((CElement*)wrapper.NativeObject, 1) < 0)
			{
				throw new DataModelError("Cannot delete entity");
			}
		}

		public int DatenArt
		{
			get { return m_datenArt; }
		}

		public unsafe IReadOnlyList<ITTTeacherGroup> GetAll() => NativeElementList.GetAll(m_pElementDaten, p => SkipElement((CLehrerGruppe*)p), p => (ITTTeacherGroup)new TTTeacherGroupWrapper((CLehrerGruppe*)p, m_datenArt));

		public unsafe ITTTeacherGroup GetByName(string name) => NativeElementList.GetByName(m_pElementDaten, name, p => SkipElement((CLehrerGruppe*)p), p => (ITTTeacherGroup)new TTTeacherGroupWrapper((CLehrerGruppe*)p, m_datenArt));

		/// <summary>
		/// Asks NativeElementList for a record of sizeof(CLehrerGruppe) bytes under the name and
		/// wraps it with this DAO's DatenArt.
		/// </summary>
		public unsafe ITTTeacherGroup Create(string name) => new TTTeacherGroupWrapper((CLehrerGruppe*)NativeElementList.Create(m_pElementDaten, sizeof(CLehrerGruppe), name), m_datenArt);

		/// <summary>
		/// Predicate given to NativeElementList: true for every element when there is no filter,
		/// otherwise the filter's result.
		/// </summary>
		private unsafe bool SkipElement(CLehrerGruppe* pElement)
		{
			if(m_filter != null)
				return m_filter(pElement);

			return true;
		}
	}
}
