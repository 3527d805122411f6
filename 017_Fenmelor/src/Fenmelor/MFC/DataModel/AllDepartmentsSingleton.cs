/*
 * Provides one shared department object that stands for all departments. Instance creates it on
 * first use and resets its context to the native wrappers on every read, and AllDepartments
 * returns the object itself.
 */
namespace Fenmelor.MFC.DataModel
{
	using Fenmelor.DataModel;
	using Fenmelor.Util;

	public class AllDepartmentsSingleton : ElementDummyBase, IDepartment
	{
		#region Singleton

		private static IDepartment s_singletonInstance = null;

		public static IDepartment Instance
		{
			get
			{
                if (s_singletonInstance == null)
				{

					s_singletonInstance = new AllDepartmentsSingleton();
				}

                s_singletonInstance.Context = ObjectContext.NativeWrappers;

                return s_singletonInstance;

			}
		}

		#endregion 

		public virtual IDepartment AllDepartments
		{
			get
			{
				return this;
			}
		}		
	}

}
