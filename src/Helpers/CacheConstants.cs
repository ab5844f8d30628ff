namespace Reporting.Helpers {
    /// <summary>
    /// Cache Constants
    /// </summary>
    public static class CacheConstants {
        /// <summary>
        /// Cache key used for reports menu
        /// </summary>
        public const string CACHEKEY_REPORTS_MENU = "ReportsMenu";
    }
}
