namespace ValbeRa
{
    /// <summary>
    /// Enums für die Tabs der Vertretungsliste
    /// </summary>
    public enum VtrListeTabEnum 
    {
        /// <summary>
        /// Values are fixed explicitly; renumbering changes any stored or cast integers.
        /// </summary>
        EntfallsTab = 0,
        VertretungenTab = 1,
    }
}
