/*
 * Names fixed column positions 0 to 2 for a grid layout built on GridInfo.
 */
namespace ValbeRa
{
    public class FachStundenGridInfo : Fenmelor.Grid.GridInfo
    {
        public const int NameColumn = 0;
        public const int KlassenehrerColumn = 1;
        public const int VerteilungColumn = 2;

        public FachStundenGridInfo()
        {
           
        }
    }
}
