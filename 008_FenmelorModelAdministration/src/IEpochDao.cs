/*
 * Declares a single parameterless call that supplies an Epoch to callers.
 */
using Fenmelor.FrameworkExtensions;

namespace Fenmelor.Model.Administration
{
    public interface IEpochDao
    {
        Epoch Get();
    }
}
