// Stand-in for the maker's AlbIO library (XML and document I/O), which can't be had: written from its
// callers. The XML tag and text constants that 004's ReportTemplate reads and writes. Where the project's
// own code reads the same element by another route, the value is the one that code gets; where nothing
// fixes a value, the constant's own name is used.
namespace AlbIO
{
    public static class XMLStringTables
    {
        // The revision (template) file is also read by ReportProjectManager through
        // StringResolver.DecodeString: its document element (-1831820335), its report counter
        // (-1831853306) and its drawing file name (-1831853271). These are the stand-in decoder's
        // placeholders for those ids, so both routes meet the same elements.
        public const string XML_BASE_PATH_STRING = "s2463146961";
        public const string XML_ROOT_REPORT_REVISION_TAG_STRING = "s2463113990";
        public const string XML_SW_FILE_INFO_PATH_TAG_STRING = "s2463114025";

        public const string XML_FLEXFIELDS_TAG_STRING = "XML_FLEXFIELDS_TAG_STRING";
        public const string XML_PICTURE_PATH_STRING = "XML_PICTURE_PATH_STRING";
        public const string XML_INFO_TEMPATE_NAME = "XML_INFO_TEMPATE_NAME";
        public const string XML_ITEM_NO_TAG_STRING = "XML_ITEM_NO_TAG_STRING";
        public const string XML_RE_TAG_STRING = "XML_RE_TAG_STRING";
        public const string XML_CAT_NO_TAG_STRING = "XML_CAT_NO_TAG_STRING";
        public const string XML_DRG_NO_TAG_STRING = "XML_DRG_NO_TAG_STRING";
        public const string XML_VERSION_TAG_STRING = "XML_VERSION_TAG_STRING";
        public const string XML_DESCRIPTION_TAG_STRING = "XML_DESCRIPTION_TAG_STRING";
        public const string XML_ORDER_NO_TAG_STRING = "XML_ORDER_NO_TAG_STRING";
        public const string XML_CUST_NAME_TAG_STRING = "XML_CUST_NAME_TAG_STRING";
        public const string XML_SYNC_PATH_COLLECTION_TAG_STRING = "XML_SYNC_PATH_COLLECTION_TAG_STRING";
        public const string XML_VIEW_TAG_STRING = "XML_VIEW_TAG_STRING";

        /// <summary>Directory separator of the stored paths (the code cuts "folder" + SEPERATOR off them).</summary>
        public const string SEPERATOR = "\\";

        // Pieces of the duplicate-ID message that ReportTemplate builds while loading.
        public const string XML_NEW_LINE = "\r\n";
        public const string XML_SYNC_PROBLEM = "XML_SYNC_PROBLEM";
        public const string XML_SYNC_TITLE = "XML_SYNC_TITLE";
        public const string XML_DOC_END = "XML_DOC_END";

        // Balloon text written into the drawing when the naming convention is on.
        public const string BUILD_SPLITING = "BUILD_SPLITING";
        public const string BUILD_ENDLINE = "BUILD_ENDLINE";

        /// <summary>
        /// Selection type of a dimension balloon: 006's SwAddin passes it to SelectByID2 to select the
        /// display dimension, which SolidWorks names "DIMENSION".
        /// </summary>
        public const string FREE_TEXT_CHAR = "DIMENSION";
        public const string REFRENCE_MODEL_TEXT = "REFRENCE_MODEL_TEXT";
        public const string REFRENCE_LOCATION_TEXT = "REFRENCE_LOCATION_TEXT";

        // Mail-merge field names of the Word report.
        public const string MS_WORD_REVISION_NUMBER = "MS_WORD_REVISION_NUMBER";
        public const string MS_WORD_ITEM_NUMBER = "MS_WORD_ITEM_NUMBER";
        public const string MS_WORD_CAT_NO = "MS_WORD_CAT_NO";
        public const string MS_WORD_DRG_NO = "MS_WORD_DRG_NO";
        public const string MS_WORD_VERSION = "MS_WORD_VERSION";
        public const string MS_WORD_DESCRIPTION = "MS_WORD_DESCRIPTION";
        public const string MS_WORD_ORDER_NO = "MS_WORD_ORDER_NO";
        public const string MS_WORD_CUSTOMER_NAME = "MS_WORD_CUSTOMER_NAME";
        public const string MS_WORD_EXTRA_INFO = "MS_WORD_EXTRA_INFO";
        public const string MS_WORD_PICTURE = "MS_WORD_PICTURE";
        public const string MS_WORD_REPORT_DATE = "MS_WORD_REPORT_DATE";

        /// <summary>
        /// Line break inside the XSL-FO report text: the same empty block that ShapeData writes between
        /// tables.
        /// </summary>
        public const string LINE_END = "<fo:block/>";
    }
}
