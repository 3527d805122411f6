/*
 * Identifies the two list tabs, with values 0 and 1 set explicitly.
 */
namespace Fenmelor.VtrStatistik
{
    public enum VtrListeTabEnum
    {
        EntfallsTab = 0,
        VertretungenTab = 1,
    }
}
