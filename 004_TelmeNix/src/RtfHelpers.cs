/*
 * Compares, searches and splits strings that may be RTF or plain text. Each method loads its input
 * into a RichTextBox, choosing Rtf or Text by IsRtfText. SameTextAndFormatting is the core test.
 * It needs equal plain text, and each character must agree on whether it uses one specific font.
 * The FindMeasurementDefinition overloads scan a list with that test and return the first match.
 * SplitRtfByChar cuts text at a separator character and returns each piece as RTF. GetFontRuns
 * groups neighbouring characters by font name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeNix.Settings.Data_objects;
using System.Windows.Forms;

static class RtfHelpers
{
    /// <summary>
    /// On the first match, i_definition is replaced with the list's stored Name, so the caller gets
    /// that entry's exact markup.
    /// </summary>
    internal static bool FindMeasurementDefinition(ref List<MeasurmentTypeDefintion> s_definitions, ref string i_definition)
    {
        foreach (MeasurmentTypeDefintion temp in s_definitions)
            if (SameTextAndFormatting(temp.Name, i_definition))
            {
                i_definition = temp.Name;
                return true;
            }
        return false;
    }

    internal static bool FindMeasurementDefinition(ref List<StructureTypeDefintion> s_definitions, ref string i_definition)
    {
        foreach (StructureTypeDefintion temp in s_definitions)
            if (SameTextAndFormatting(temp.Name, i_definition))
            {
                i_definition = temp.Name;
                return true;
            }
        return false;
    }

    /// <summary>
    /// Works like the typed overloads, but on plain strings.
    /// </summary>
    internal static bool FindMeasurementDefinition(ref List<string> s_definitions, ref string i_definition)
    {
        foreach (string temp in s_definitions)
            if (SameTextAndFormatting(temp, i_definition))
            {
                i_definition = temp;
                return true;
            }
        return false;
    }
    internal static bool SameTextAndFormatting(string arg_1, string arg_2)
    {
        // A null on either side never matches, even if both are null.
        if ((arg_1 == null) || (arg_2 == null))
            return false;

        RichTextBox source_1 = new RichTextBox();
        RichTextBox source_2 = new RichTextBox();

        if (RtfHelpers.IsRtfText(arg_1))
            source_1.Rtf = arg_1;
        else
            source_1.Text = arg_1;

        if (RtfHelpers.IsRtfText(arg_2))
            source_2.Rtf = arg_2;
        else
            source_2.Text = arg_2;


        // The text is compared first, and fonts are checked only when the characters are
        // identical.
        if (source_2.Text.Equals(source_1.Text))
        {
            for (int sym_counter = 0; sym_counter < source_2.Text.Length; sym_counter++)
            {
              
                source_2.Select(sym_counter, 1);
                source_1.Select(sym_counter, 1);

                // Only use of this one font counts. For example, Arial against Times New Roman at
                // the same position still matches.
                if ((source_2.SelectionFont.Name.Equals("FND Analisis Recmed Cummings"))&&(!source_1.SelectionFont.Name.Equals("FND Analisis Recmed Cummings")))                   
                        return false;
                
                if ((!source_2.SelectionFont.Name.Equals("FND Analisis Recmed Cummings")) && (source_1.SelectionFont.Name.Equals("FND Analisis Recmed Cummings")))                
                        return false;                    
            }


            return true;

        }
        
        source_1.Dispose();
        source_2.Dispose();

        // Different text gives false.
        return false;
    }
    /// <summary>
    /// Returns the matching object itself, or null when nothing matches.
    /// </summary>
    public static MeasurmentDefinitionObject FindMeasurementDefinition(ref List<MeasurmentDefinitionObject> s_definitions, ref string i_definition)
    {
        foreach (MeasurmentDefinitionObject temp in s_definitions)
            if (SameTextAndFormatting(temp.Name, i_definition))
            {
                i_definition = temp.Name;
                return temp;
            }
        return null;
    }

    internal static bool IsRtfText(string arg_1)
    {            
        // Text starting with "{\rtf1" but with no "\f" anywhere is loaded as plain text.
        return arg_1.StartsWith("{\\rtf1") && arg_1.Contains("\\f");
    }

    /// <summary>
    /// Формат ячейки
    /// </summary>
    /// <param name="i">Десятичный символ форматирования</param>
    /// <param name="i_code">Селленное описание формата</param>
    /// <returns></returns>
    internal static List<string> SplitRtfByChar(char i, string i_code)
    {
        List<string> result = new List<string>();
        RichTextBox format = new RichTextBox();

        if (RtfHelpers.IsRtfText(i_code))
            format.Rtf = i_code;
        else
            format.Text = i_code;

        // Starting at -1 makes the first piece begin at index 0.
        int last_begining = -1;

        for (int counter = 0; counter < format.Text.Length; counter++)
        {                
            if (format.Text[counter] == i)
            {
                // For "a;b;" split on ';', this selects (0,1) "a" and then (2,1) "b". Two
                // separators in a row give an empty piece.
                format.Select(last_begining + 1, counter - last_begining - 1);
                result.Add(format.SelectedRtf);
                last_begining = counter;
            }
        }

        // This adds the text after the last separator. A trailing separator adds nothing, so
        // "a;b;" gives two pieces. Empty input gives an empty list.
        if (last_begining < format.Text.Length - 1)
        {
            format.Select(last_begining + 1, format.Text.Length - last_begining - 1);
            result.Add(format.SelectedRtf);
        }

        format.Dispose();

        return result;
    }


    /// <summary>
    /// Moves the selection of the caller's box. Each pair is (text, font name). For example, "ab"
    /// in one font and "c" in another gives [("ab",font1),("c",font2)].
    /// </summary>
    internal static List<KeyValuePair<string, string>> GetFontRuns(ref System.Windows.Forms.RichTextBox i_definitions)
    {
        List<KeyValuePair<string, string>> temp = new List<KeyValuePair<string, string>>();
        if (i_definitions.Text.Length != 0)
        {
            i_definitions.SelectionStart = 0;
            i_definitions.SelectionLength = 1;
            string acc = i_definitions.SelectedText;
            string old_source = i_definitions.SelectionFont.Name;

            for (int index = 1; index < i_definitions.Text.Length; index++)
            {
                i_definitions.SelectionStart = index;
                i_definitions.SelectionLength = 1;
                // A character in the same font as the previous one extends the current run. A
                // different font closes the run and starts a new one.
                if (i_definitions.SelectionFont.Name.Equals(old_source))
                    acc += i_definitions.SelectedText;
                else
                {
                    KeyValuePair<string, string> slice = new KeyValuePair<string, string>(acc, old_source);
                    temp.Add(slice);                        
                    acc = i_definitions.SelectedText;
                    old_source = i_definitions.SelectionFont.Name;
                }
            }
            // The last run is added after the loop.
            KeyValuePair<string, string> slice_1 = new KeyValuePair<string, string>(acc, old_source);
            temp.Add(slice_1);
        }
        return temp;
    }
}
