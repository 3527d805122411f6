/*
 * Looks up a single timetable period by its integer identifier.
 */
namespace Fenmelor.Model.Timetabling
{
	public interface ITTPeriodDao
	{
		ITTPeriod GetPeriodById(int id);
	}
}
