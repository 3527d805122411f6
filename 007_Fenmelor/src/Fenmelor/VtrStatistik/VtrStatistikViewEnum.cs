namespace Fenmelor.VtrStatistik
{
    /// <summary>
    /// This enumeration defines the different views for the absence statistik.
    /// </summary>
    public enum VtrStatistikViewEnum
    {
        /// <summary>
        /// Explicit values keep the view numbering fixed.
        /// </summary>
        MainView = 0,
        LehrerView = 1,
        KlassenView = 2,
    }
}
