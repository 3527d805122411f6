/*
 * Creates wrappers for native CStTafel objects through the shared factory and attaches the given
 * context before returning them.
 */
namespace Fenmelor.MFC.DataModel
{
	using Fenmelor.DataModel;
	using Fenmelor.Util;

	public class LessonsTableWrapper : LessonsTableWrapperBase, ILessonsTable
	{
		#region Static Members

		public static unsafe LessonsTableWrapper CreateLessonsTable(CStTafel* pStTafel, IObjectContext pContext)
		{
			LessonsTableWrapper lessonsTable = Fenmelor.Util.LessonsTableWrapperFactory.GetInstance().GetWrapper(pStTafel, 1);

			lessonsTable.Context = pContext;

			return lessonsTable;
		}

		#endregion
	}
}
