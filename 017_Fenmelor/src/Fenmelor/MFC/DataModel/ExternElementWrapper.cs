/*
 * Creates wrappers for native CExEl objects through the shared factory and attaches the given
 * context before returning them.
 */
namespace Fenmelor.MFC.DataModel
{
	using System.Windows;

	using Fenmelor.DataModel;
	using Fenmelor.Util;
	
	
	

	public class ExternElementWrapper : ExternElementWrapperBase, IExternElement
	{
		#region Static Members

		public static unsafe ExternElementWrapper CreateExternElement(CExEl* pExEl, IObjectContext pContext)
		{
			ExternElementWrapper extel = Fenmelor.Util.ExternElementWrapperFactory.GetInstance().GetWrapper(pExEl, 1);

			extel.Context = pContext;

			return extel;
		}


		#endregion
	}
}
