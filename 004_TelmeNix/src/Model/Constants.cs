using System.Collections.Generic;

namespace TelmeNix.Definitions
{
    /// <summary>
    /// Fixed texts used to build the display text of chamfer requirements, for example
    /// "1.5 x 45°" and a default tolerance " [1.4 .. 1.6]".
    /// </summary>
    internal static class CONSTANT
    {
        public const string DEGREE_SYMBOL = "°";
        public const string DASH_SEPARATOR = " x ";
        public const string DIMMENTION_SYMBOL = "";
        public const string LOWER_STRING = " [";
        public const string UPPER_STRING = " .. ";
        public const string TOLERANCE_SUFFIX = "]";
    }

    /// <summary>
    /// Name-to-number tables built on first use and kept for later calls.
    /// </summary>
    internal static class IdLookupTables
    {
        internal static Dictionary<string, int> IdLookupFour;
    }
}
