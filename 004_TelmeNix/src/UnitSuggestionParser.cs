/*
 * Splits a unit formula into dimension suggestions. Each piece becomes a dimSuggest holding a
 * value text, an operation code and a resolved measurement name, and is inserted into a caller's
 * list. The end offsets of recognised pieces in the original formula are collected in a second
 * caller list. ParseSuggestions cuts the formula at "{^}" and then before every plus or minus
 * sign, and passes each piece to AnalyzeUnitFormulaMeasurements. That method picks the longest
 * dimension-pattern match, lets ChangeOpTypeByDimType set the operation and offsets for it, and
 * recurses on the text before and after the match. Name lookups search the measurement definitions
 * given to the constructor.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using TelmeNix.Settings.Data_objects;
using TelmeNix.Data_objects;
using TelmeNix.Definitions;

internal sealed partial class UnitSuggestionParser
{
    /// <summary>
    /// The definitions searched by every name lookup in this class.
    /// </summary>
    List<MeasurmentDefinitionObject> MeasurementList;
    /// <summary>
    /// Its presence in the upper-cased piece switches the DIST branch and the translators to their
    /// older candidate sets.
    /// </summary>
    private string preWS3Tag = StringResolver.DecodeString(-1831861580);

    public UnitSuggestionParser(List<MeasurmentDefinitionObject> measurementList)
    {
        this.MeasurementList = measurementList;
    }

    /// <summary>
    /// this function analyze the formula into dimentions and operations.
    /// </summary>
    /// <param name="formula">The analyzed formula.</param>
    internal void ParseSuggestions(string formula, ref List<UnanalyzeStructureObject.dimSuggest> listOfDims, ref List<int> listOfDimIndexes)
    {
        // Two positions are tracked. locationInUnitFormula is the insert index in listOfDims, and
        // locationInOrgFormula is the character offset in the whole formula, advanced by each
        // piece and by the three-character separator. For example, "A+B{^}C" gives pieces "A" at
        // 0, "+B" at 1 and "C" at 6.
        string[] seperatorStrings = new string[1];
        seperatorStrings[0] = "{^}";
        string[] formulaTypes=formula.Split(seperatorStrings, StringSplitOptions.None);
        int locationInUnitFormula = 0;
        int locationInOrgFormula = 0;
        foreach (string unitString in formulaTypes)
        {
            List<string> unitsList = breakFormulaIntoAllUnits(unitString);

            foreach (string unit in unitsList)
            {
                locationInUnitFormula = AnalyzeUnitFormulaMeasurements(unit, ref listOfDims, locationInUnitFormula, locationInOrgFormula, ref listOfDimIndexes);
                locationInOrgFormula = locationInOrgFormula + unit.Length;
            }
            locationInOrgFormula = locationInOrgFormula + "{^}".Length;
        }
    }

    /// <summary>
    /// Cuts before each + or - so the sign starts the following piece, and drops empty pieces. For
    /// example, "A+B-C" gives "A", "+B", "-C", and "-A" gives only "-A".
    /// </summary>
    private static List<string> breakFormulaIntoAllUnits(string unit)
    {
        Regex rx = new Regex(@"[+-]{1}");
        MatchCollection matches = rx.Matches(unit);
        List<string> partsOfUnits = new List<string>();

        int lastLoc=0;
        // The extra pass takes the tail after the last sign.
        for(int matchIndex=0;matchIndex<matches.Count+1;matchIndex++)
        {
            int loc;
            if (matchIndex == matches.Count)
            {
                loc = unit.Length;
            }
            else
            {
                loc = matches[matchIndex].Index;
            }
            string subString = unit.Substring(lastLoc, loc - lastLoc);
            lastLoc = loc;
            if (!subString.Equals(string.Empty))
            {
                partsOfUnits.Add(subString);
            }
        }
        return partsOfUnits;
    }

    /// <summary>
    /// Returns the next insert index for the caller's list; a blank piece adds nothing and returns
    /// the index unchanged.
    /// </summary>
    private int AnalyzeUnitFormulaMeasurements(string dimStr, ref List<UnanalyzeStructureObject.dimSuggest> anaylizeOnj, int locationInUnitFormula, int locationInOrgFormula, ref List<int> listOfDimIndexes)
    {
        if (dimStr.Trim().Equals(string.Empty))
        {
            return locationInUnitFormula;
        }

        string value = string.Empty;
        string rest = string.Empty;
        string operation = "D";
        int indexOfDivider = -1;
        int operationIndexInOriginalFormula = -1;
        int indexEndOfOp = -1;

        /*if op is divide the value is special*/
        if (GetMatchAndLocation(dimStr, out value, out indexOfDivider, @"[+-]{1}"))
        {
            /*if 1/A1 is a custom measurement type*/
            if (dimStr.IndexOf("/") == dimStr.Trim().Length - 1)
            {
                rest = GetMeasurmentNameFromFormula(dimStr.Trim());
                operation = rest.Equals(string.Empty) ? operation : "f";
                value = rest.Equals(string.Empty) ? dimStr.Trim() : string.Empty;
                indexEndOfOp = locationInOrgFormula + indexOfDivider + dimStr.Length;
                operationIndexInOriginalFormula = indexOfDivider;
                dimStr = string.Empty;
            }
        }
      
        /*get the most matching dim*/
        string customValue = value;
        // The sign-branch value survives in customValue; value and indexOfDivider are reset so the
        // pattern search starts from nothing.
        value = string.Empty;
        indexOfDivider = -1;
        bool removedPartOfValue;
        string dimTypeStr = GetLongestDimMatch(dimStr, ref value, ref indexOfDivider);
        // When no pattern matched, dimTypeStr is empty, no branch applies, and operation, rest and
        // the offsets keep their earlier values.
        ChangeOpTypeByDimType(ref dimStr, locationInOrgFormula, ref value, ref indexOfDivider, ref operationIndexInOriginalFormula, ref operation, ref rest, ref indexEndOfOp, dimTypeStr, out removedPartOfValue);

        // The suggestion text is the trimmed match when a pattern matched. Otherwise it is the
        // remaining piece, or customValue when the slash case emptied the piece.
        string subOfValue = (indexOfDivider == -1) ? (dimStr.Equals(string.Empty) ? customValue : dimStr) : value.Trim();

        /*the case that no operation is in the measurement*/
        if (indexEndOfOp == -1 && !dimStr.Equals(string.Empty))
            indexEndOfOp = locationInOrgFormula + dimStr.Length;
        // Without an end set by an operation, the end is the piece's offset plus its length; for
        // example, "+B" at offset 1 ends at 3. Negative ends such as -2 are not recorded, and each
        // offset is kept only once.
        if(0<=indexEndOfOp && !listOfDimIndexes.Contains(indexEndOfOp))
            listOfDimIndexes.Add(indexEndOfOp);

        UnanalyzeStructureObject.dimSuggest ds = new UnanalyzeStructureObject.dimSuggest();
        ds.SetFields(subOfValue, operation, rest,string.Empty);
        // Insert rather than Add: the recursion on the text before the match inserts at this same
        // index, pushing this suggestion after it, so the order stays before, match, after.
        anaylizeOnj.Insert(locationInUnitFormula, ds);

        // For a match, the text before it is analyzed first, unless the DIST branch flagged it as
        // absorbed, in which case only one index is skipped. The text after the match is analyzed
        // next.
        if (indexOfDivider != -1)
        {
            string belowValue = dimStr.Substring(0, indexOfDivider);
            if (!removedPartOfValue)
                locationInUnitFormula = AnalyzeUnitFormulaMeasurements(belowValue, ref anaylizeOnj, locationInUnitFormula, locationInOrgFormula, ref listOfDimIndexes) + 1;
            else
                locationInUnitFormula = locationInUnitFormula + 1;

            string restsafter = dimStr.Substring(indexOfDivider+value.Length);
            // The after-text recursion takes operationIndexInOriginalFormula as its offset in the
            // original formula.
            return AnalyzeUnitFormulaMeasurements(restsafter, ref anaylizeOnj, locationInUnitFormula, operationIndexInOriginalFormula, ref listOfDimIndexes);
        }

        // This is the next free index after the single suggestion inserted above.
        return locationInUnitFormula + 1;
    }

    /// <summary>
    /// Each recognised pattern sets the operation code and marks the match end in the original
    /// formula as piece offset + match index + match length, for example 1+2+3=6. A null type
    /// returns at once, and an empty type falls through every branch unchanged.
    /// </summary>
    private void ChangeOpTypeByDimType(ref string str, int locationInOrgFormula, ref string value, ref int indexOfDivider, ref int operationIndexInOriginalFormula, ref string operation, ref string rest, ref int indexEndOfOp, string dimTypeStr, out bool removedPartOfValue)
    {
        removedPartOfValue = false;
        if (dimTypeStr == null)
            return;
        if (dimTypeStr.Equals("PARA") ||
            dimTypeStr.Equals("PERPE"))
        {
            operation = "D";
            operationIndexInOriginalFormula = locationInOrgFormula + indexOfDivider + value.Length;
            indexEndOfOp = locationInOrgFormula + indexOfDivider + value.Length;
            this.TurnTagStrToName(ref str, ref indexOfDivider, ref rest);
            return;
        }
        if (dimTypeStr.Equals("DIST"))
        {
            // The name comes from the matched text. In the older mode, a pattern hit on the
            // upper-cased text before the match sets removedPartOfValue, and the caller then skips
            // analyzing that text.
            operation = StringResolver.DecodeString(-1831815746);
            bool isPreWS3 = str.ToUpper().Contains(preWS3Tag);
            rest = ResolveMeasurementName(value, isPreWS3);
            indexEndOfOp = locationInOrgFormula + indexOfDivider + value.Length;
            operationIndexInOriginalFormula = locationInOrgFormula + indexOfDivider + value.Length;
            if (isPreWS3)
            {
                string beforeValue = str.Substring(0, indexOfDivider).ToUpper();
                Regex rx = new Regex(StringResolver.DecodeString(-1831859136));
                if (rx.IsMatch(beforeValue))
                {
                    removedPartOfValue = true;
                }
            }
            return;
        }
        if (dimTypeStr.Equals(StringResolver.DecodeString(-1831859089)))
        {
            operation = StringResolver.DecodeString(-1831815800);
            indexEndOfOp = locationInOrgFormula + indexOfDivider + value.Length;
            operationIndexInOriginalFormula = locationInOrgFormula + indexOfDivider + value.Length;
            this.TurnTagStrToName(ref str, ref indexOfDivider, ref rest);
            return;
        }
        if (dimTypeStr.Equals(@"[0-9]+(,[0-9]+)?") ||
                dimTypeStr.Equals(StringResolver.DecodeString(-1831858408)))
        {
            operation = StringResolver.DecodeString(-1831815782);
            indexEndOfOp = locationInOrgFormula + indexOfDivider + value.Length;
            operationIndexInOriginalFormula = locationInOrgFormula + indexOfDivider + value.Length;
            this.TurnTagStrToName(ref str, ref indexOfDivider, ref rest);
            return;
        }
        if (dimTypeStr.Equals(StringResolver.DecodeString(-1831858605)))
        {
            string originalFormula = value;
            int locationInFormula = -1;
            // -2 keeps this end out of the offset list. The matched text is reduced to its first
            // longest number, both in value and inside str, after the offset has used the full
            // match length.
            indexEndOfOp = -2;
            operationIndexInOriginalFormula = locationInOrgFormula + indexOfDivider + value.Length;
            GetMatchAndLocation(value, out value, out locationInFormula, @"[0-9]+(,[0-9]+)?");
            str = str.Replace(originalFormula, value);
            operation = "Cu";
            rest = "Cu";
        }
    }

    /// <summary>
    /// If the text before the match is a tag naming a known measurement, rest gets that name, str
    /// is cut to start at the match and the divider becomes 0, so nothing before it is analyzed.
    /// Otherwise rest is emptied and str is left as it was.
    /// </summary>
    private void TurnTagStrToName(ref string str, ref int indexOfDivider, ref string rest)
    {
        string sw_tagDimName = str.Substring(0, indexOfDivider).Trim();
        rest = GetMeasurmentNameFromFormula(sw_tagDimName);

        if (rest != null && !rest.Equals(string.Empty))
        {
            str = str.Substring(indexOfDivider);
            indexOfDivider = 0;
            return;
        }
        rest = string.Empty;
    }

    /// <summary>
    /// Keeps the longest match over all patterns, and the earlier pattern wins ties because only a
    /// strictly longer match replaces the current one. value must arrive empty, as the caller
    /// ensures. A STALL winner is replaced by a DIST match when one exists. Returns an empty string
    /// when nothing matches.
    /// </summary>
    private string GetLongestDimMatch(string dimStr, ref string value, ref int indexOfDivider)
    {
        string operation = string.Empty;
        string[] dimTypes = new string[] { "PARA", "DIST", StringResolver.DecodeString(-1831859089), StringResolver.DecodeString(-1831858408), StringResolver.DecodeString(-1831858605), "PERPE", "STALL"};
        foreach (string dimType in dimTypes)
        {
            string valueM = string.Empty;
            int indexOfDividerM = -1;
            if (GetMatchAndLocation(dimStr, out valueM, out indexOfDividerM, dimType))
            {
                if (valueM.Length > value.Length)
                {
                    value = valueM;
                    indexOfDivider = indexOfDividerM;
                    operation = dimType;
                }
            }
        }

        if (operation.Equals("STALL"))
        {
            string valueA = string.Empty;
            int indexOfDividerA = -1;
            if (GetMatchAndLocation(dimStr, out valueA, out indexOfDividerA, "DIST"))
            {
                value = valueA;
                indexOfDivider = indexOfDividerA;
                operation = "DIST";
            }
        }
        return operation;
    }

    /// <summary>
    /// The matched text is translated through one of two patterns. The method returns the name of
    /// the first definition accepted by holder.Matches, or "0" when none is accepted.
    /// </summary>
    private string ResolveMeasurementName(string value, bool isPreWS3)
    {
        int index;
        string match;
        IEnumerable<string> names;
        ValueHolder holder = new ValueHolder();
        index = 0;
        match = string.Empty;
        holder.Text = string.Empty;
        if (GetMatchAndLocation(value, out match, out index, StringResolver.DecodeString(-1831858507)))
        {
            holder.Text = TranslateUpperMeasureString(match, isPreWS3);
        }
        else if (GetMatchAndLocation(value, out match, out index, StringResolver.DecodeString(-1831859903)))
        {
            holder.Text = TranslateMeasureStringToDefinedType(match, isPreWS3);
        }
        IEnumerable<MeasurmentDefinitionObject> matchingDefinitions = MeasurementList.Where(new Func<MeasurmentDefinitionObject, bool>(holder.Matches));
        names = matchingDefinitions.Select(definition => definition.Name);
        if (names.Count() <= 0)
        {
            return "0";
        }
        return names.ElementAt(0);
    }

    /// <summary>
    /// Converts the tag to a dimension type and returns the name of the first definition whose
    /// exact type is MeasurmentTypeDefintion and whose SWDimType equals it. Returns empty when the
    /// converter gives null or nothing matches.
    /// </summary>
    private string GetMeasurmentNameFromFormula(string formula)
    {
        string value = TelmeNix_Definitions.SW_IG_TagsConvertor.GetDimNameOutOfTag(formula);

        if (value != null)
        {
            foreach (MeasurmentDefinitionObject typeDefinition in MeasurementList)
            {
                if (typeDefinition.GetType().Equals(typeof(MeasurmentTypeDefintion)))
                {
                    MeasurmentTypeDefintion aTypeDefinition = (MeasurmentTypeDefintion)typeDefinition;

                    if (aTypeDefinition.SWDimType.Equals(value))
                    {
                        return aTypeDefinition.Name;
                    }
                }
            }             
        }

        return string.Empty;
    }      

    private string TranslateMeasureStringToDefinedType(string formula, bool preTelmeNix_WS3)
    {
        
        formula = formula.Replace(StringResolver.DecodeString(-1831813608), string.Empty);

        TurnBadConstantToDoubleWithUS_Format(formula);


        // The older mode uses a two-entry candidate list; the first candidate whose tag collection
        // holds the formula wins.
        string[] arr = { StringResolver.DecodeString(-1831859946), StringResolver.DecodeString(-1831859960), StringResolver.DecodeString(-1831859966),
            StringResolver.DecodeString(-1831859913), StringResolver.DecodeString(-1831859928), StringResolver.DecodeString(-1831859934),
            StringResolver.DecodeString(-1831859756), StringResolver.DecodeString(-1831859762)};
        string[] arrPre_ws3 = { "\\(SQRTNUMBER\\)", "\\(CNUMBER\\)" };
        string[] arrToUse = preTelmeNix_WS3 ? arrPre_ws3 : arr;

        return GetMatchInFormula(formula, arrToUse, "0");
    }

    private string TranslateUpperMeasureString(string formula, bool preTelmeNix_WS3)
    {
        formula = formula.Replace(StringResolver.DecodeString(-1831813608), string.Empty).ToUpper();

        TurnBadConstantToDoubleWithUS_Format(formula);

        string[] arr = { StringResolver.DecodeString(-1831799750), StringResolver.DecodeString(-1831859810) };
        string[] arrPre_ws3 = { StringResolver.DecodeString(-1831859823) };
        string[] arrToUse = preTelmeNix_WS3 ? arrPre_ws3 : arr;

        return GetMatchInFormula(formula, arrToUse, "0");
    }

    /// <summary>
    /// Picks the longest match, the earlier one on ties. With no match, value is empty, index is -1
    /// and the result is false.
    /// </summary>
    private bool GetMatchAndLocation(string str, out string value, out int index, string pattern)
    {
        MatchCollection matches = new Regex(pattern).Matches(str);
        Match longestMatch = null;
        foreach (Match match in matches)
        {
            if (longestMatch == null || longestMatch.Length < match.Length)
            {
                longestMatch = match;
            }
        }
        value = longestMatch != null ? longestMatch.Value : string.Empty;
        index = longestMatch != null ? longestMatch.Index : -1;
        return longestMatch != null;
    }

    static private void TurnBadConstantToDoubleWithUS_Format(string formula)
    {
        MatchCollection ms = (new System.Text.RegularExpressions.Regex(@"[0-9]+(,[0-9]+)?")).Matches(formula);
        int difference = 0;

        double value;
        foreach (Match m in ms)
        {
            value = Convert.ToDouble(m.Value, System.Globalization.CultureInfo.InvariantCulture);
            formula = formula.Substring(0, m.Index - difference) + value + formula.Substring(m.Index + m.Length - difference);
            difference = difference + m.Length - value.ToString().Length;
        }
    }

    /// <summary>
    /// Returns the first candidate whose output-only tag collection for the given area contains the
    /// formula exactly. Null collections are skipped, and the result is empty when no candidate
    /// matches.
    /// </summary>
    private static string GetMatchInFormula(string formula, string[] arrToUse, string dimArea)
    {
        for (int i = 0; i < arrToUse.Count(); i++)
        {
            StringCollection coll = ListLoader.GetTagByMeasurmentType(ListLoader.ListKind.emb_Get_By_Output_Only, arrToUse[i], dimArea);
            if (coll != null && coll.Contains(formula))
            {
                return arrToUse[i];
            }
        }
        return string.Empty;
    }

    private sealed partial class ValueHolder
    {
        /// <summary>
        /// Set before the definition filter runs; the filter passes holder.Matches as its
        /// predicate.
        /// </summary>
        public string Text;

        public ValueHolder()
        {
        }
    }
}
