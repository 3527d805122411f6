namespace Fenmelor.FrameworkExtensions.Configuration
{
    /// <summary>
    /// Indicates the possible locations of where settings can be stored.
    /// </summary>
    /// <remarks>
    /// User scoped settings are stored per user and are exported to protect against data loss.
    /// 
    /// Local scoped settings are stored per user and are not exported.
    /// 
    /// Global scoped settings are stored per application and are not exported.
    /// </remarks>
    public enum SettingsScope
    {
        /// <summary>
        /// Values are implicit, so Global is 0, Local 1 and User 2; reordering or inserting members
        /// changes these numbers.
        /// </summary>
        Global,
        Local,
        User
    }
}
