/*
 * Creates department wrappers for native CAbt objects through the shared factory and attaches the
 * given context. AllDepartments on any department returns the one shared all-departments object.
 */
namespace Fenmelor.MFC.DataModel
{
	using Fenmelor.DataModel;
	using Fenmelor.Util;

	public class DepartmentWrapper : DepartmentWrapperBase, IDepartment
	{
		#region Static Members

		public static unsafe DepartmentWrapper CreateDepartment(CAbt* pAbt, IObjectContext pContext)
		{
			DepartmentWrapper department = Fenmelor.Util.DepartmentWrapperFactory.GetInstance().GetWrapper(pAbt, 1);

			department.Context = pContext;

			return department;
		}



		#endregion

		#region IDepartment Members

		public virtual IDepartment AllDepartments
		{
			get
			{
				return AllDepartmentsSingleton.Instance;
                
			}
		}

		#endregion
	}
}
