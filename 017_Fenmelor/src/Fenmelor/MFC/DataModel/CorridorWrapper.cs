/*
 * Creates corridor wrappers for native CGang objects through the shared factory and attaches the
 * given context. Departments returns whatever list is held in the protected field.
 */
namespace Fenmelor.MFC.DataModel
{
	using System.Collections.Generic;
	using Fenmelor.DataModel;
	using Fenmelor.Util;

	public class CorridorWrapper : CorridorWrapperBase, ICorridor
   {
		protected IList<IDepartment> m_pDepartments;

		#region Static Members

		public static unsafe CorridorWrapper CreateCorridor(CGang* pGang, IObjectContext pContext)
		{
			CorridorWrapper corridor = Fenmelor.Util.CorridorWrapperFactory.GetInstance().GetWrapper(pGang, 1);

			corridor.Context = pContext;

			return corridor;
		}

		#endregion		

		#region ICorridor Members

		public virtual IEnumerable<IDepartment> Departments
		{
			get
			{
				return m_pDepartments;
			}
		}

		#endregion
	}
}
