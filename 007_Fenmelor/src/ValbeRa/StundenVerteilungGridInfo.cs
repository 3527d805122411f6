/*
 * Fixes columns 0 to 2 for a GridInfo grid, the same positions FachStundenGridInfo uses.
 */
namespace ValbeRa
{
    public class StundenVerteilungGridInfo : Fenmelor.Grid.GridInfo
    {
        public const int NameColumn = 0;
        public const int KlassenlehrerColumn = 1;
        public const int VerteilungColumn = 2;

        public StundenVerteilungGridInfo()
        {
        }
    }
}
