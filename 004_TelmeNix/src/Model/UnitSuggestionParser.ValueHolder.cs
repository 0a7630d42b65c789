using TelmeNix.Settings.Data_objects;

internal sealed partial class UnitSuggestionParser
{
    private sealed partial class ValueHolder
    {
        /// <summary>
        /// True for the definition named by the translated text (same text and formatting).
        /// </summary>
        public bool Matches(MeasurmentDefinitionObject definition)
        {
            return RtfHelpers.SameTextAndFormatting(definition.Name, Text);
        }
    }
}
