/*
 * Column index constants for a grid built on GridInfo: name at 0, Klassenlehrer at 1, Verteilung
 * at 2.
 */
namespace Fenmelor.VtrStatistik
{
    public class StundenVerteilungGridInfo : Fenmelor.Forms.UntisGrid.GridInfo
    {
        public const int NameColumn = 0;
        public const int KlassenlehrerColumn = 1;
        public const int VerteilungColumn = 2;

        public StundenVerteilungGridInfo()
        {
           
        }
    }
}
