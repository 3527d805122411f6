/*
 * Looks up a single ITTMinutPeriod by its integer Id.
 */
namespace Fenmelor.Model.Timetabling
{
    public interface ITTMinutPeriodDao
    {
        ITTMinutPeriod GetPeriodById(int id);
    }
}
