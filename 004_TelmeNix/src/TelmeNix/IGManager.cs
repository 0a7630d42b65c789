using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;

namespace TelmeNix
{
    /// <summary>
    /// The hub between the add-in, the open project, the program settings and the main pane.
    /// Its statics are what the rest of the program reads: the UI culture, the string table,
    /// the program settings and the program folder.
    /// </summary>
    public partial class IGManager
    {
        /// <summary>UI culture of every localized string.</summary>
        public static CultureInfo Culture { get; set; } = new CultureInfo("en");

        /// <summary>The program's string table (LocalizedResources).</summary>
        public static ResourceManager Strings { get; set; } = LocalizedResources.ResourceManager();

        /// <summary>Program settings, loaded from the settings file in ProgramLocation.</summary>
        public static TelmeNix.Settings.SettingsDB Options { get; set; }

        /// <summary>Folder the program runs from; file names are appended to it.</summary>
        public static string ProgramLocation { get; set; } = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');

        /// <summary>Format of dimension values; the digits come from the NumberFormatInfo passed with it.</summary>
        public static string DOUBLE_FORMAT = "F";

        /// <summary>Revision counter written into a new report template.</summary>
        public static int revisionLevel = 1;

        /// <summary>Raised by RaiseItemChanged: the sender is the changed item, e is KeyValuePair(id, kind).</summary>
        internal static event GenericEventHandler ItemChanged;

        /// <summary>
        /// Told by an item (measurement, dimension behaviour, template item) that it changed:
        /// ids is KeyValuePair(item id, kind of change).
        /// </summary>
        public static void RaiseItemChanged(object item, object ids)
        {
            GenericEventHandler handler = ItemChanged;
            if (handler != null)
                handler(item, ids);
        }
    }
}
