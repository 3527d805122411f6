using System.Collections.Generic;

namespace Fenmelor.MFC.Window
{
	public class CTeacherValuesWindow : CFensterWindow
	{
		/// <summary>
		/// Its frame shows the values page of the teacher selected in the teachers' master-data window
		/// (else of the first teacher), at each showing.
		/// </summary>
		protected override unsafe void OnAfterShow(IDictionary<string, string> parameters)
		{
			Module1.ShowTeacherValuesPage(GetChildFrame());
		}
	}
}
