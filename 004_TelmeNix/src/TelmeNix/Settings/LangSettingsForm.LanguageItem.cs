using System.Globalization;

namespace TelmeNix.Settings
{
    public partial class LangSettingsForm
    {
        private sealed partial class LanguageItem
        {
            /// <summary>The culture of this language.</summary>
            public CultureInfo selectedCulture()
            {
                // The held instance itself is returned, not a copy.
                return _cultInfo;
            }
        }
    }
}
