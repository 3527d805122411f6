using Fenmelor.Grid;

namespace ValbeRa
{
    /// <summary>
    /// Definiert den spezifischen Grid-Inhalt bzw. -Aufbau eines Grid Objektes im FernstundenplanPanel Objekt "FachVertretungen"
    /// </summary>
    public class FachVertretungenGridInfo : GridInfo
    {
       
        /// <summary>
        /// Column indexes of the per-subject substitution grid, starting at zero.
        /// </summary>
        public const int KlasseColumn     = 0;
        public const int FachColumn       = 1;
        public const int VerteilungColumn = 2;

        public FachVertretungenGridInfo() : base()
        {
            
        }
    }
}
