/*
 * Fixed column indices 0 to 2 for a GridInfo grid holding Klasse, Fach and Verteilung.
 */
using Fenmelor.Forms.UntisGrid;

namespace Fenmelor.VtrStatistik
{
    public class FachVertretungenGridInfo : GridInfo
    {
        public const int KlasseColumn = 0;
        public const int FachColumn = 1;
        public const int VerteilungColumn = 2;
    }
}
