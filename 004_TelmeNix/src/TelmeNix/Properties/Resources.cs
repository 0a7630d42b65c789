namespace TelmeNix.Properties
{
    /// <summary>
    /// Text resources the code reads: the thread and surface symbol tables (XML: Main/Class[@Name]/Symbol)
    /// and the default SolidWorks custom property names (one per line, CRLF).
    /// </summary>
    internal static class Resources
    {
        /// <summary>Thread classes; each Symbol's GTolSymbol attribute is a thread designation.</summary>
        internal static string ThreadsXML
        {
            get
            {
                return "<Main>"
                    + "<Class Name=\"Metric\">"
                    + "<Symbol GTolSymbol=\"M3\"/><Symbol GTolSymbol=\"M4\"/><Symbol GTolSymbol=\"M5\"/>"
                    + "<Symbol GTolSymbol=\"M6\"/><Symbol GTolSymbol=\"M8\"/><Symbol GTolSymbol=\"M10\"/>"
                    + "<Symbol GTolSymbol=\"M12\"/><Symbol GTolSymbol=\"M16\"/><Symbol GTolSymbol=\"M20\"/>"
                    + "</Class>"
                    + "<Class Name=\"UNC\">"
                    + "<Symbol GTolSymbol=\"1/4-20\"/><Symbol GTolSymbol=\"5/16-18\"/><Symbol GTolSymbol=\"3/8-16\"/>"
                    + "<Symbol GTolSymbol=\"1/2-13\"/>"
                    + "</Class>"
                    + "</Main>";
            }
        }

        /// <summary>Surface classes; each Symbol's text is a roughness value.</summary>
        internal static string SurfaceXML
        {
            get
            {
                return "<Main>"
                    + "<Class Name=\"Ra\">"
                    + "<Symbol>0.4</Symbol><Symbol>0.8</Symbol><Symbol>1.6</Symbol><Symbol>3.2</Symbol>"
                    + "<Symbol>6.3</Symbol><Symbol>12.5</Symbol>"
                    + "</Class>"
                    + "</Main>";
            }
        }

        /// <summary>Custom property names found in the standard SolidWorks document templates.</summary>
        internal static string SwDefaultCustomProperties
        {
            get
            {
                return "Description\r\nPartNo\r\nRevision\r\nMaterial\r\nWeight\r\nFinish\r\nDrawnBy\r\nDrawnDate\r\n"
                    + "CheckedBy\r\nCheckedDate\r\nApprovedBy\r\nApprovedDate\r\nCompanyName\r\nProject\r\nTitle\r\n";
            }
        }
    }
}
