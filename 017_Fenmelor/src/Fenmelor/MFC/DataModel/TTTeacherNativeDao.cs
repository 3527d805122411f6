/*
 * Gives list, lookup, create, update and delete access to native teacher records of one
 * CElementDaten store, seen through the timetabling ITTTeacher interface. Reads pass through
 * NativeElementList with the caller's filter and wrap each NativeTeacher pointer in a
 * TTTeacherWrapper carrying this DAO's DatenArt; writes unwrap such a wrapper and call into
 * Module1.
 */
using System.Collections.Generic;
using Fenmelor.Model;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.MFC.DataModel
{
	public class TTTeacherNativeDao
	{
		private unsafe CElementDaten* m_pElementDaten;
		private Filter m_filter;
		private int m_datenArt;

		public unsafe delegate bool Filter(NativeTeacher* pElement);

		/// <summary>
		/// The only constructor; f may be null, in which case SkipElement answers true for every
		/// element.
		/// </summary>
		public unsafe TTTeacherNativeDao(CElementDaten* pElementDaten, int DatenArt, Filter f)
		{
			m_pElementDaten = pElementDaten;
			m_filter = f;
			m_datenArt = DatenArt;
		}

		public unsafe void Update(ITTTeacher element)
		{
			TTTeacherWrapper wrapper = element as TTTeacherWrapper;
			if(wrapper == null)
			{
				throw new DataModelError("Cannot update element: Teacher is not a wrapper type");
			}

			// The element update comes before saving the whole store.
			Module1.UpdateElement((CElement*)wrapper.NativeObject);
			Module1.SaveElementData(m_pElementDaten);
		}

		public virtual unsafe void Delete(ITTTeacher element)
		{
			TTTeacherWrapper wrapper = element as TTTeacherWrapper;
			if(wrapper == null)
			{
				throw new DataModelError("Cannot delete entity: IEntity is not a wrapper type");
			}

			// Any negative DeleteElement result is turned into a DataModelError; nothing is saved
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

		public unsafe IReadOnlyList<ITTTeacher> GetAll() => NativeElementList.GetAll(m_pElementDaten, p => SkipElement((NativeTeacher*)p), p => (ITTTeacher)new TTTeacherWrapper((NativeTeacher*)p, m_datenArt));

		public unsafe ITTTeacher GetByName(string name) => NativeElementList.GetByName(m_pElementDaten, name, p => SkipElement((NativeTeacher*)p), p => (ITTTeacher)new TTTeacherWrapper((NativeTeacher*)p, m_datenArt));

		/// <summary>
		/// Asks NativeElementList for a record of sizeof(NativeTeacher) bytes under the given name
		/// and wraps the returned pointer with this DAO's DatenArt.
		/// </summary>
		public unsafe ITTTeacher Create(string name) => new TTTeacherWrapper((NativeTeacher*)NativeElementList.Create(m_pElementDaten, sizeof(NativeTeacher), name), m_datenArt);

		private unsafe bool SkipElement(NativeTeacher* pElement)
		{
			if(m_filter != null)
				return m_filter(pElement);

			return true;
		}
	}
}
