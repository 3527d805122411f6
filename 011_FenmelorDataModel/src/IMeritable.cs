/*
 * Exposes a read-only merit factor as a double.
 */
namespace Fenmelor.DataModel
{
    public interface IMeritable
    {
        double MeritFactor { get; }
    }
}
