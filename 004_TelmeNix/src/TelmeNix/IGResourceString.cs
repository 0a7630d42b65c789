namespace TelmeNix
{
    /// <summary>
    /// Keys of the report captions in the program's string table (IGManager.Strings).
    /// </summary>
    public static class IGResourceString
    {
        /// <summary>
        /// The key strings equal the constant names and are looked up in IGManager.Strings.
        /// Changing a value needs the same key in the string table.
        /// </summary>
        public const string MASTER_LIST_HEADER_COL1 = "MASTER_LIST_HEADER_COL1";
        public const string MASTER_LIST_HEADER_COL2 = "MASTER_LIST_HEADER_COL2";
        public const string MASTER_LIST_HEADER_COL3 = "MASTER_LIST_HEADER_COL3";
        public const string MASTER_LIST_HEADER_COL4 = "MASTER_LIST_HEADER_COL4";
        public const string MASTER_LIST_HEADER_COL5 = "MASTER_LIST_HEADER_COL5";
        public const string MASTER_LIST_HEADER_COL6 = "MASTER_LIST_HEADER_COL6";
        public const string MASTER_LIST_HEADER_COL7 = "MASTER_LIST_HEADER_COL7";
        /// <summary>
        /// Keys from here on caption the report box and footer, not the master list.
        /// </summary>
        public const string REPORT_BOX_COMPANY_INFO = "REPORT_BOX_COMPANY_INFO";
        public const string XML_BOX_INFO_ITEM = "XML_BOX_INFO_ITEM";
        public const string XML_BOX_INFO_RE = "XML_BOX_INFO_RE";
        public const string XML_BOX_INFO_CAT = "XML_BOX_INFO_CAT";
        public const string XML_BOX_INFO_DRG = "XML_BOX_INFO_DRG";
        public const string XML_FOOTER_REPORT_BUILT = "XML_FOOTER_REPORT_BUILT";
        public const string XML_FOOTER_DELIVERED_BY = "XML_FOOTER_DELIVERED_BY";
        public const string XML_FOOTER_APPROVED_BY = "XML_FOOTER_APPROVED_BY";
    }
}
