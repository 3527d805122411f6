/*
 * Column index constants for a grid built on GridInfo: name at 0, Klassenehrer at 1, Verteilung at
 * 2.
 */
namespace Fenmelor.VtrStatistik
{
    public class FachStundenGridInfo : Fenmelor.Forms.UntisGrid.GridInfo
    {
        public const int NameColumn = 0;
        public const int KlassenehrerColumn = 1;
        public const int VerteilungColumn = 2;

        public FachStundenGridInfo()
        {
           
        }
    }
}
