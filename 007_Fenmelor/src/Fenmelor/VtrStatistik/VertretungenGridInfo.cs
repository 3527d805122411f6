/*
 * Fixed column indices for a GridInfo grid, running from Datum at 0 to AbsNr at 10.
 */
using Fenmelor.Forms.UntisGrid;

namespace Fenmelor.VtrStatistik
{
    public class VertretungenGridInfo : GridInfo
    {
        public const int DatumColumn = 0;
        /// <summary>
        /// Each index is one past the one before, so inserting a column shifts every later index.
        /// </summary>
        public const int StundeColumn = DatumColumn + 1;
        public const int ArtColumn = StundeColumn + 1;
        public const int TextColumn = ArtColumn + 1;
        public const int LehrerColumn = TextColumn + 1;
        public const int KlasseColumn = LehrerColumn + 1;
        public const int FachColumn = KlasseColumn + 1;
        public const int RaumColumn = FachColumn + 1;
        public const int EntfallZaehlenColumn = RaumColumn + 1;
        public const int AbsGrundColumn = EntfallZaehlenColumn + 1;
        public const int AbsNrColumn = AbsGrundColumn + 1;
    }
}
