/*
 * Names the zero-based column positions of one grid layout as integer constants on top of
 * GridInfo, whose parameterless constructor is called without adding anything.
 */
using Fenmelor.Grid;

namespace ValbeRa
{
    /// <summary>
    /// Definiert den spezifischen Grid-Inhalt bzw. -Aufbau eines Grid Objektes im FernstundenplanPanel Objekt FMF "Vertretungen"
    /// </summary>
    public class VertretungenGridInfo : GridInfo
    {
        
        /// <summary>
        /// Each constant is a column index; the eleven values run from 0 to 10 without gaps, so
        /// inserting a column means shifting every later index.
        /// </summary>
        public const int DatumColumn      = 0;
        public const int StundeColumn     = 1;
        public const int ArtColumn        = 2;
        public const int TextColumn       = 3;
        public const int LehrerColumn     = 4;
        public const int KlasseColumn     = 5;
        public const int FachColumn       = 6;
        public const int RaumColumn       = 7;
        public const int EntfallZaehlenColumn    = 8;
        public const int AbsGrundColumn   = 9;
        public const int AbsNrColumn   = 10;

        public VertretungenGridInfo() : base()
        {
            
        }
       
    }
}
