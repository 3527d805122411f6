/*
 * Gives fixed column indices for a GridInfo-based grid, so callers can address cells by name
 * instead of by position.
 */
namespace ValbeRa
{
    public class KlassenVertretungenGridInfo : Fenmelor.Grid.GridInfo
    {
        public const int DatumColumn = 0;
        public const int StundeColumn = 1;
        public const int ArtColumn = 2;
        public const int TextColumn = 3;
        public const int LehrerColumn = 4;
        public const int KlasseColumn = 5;
        public const int FachColumn = 6;
        public const int RaumColumn = 7;

        /// <summary>
        /// No constant here takes index 8, so these two sit at 9 and 10.
        /// </summary>
        public const int AbsGrundColumn = 9;
        public const int AbsNrColumn = 10;

        public KlassenVertretungenGridInfo()
        {
        }
    }
}
