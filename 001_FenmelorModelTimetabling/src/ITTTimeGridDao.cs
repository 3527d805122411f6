/*
 * Looks up a single time grid by its integer identifier.
 */
namespace Fenmelor.Model.Timetabling
{
	public interface ITTTimeGridDao
	{
		ITTTimeGrid GetTimeGridById(int id);
	}
}
