namespace ValbeRa
{
    /// <summary>
    /// Enums für die Tabs der Statistik
    /// </summary>
    public enum VtrStatistikViewEnum
    {
        /// <summary>
        /// Values are fixed explicitly; renumbering changes any stored or cast integers.
        /// </summary>
        MainView = 0,
        LehrerView = 1,
        KlassenView = 2,
    }
}
