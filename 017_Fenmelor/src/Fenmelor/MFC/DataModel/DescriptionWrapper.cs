/*
 * Creates description wrappers for native CBeschreibung objects and attaches the given context.
 * DescriptionTypes reads one character per entry from the native byte array and maps it through
 * DataUtil.GetTypeZuArt, keeping the array's order.
 */
namespace Fenmelor.MFC.DataModel
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Fenmelor.DataModel;
	using Fenmelor.Util;

	public class DescriptionWrapper : DescriptionWrapperBase, IDescription
   {
		#region Static Members

		public static unsafe DescriptionWrapper CreateDescription(CBeschreibung* pBeschreibung, IObjectContext pContext)
		{
			DescriptionWrapper description = Fenmelor.Util.DescriptionWrapperFactory.GetInstance().GetWrapper(pBeschreibung, 1);

			description.Context = pContext;

			return description;
		}

		#endregion

		#region IDescription Members

		public virtual unsafe IEnumerable<Type> DescriptionTypes
		{
			get
			{
				List<Type> result = new List<Type>();

				for (int i = 0; i < m_pObject->BeschreibungArtCount; i++)
				{
					unsafe
					{
						// When the stored count is larger than the array, the native
						// invalid-argument exception is raised.
						if (i >= m_pObject->BeschreibungArten.Count)
						{
							Module1.AfxThrowInvalidArgException();
							break;
						}

						byte b = ((byte*)m_pObject->BeschreibungArten.m_pData)[i];

						Type type = DataUtil.GetTypeZuArt((char)b);

						result.Add(type);
					}
				}

				return result;

			}
		}

		#endregion
	}
}
