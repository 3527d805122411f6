/*
 * Column index constants for a grid built on GridInfo, in this order: name, Abs, EntTage, Entfall
 * and Vtr, from 0 to 4.
 */
namespace Fenmelor.VtrStatistik
{
    public class StundenGridInfo : Fenmelor.Forms.UntisGrid.GridInfo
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
