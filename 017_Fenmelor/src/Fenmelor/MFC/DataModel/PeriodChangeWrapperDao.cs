using Fenmelor.Model.Administration;

namespace Fenmelor.MFC.DataModel
{
	public partial class PeriodChangeWrapperDao : IPeriodChangeDao
	{
	}
}
