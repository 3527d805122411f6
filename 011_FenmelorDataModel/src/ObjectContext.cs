namespace Fenmelor.DataModel
{
    // Note: In effect, a static class cannot be instantiated and adds a level of type safety because it cannot accidentally be instantiated.
    public static class ObjectContext
    {
        /// <summary>
        /// Context slots that entity helpers compare by reference; reassigning one changes
        /// BelongsTo and GetSibling results.
        /// </summary>
        public static IObjectContext NativeWrappers { get; set; }
        public static IObjectContext CompareWrappers { get; set; }
        public static IObjectContext OriginalWrappers { get; set; }
    }
}
