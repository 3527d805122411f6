/*
 * Gives list, lookup, create, update and delete access to native subject-group records held in one
 * CElementDaten store. Reads go through NativeElementList with a predicate built from the optional
 * filter and a factory that wraps each CFachGruppe pointer in a TTSubjectGroupWrapper tagged with
 * this DAO's DatenArt. Writes take such a wrapper back, unwrap its native pointer and call into
 * Module1.
 */
using System.Collections.Generic;
using Fenmelor.Model;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.MFC.DataModel
{
	public class SubjectGroupNativeDao
	{
		private unsafe CElementDaten* m_pElementDaten;
		private Filter m_filter;
		private int m_datenArt;

		public unsafe delegate bool Filter(CFachGruppe* pElement);

		/// <summary>
		/// The filter reaches every GetAll and GetByName call through SkipElement; a null filter
		/// has the same effect as the two-argument constructor.
		/// </summary>
		public unsafe SubjectGroupNativeDao(CElementDaten* pElementDaten, int DatenArt, Filter f)
		{
			m_pElementDaten = pElementDaten;
			m_filter = f;
			m_datenArt = DatenArt;
		}

		public unsafe SubjectGroupNativeDao(CElementDaten* pElementDaten, int DatenArt)
		{
			m_pElementDaten = pElementDaten;
			m_filter = null;
			m_datenArt = DatenArt;
		}

		/// <summary>
		/// Only a TTSubjectGroupWrapper holds the native pointer, so any other ITTSubjectGroup
		/// implementation is rejected with DataModelError. The single element is updated first and
		/// the whole store is saved after it, in that order.
		/// </summary>
		public unsafe void Update(ITTSubjectGroup element)
		{
			TTSubjectGroupWrapper wrapper = element as TTSubjectGroupWrapper;
			if(wrapper == null)
			{
				throw new DataModelError("Cannot update element: Teacher is not a wrapper type");
			}

			Module1.UpdateElement((CElement*)wrapper.NativeObject);
			Module1.SaveElementData(m_pElementDaten);
		}

		public virtual unsafe void Delete(ITTSubjectGroup element)
		{
			TTSubjectGroupWrapper wrapper = element as TTSubjectGroupWrapper;
			if(wrapper == null)
			{
				throw new DataModelError("Cannot delete entity: IEntity is not a wrapper type");
			}

			// A negative result from DeleteElement counts as failure and becomes a DataModelError;
			// unlike Update, the store is not saved here.
			if(Module1.DeleteElement((CElement*)wrapper.NativeObject, 1) < 0)
			{
				throw new DataModelError("Cannot delete entity");
			}
		}

		public int DatenArt
		{
			get { return m_datenArt; }
		}

		public unsafe IReadOnlyList<ITTSubjectGroup> GetAll() => NativeElementList.GetAll(m_pElementDaten, p => SkipElement((CFachGruppe*)p), p => (ITTSubjectGroup)new TTSubjectGroupWrapper((CFachGruppe*)p, m_datenArt));

		public unsafe ITTSubjectGroup GetByName(string name) => NativeElementList.GetByName(m_pElementDaten, name, p => SkipElement((CFachGruppe*)p), p => (ITTSubjectGroup)new TTSubjectGroupWrapper((CFachGruppe*)p, m_datenArt));

		public unsafe ITTSubjectGroup Create(string name) => new TTSubjectGroupWrapper((CFachGruppe*)NativeElementList.Create(m_pElementDaten, sizeof(CFachGruppe), name), m_datenArt);

		/// <summary>
		/// Predicate handed to NativeElementList: with no filter it answers true for every element,
		/// otherwise the filter's answer for that element is returned.
		/// </summary>
		private unsafe bool SkipElement(CFachGruppe* pElement)
		{
			if(m_filter != null)
				return m_filter(pElement);

			return true;
		}
	}
}
