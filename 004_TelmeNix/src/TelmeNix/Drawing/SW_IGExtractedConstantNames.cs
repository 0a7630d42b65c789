/*
 * Only string constants, which give the spelling of each element in the drawing-objects XML.
 * Writing and reading go through the same constants, so a changed value stops matching XML written
 * with the old one. The constant names sometimes differ from their values.
 */
namespace TelmeNix.Drawing
{
    /// <summary>
    /// Element names of the drawing-objects XML (one element per extracted drawing object, named
    /// by its kind, with its fields as child elements).
    /// </summary>
    public static class SW_IGExtractedConstantNames
    {
        /// <summary>
        /// Code must use the constant and not its name, because the XML holds only the value; GTOL,
        /// for example, is written as GeometricDimension.
        /// </summary>
        public const string DIMENSION = "Dimension";
        public const string STRUCTURE = "Structure";
        public const string CHAMFER_DIMENSION = "ChamferDimension";
        public const string GTOL = "GeometricDimension";
        public const string DATUM = "Datum";
        public const string SURFACE = "Surface";
        public const string SURFACE_JIS2013 = "SurfaceJis2013";
        public const string CUSTOM_PROPERTIES = "CustomProperties";
        public const string CUSTOM_PROPERTIES_VALUE = "Value";
        public const string FULL_NAME = "FullName";
        public const string NAME = "Name";
        public const string SHEET = "Sheet";
        public const string VIEW = "View";
        public const string BALLON = "Ballon";
        public const string TO_BE_INSPECTED = "ToBeInspected";
        public const string TEXT = "Text";
        public const string POSITION = "Position";
        public const string X = "X";
        public const string Y = "Y";
        public const string TOLERANCE_USE_DEFAULT = "UseDefault";
        public const string TOLERANCE_LOWER_VALUE = "LowerValue";
        public const string TOLERANCE_UPPER_VALUE = "UpperValue";
    }
}
