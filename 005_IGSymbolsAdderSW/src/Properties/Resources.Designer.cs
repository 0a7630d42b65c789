namespace IGSymbolsAdder_SW.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to Resources.resx: the symbol table appended to Gtol.sym.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("IGSymbolsAdder_SW.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// The symbol library in Gtol.sym's text format: a "#" library line, then each symbol as a
        /// "*" line followed by its "A," drawing lines.
        /// </summary>
        internal static string IGSymbolTable
        {
            get { return ResourceManager.GetString("IGSymbolTable", Culture); }
        }
    }
}
