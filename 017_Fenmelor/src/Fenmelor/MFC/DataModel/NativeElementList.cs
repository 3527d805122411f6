using System;
using System.Collections.Generic;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
	/// <summary>
	/// The elements of one kind in the native element data as the element stores hand them out:
	/// all that the store's filter accepts, one of them by its short name, and a new one.
	/// </summary>
	internal static unsafe class NativeElementList
	{
		public static IReadOnlyList<T> GetAll<T>(CElementDaten* pElementDaten, Func<IntPtr, bool> accept, Func<IntPtr, T> wrap)
		{
			var result = new List<T>();
			for (int i = 0; i < pElementDaten->nAnzElemente; i++)
			{
				IntPtr pElement = (IntPtr)pElementDaten->m_arElemente[i];
				if (accept(pElement))
				{
					result.Add(wrap(pElement));
				}
			}
			return result;
		}

		/// <summary>
		/// The elements of a native list that have the type letter, in their order.
		/// </summary>
		public static List<T> Wrap<T>(CPtrArray* elements, char type, Func<IntPtr, T> wrap)
		{
			var result = new List<T>();
			for (int i = 0; i < elements->m_nSize; i++)
			{
				if (((CElement*)(*elements)[i])->m_chTyp == type)
				{
					result.Add(wrap((IntPtr)(*elements)[i]));
				}
			}
			return result;
		}

		/// <summary>
		/// The first accepted element whose short name is the name, or null.
		/// </summary>
		public static T GetByName<T>(CElementDaten* pElementDaten, string name, Func<IntPtr, bool> accept, Func<IntPtr, T> wrap)
		{
			for (int i = 0; i < pElementDaten->nAnzElemente; i++)
			{
				CElement* pElement = (CElement*)pElementDaten->m_arElemente[i];
				if (accept((IntPtr)pElement) && NetUtils.ConvertCStringToManaged(&pElement->m_atlKurz) == name)
				{
					return wrap((IntPtr)pElement);
				}
			}
			return default(T);
		}

		/// <summary>
		/// Adds a new element of the given record size with the short name, numbered one past the
		/// highest number the kind uses.
		/// </summary>
		public static IntPtr Create(CElementDaten* pElementDaten, int size, string name)
		{
			int number = 0;
			for (int i = 0; i < pElementDaten->nAnzElemente; i++)
			{
				number = Math.Max(number, ((CElement*)pElementDaten->m_arElemente[i])->m_iIndexSchl);
			}
			CElement* pElement = (CElement*)Module1.@new((uint)size);
			pElement->m_iIndexSchl = number + 1;
			NetUtils.ConvertManagedToCString(&pElement->m_atlKurz, name);
			Module1.AddElement(pElementDaten, pElement);
			return (IntPtr)pElement;
		}
	}
}
