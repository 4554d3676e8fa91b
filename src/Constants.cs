namespace Evangeline {
    /// <summary>
    /// Constants initialization class.
    /// </summary>
    static class Constants {
        /// <summary>
        /// Const values are copied into callers; rebuild them after changing.
        /// </summary>
        public const string PRODUCT_NAME = "Northwind EGIS Gateway";
        public const string MANUFACTURER = "Northwind";
    }
}
