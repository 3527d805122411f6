/*
 * Implements IEpochDao with a class whose only member is an empty parameterless constructor.
 */
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.MFC.DataModel
{
    public class EpochDao : IEpochDao
    {
        public EpochDao()
        {
        }
    }
}
