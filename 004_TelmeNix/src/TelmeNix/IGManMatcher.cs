namespace TelmeNix
{
    /// <summary>
    /// Where the main pane's warning button leads in limited mode (the support page).
    /// </summary>
    internal static class IGManMatcher
    {
        /// <summary>
        /// Address opened by the warning button; the older pane opened the same hidden string.
        /// </summary>
        public static string path
        {
            get { return StringResolver.DecodeString(-501131590); }
        }
    }
}
