namespace TelmeNix.Drawing
{
    /// <summary>
    /// Element names of the four text parts of a drawing object's Text element.
    /// </summary>
    public static class Sw_IGDimensionTextConstantNames
    {
        public const string ABOVE = "Above";
        public const string PREFIX = "Prefix";
        public const string SUFFIX = "Suffix";
        public const string UNDER = "Under";
    }
}
