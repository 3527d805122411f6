using System.Windows.Forms;

namespace ValbeRa
{
    /// <summary>
    /// Enthält alle von WindowsForms bereitgestellten Orentierungen
    /// </summary>
    internal enum Orentation
    {
        /// <summary>
        /// With no explicit values, Vertical is 0 and Horizontal 1, so reordering changes them.
        /// </summary>
        Vertical,
        Horizontal
    }
}
