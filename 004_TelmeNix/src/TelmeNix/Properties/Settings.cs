namespace TelmeNix.Properties
{
    /// <summary>
    /// The application settings the code reads: the name of the program settings file, appended
    /// directly to IGManager.ProgramLocation (so it carries its own leading separator).
    /// </summary>
    internal sealed class Settings
    {
        private static readonly Settings defaultInstance = new Settings();

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        public string SetFile
        {
            get { return @"\ProgramSettings.xml"; }
        }
    }
}
