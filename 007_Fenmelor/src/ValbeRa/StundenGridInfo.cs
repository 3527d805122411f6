/*
 * Fixes five column positions, 0 through 4, for a GridInfo-based grid, one constant per column.
 */
namespace ValbeRa
{
    public class StundenGridInfo:Fenmelor.Grid.GridInfo
    {
        public const int NameColumn = 0;
        public const int AbsColumn = 1;
        public const int EntTageColumn = 2;
        public const int EntfallColumn = 3;
        public const int VtrColumn = 4;

        public StundenGridInfo()
        {
        }
    }
}
