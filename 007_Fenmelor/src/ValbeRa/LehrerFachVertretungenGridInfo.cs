/*
 * Gives column indices 0 to 2 for a GridInfo-based grid, in the order Fach, Lehrer, then
 * Verteilung.
 */
namespace ValbeRa
{
    public class LehrerFachVertretungenGridInfo : Fenmelor.Grid.GridInfo
    {
        public const int FachColumn = 0;
        public const int LehrerColumn = 1;
        public const int VerteilungColumn = 2;

        public LehrerFachVertretungenGridInfo()
        {
        }
    }
}
