/*
 * Holds shared definitions for drawing annotations: suffix helpers, a lay-direction label lookup,
 * the Fit value type, a tag converter and several enums. SW_IG_TagsConvertor normalizes a tag by
 * upper-casing it and rewriting one prefix. It then looks the tag up in one of two static
 * dictionaries that are built on first use and reused afterwards. ConvertToRtf finds tags with a
 * regular expression, swaps each match for what GetStringOfSWSymbolTag returns and renders the
 * result as RTF through a RichTextBox.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TelmeNix.Definitions
{
    public sealed class TelmeNix_Definitions
    {
        public const int MAX_SUPPORTED = 21;
        public const int MIN_SUPPORTED = 16;

        public TelmeNix_Definitions()
        {
        }

        /// <summary>
        /// A null text yields just the resolved suffix, since string concatenation treats null as
        /// empty.
        /// </summary>
        internal static string AppendPrimarySuffix(string text)
        {
            return text + StringResolver.DecodeString(-1831799698);
        }

        /// <summary>
        /// Same null handling as AppendPrimarySuffix, with its own resolved suffix.
        /// </summary>
        internal static string AppendSecondarySuffix(string text)
        {
            return text + StringResolver.DecodeString(-1831821390);
        }

        internal static string AppendTertiarySuffix(string text)
        {
            return text + StringResolver.DecodeString(-1831799792);
        }

        /// <summary>
        /// Returns a resolved label for each of the seven named directions. None, and any integer
        /// cast to the enum outside its members, falls to the default branch and gives an empty
        /// string, never null.
        /// </summary>
        internal static string GetLayDirectionString(TelmeNix_Definitions.ELayDirection direction)
        {
            switch (direction)
            {
                case TelmeNix_Definitions.ELayDirection.Circular:
                    return StringResolver.DecodeString(-1831799806);
                case TelmeNix_Definitions.ELayDirection.Crossed:
                    return StringResolver.DecodeString(-1831824493);
                case TelmeNix_Definitions.ELayDirection.MultiDirectional:
                    return StringResolver.DecodeString(-1831799750);
                case TelmeNix_Definitions.ELayDirection.Parallel:
                    return StringResolver.DecodeString(-1831799758);
                case TelmeNix_Definitions.ELayDirection.Perpendicular:
                    return StringResolver.DecodeString(-1831799766);
                case TelmeNix_Definitions.ELayDirection.Radial:
                    return StringResolver.DecodeString(-1831826924);
                case TelmeNix_Definitions.ELayDirection.Particulate:
                    return StringResolver.DecodeString(-1831799594);
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// When isEmpty is true, ToString and Equals ignore the two strings. When it is false, both
        /// strings must be non-null, because both methods call Equals on them.
        /// </summary>
        public struct Fit
        {
            public bool isEmpty;
            public string holeFit;
            public string shaftFit;

            /// <summary>
            /// For example, hole "A" with an empty shaft gives "A". Two non-empty parts give hole,
            /// resolved separator, shaft. Both empty with isEmpty false gives the empty shaftFit.
            /// </summary>
            public override string ToString()
            {
                if (this.isEmpty)
                    return string.Empty;
                if (!this.holeFit.Equals(string.Empty) && !this.shaftFit.Equals(string.Empty))
                    return this.holeFit + StringResolver.DecodeString(-1831799690) + this.shaftFit;
                if (!this.holeFit.Equals(string.Empty))
                    return this.holeFit;
                return this.shaftFit;
            }

            /// <summary>
            /// Only an object whose runtime type is exactly Fit can compare equal. Two empty fits
            /// are equal whatever their strings hold; non-empty fits need both strings equal by
            /// ordinal comparison.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (!obj.GetType().Equals(typeof(TelmeNix_Definitions.Fit)))
                    return false;
                TelmeNix_Definitions.Fit other = (TelmeNix_Definitions.Fit)obj;
                return this.isEmpty == other.isEmpty &&
                    (this.isEmpty || (this.holeFit.Equals(other.holeFit) && this.shaftFit.Equals(other.shaftFit)));
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            /// <summary>
            /// Sets both strings to empty rather than null, so ToString and Equals can still call
            /// methods on them if isEmpty is later cleared.
            /// </summary>
            internal void Reset()
            {
                this.isEmpty = true;
                this.holeFit = this.shaftFit = string.Empty;
            }
        }

        /// <summary>
        /// Both lookup tables are static and start null. Each is built once, by the first call that
        /// needs it, and every later call reuses it.
        /// </summary>
        public class SW_IG_TagsConvertor
        {
            /// <summary>
            /// Filled by GetDimNameOutOfTag with 21 normalized tags mapped to 20 distinct names;
            /// two tags share one name.
            /// </summary>
            private static Dictionary<string, string> dimensionNamesByTag;
            /// <summary>
            /// Filled by GetStringOfSWSymbolTag with 25 normalized tags mapped to display symbols;
            /// many of its keys are also keys of dimensionNamesByTag.
            /// </summary>
            private static Dictionary<string, string> symbolsByTag;

            public SW_IG_TagsConvertor()
            {
            }

            /// <summary>
            /// When the pattern finds no match, the text is returned unchanged and not as RTF, so
            /// callers may receive either form. position marks the end of the previous match.
            /// Example: a 3-character match at index 2 of a 7-character string appends characters
            /// 0–1, converts the match, sets position to 5, and appends characters 5–6 after the
            /// loop.
            /// </summary>
            internal static string ConvertToRtf(string text)
            {
                Regex regex = new Regex(StringResolver.DecodeString(-1831827325));
                MatchCollection matches = regex.Matches(text, 0);
                if (matches.Count == 0)
                    return text;
                RichTextBox box = new RichTextBox();
                box.Multiline = false;
                Font defaultFont = box.Font;
                int position = 0;
                foreach (Match match in matches)
                {
                    box.AppendText(text.Substring(position, match.Index - position));
                    string symbol = text.Substring(match.Index, match.Length);
                    symbol = GetStringOfSWSymbolTag(symbol);
                    // The comparison is against the original match text. A tag that only changed
                    // by upper-casing or prefix rewriting therefore differs and takes the
                    // symbol-font branch.
                    if (match.Value.Equals(symbol))
                    {
                        box.AppendText(symbol);
                    }
                    else
                    {
                        // The caret moves to the end first, so only the inserted symbol gets the
                        // 12-point font. The selection font is then set back to the box's original
                        // font, so text appended afterwards returns to it.
                        box.Select(box.Text.Length, 0);
                        box.SelectionFont = new Font(StringResolver.DecodeString(-1831815337), 12f);
                        box.SelectedText = symbol;
                        box.Select(box.Text.Length, 0);
                        box.SelectionFont = defaultFont;
                    }
                    // Moving past the match keeps the next Substring from copying the tag again.
                    // Regex matches do not overlap, so match.Index - position is never negative.
                    position = match.Index + match.Length;
                }
                if (position < text.Length)
                    box.AppendText(text.Substring(position));
                return box.Rtf;
            }

            /// <summary>
            /// Builds a new list on each call, so callers can change it freely. It holds the 20
            /// distinct names GetDimNameOutOfTag can return, in the order its dictionary first adds
            /// them.
            /// </summary>
            public static List<string> GetDimensionSWNames()
            {
                List<string> names = new List<string>();
                names.Add(StringResolver.DecodeString(-1831815324));
                names.Add(StringResolver.DecodeString(-1831817088));
                names.Add(StringResolver.DecodeString(-1831815369));
                names.Add(StringResolver.DecodeString(-1831815231));
                names.Add(StringResolver.DecodeString(-1831827280));
                names.Add(StringResolver.DecodeString(-1831816363));
                names.Add(StringResolver.DecodeString(-1831827289));
                names.Add(StringResolver.DecodeString(-1831826605));
                names.Add(StringResolver.DecodeString(-1831826621));
                names.Add(StringResolver.DecodeString(-1831826573));
                names.Add(StringResolver.DecodeString(-1831826592));
                names.Add(StringResolver.DecodeString(-1831826669));
                names.Add(StringResolver.DecodeString(-1831826686));
                names.Add(StringResolver.DecodeString(-1831826638));
                names.Add(StringResolver.DecodeString(-1831826654));
                names.Add(StringResolver.DecodeString(-1831826481));
                names.Add(StringResolver.DecodeString(-1831826433));
                names.Add(StringResolver.DecodeString(-1831826449));
                names.Add(StringResolver.DecodeString(-1831826529));
                names.Add(StringResolver.DecodeString(-1831826545));
                return names;
            }

            /// <summary>
            /// Upper-cases the tag with the current culture; if it starts with the given prefix,
            /// Replace rewrites every occurrence of that prefix, not only the leading one. The
            /// lookup is case-sensitive, so only upper-case keys can match. An unknown tag returns
            /// null, unlike GetStringOfSWSymbolTag.
            /// </summary>
            public static string GetDimNameOutOfTag(string tag)
            {
                tag = tag.ToUpper();
                if (tag.StartsWith(StringResolver.DecodeString(-1831826501)))
                    tag = tag.Replace(StringResolver.DecodeString(-1831826501), StringResolver.DecodeString(-1831826514));
                // The table is filled into a local and assigned to the field only when complete.
                // Dictionary.Add throws on a duplicate key, so every tag must be distinct, while
                // values may repeat.
                if (dimensionNamesByTag == null)
                {
                    Dictionary<string, string> names = new Dictionary<string, string>(21);
                    names.Add(StringResolver.DecodeString(-1831826852), StringResolver.DecodeString(-1831815324));
                    names.Add(StringResolver.DecodeString(-1831826865), StringResolver.DecodeString(-1831817088));
                    names.Add(StringResolver.DecodeString(-1831826824), StringResolver.DecodeString(-1831815369));
                    names.Add(StringResolver.DecodeString(-1831826838), StringResolver.DecodeString(-1831815231));
                    names.Add(StringResolver.DecodeString(-1831826924), StringResolver.DecodeString(-1831827280));
                    names.Add(StringResolver.DecodeString(-1831826932), StringResolver.DecodeString(-1831827280));
                    names.Add(StringResolver.DecodeString(-1831826941), StringResolver.DecodeString(-1831816363));
                    names.Add(StringResolver.DecodeString(-1831826889), StringResolver.DecodeString(-1831827289));
                    names.Add(StringResolver.DecodeString(-1831826724), StringResolver.DecodeString(-1831826605));
                    names.Add(StringResolver.DecodeString(-1831826743), StringResolver.DecodeString(-1831826621));
                    names.Add(StringResolver.DecodeString(-1831826694), StringResolver.DecodeString(-1831826573));
                    names.Add(StringResolver.DecodeString(-1831826716), StringResolver.DecodeString(-1831826592));
                    names.Add(StringResolver.DecodeString(-1831826800), StringResolver.DecodeString(-1831826669));
                    names.Add(StringResolver.DecodeString(-1831826756), StringResolver.DecodeString(-1831826686));
                    names.Add(StringResolver.DecodeString(-1831826775), StringResolver.DecodeString(-1831826638));
                    names.Add(StringResolver.DecodeString(-1831799462), StringResolver.DecodeString(-1831826654));
                    names.Add(StringResolver.DecodeString(-1831799488), StringResolver.DecodeString(-1831826481));
                    names.Add(StringResolver.DecodeString(-1831799443), StringResolver.DecodeString(-1831826433));
                    names.Add(StringResolver.DecodeString(-1831799522), StringResolver.DecodeString(-1831826449));
                    names.Add(StringResolver.DecodeString(-1831799541), StringResolver.DecodeString(-1831826529));
                    names.Add(StringResolver.DecodeString(-1831799500), StringResolver.DecodeString(-1831826545));
                    dimensionNamesByTag = names;
                }
                string name;
                if (dimensionNamesByTag.TryGetValue(tag, out name))
                    return name;
                return null;
            }

            /// <summary>
            /// Uses the same normalization as GetDimNameOutOfTag. An unknown tag comes back in its
            /// normalized form, not as passed in.
            /// </summary>
            public static string GetStringOfSWSymbolTag(string tag)
            {
                tag = tag.ToUpper();
                if (tag.StartsWith(StringResolver.DecodeString(-1831826501)))
                    tag = tag.Replace(StringResolver.DecodeString(-1831826501), StringResolver.DecodeString(-1831826514));
                // The capacity of 25 equals the number of entries added, so the dictionary does
                // not grow while it is filled.
                if (symbolsByTag == null)
                {
                    Dictionary<string, string> symbols = new Dictionary<string, string>(25);
                    symbols.Add(StringResolver.DecodeString(-1831826824), StringResolver.DecodeString(-1831815361));
                    symbols.Add(StringResolver.DecodeString(-1831826838), StringResolver.DecodeString(-1831815223));
                    symbols.Add(StringResolver.DecodeString(-1831826865), StringResolver.DecodeString(-1831817080));
                    symbols.Add(StringResolver.DecodeString(-1831826852), StringResolver.DecodeString(-1831815316));
                    symbols.Add(StringResolver.DecodeString(-1831799331), StringResolver.DecodeString(-1831799378));
                    symbols.Add(StringResolver.DecodeString(-1831799347), StringResolver.DecodeString(-1831799386));
                    symbols.Add(StringResolver.DecodeString(-1831799299), StringResolver.DecodeString(-1831799714));
                    symbols.Add(StringResolver.DecodeString(-1831799315), StringResolver.DecodeString(-1831799722));
                    symbols.Add(StringResolver.DecodeString(-1831799396), StringResolver.DecodeString(-1831799730));
                    symbols.Add(StringResolver.DecodeString(-1831799410), StringResolver.DecodeString(-1831799738));
                    symbols.Add(StringResolver.DecodeString(-1831799362), StringResolver.DecodeString(-1831799682));
                    symbols.Add(StringResolver.DecodeString(-1831826889), StringResolver.DecodeString(-1831815588));
                    symbols.Add(StringResolver.DecodeString(-1831826724), StringResolver.DecodeString(-1831815573));
                    symbols.Add(StringResolver.DecodeString(-1831826743), StringResolver.DecodeString(-1831815276));
                    symbols.Add(StringResolver.DecodeString(-1831826694), StringResolver.DecodeString(-1831815626));
                    symbols.Add(StringResolver.DecodeString(-1831826716), StringResolver.DecodeString(-1831815426));
                    symbols.Add(StringResolver.DecodeString(-1831826800), StringResolver.DecodeString(-1831815550));
                    symbols.Add(StringResolver.DecodeString(-1831826756), StringResolver.DecodeString(-1831816756));
                    symbols.Add(StringResolver.DecodeString(-1831826775), StringResolver.DecodeString(-1831816952));
                    symbols.Add(StringResolver.DecodeString(-1831799462), StringResolver.DecodeString(-1831816889));
                    symbols.Add(StringResolver.DecodeString(-1831799488), StringResolver.DecodeString(-1831817163));
                    symbols.Add(StringResolver.DecodeString(-1831799443), StringResolver.DecodeString(-1831816962));
                    symbols.Add(StringResolver.DecodeString(-1831799522), StringResolver.DecodeString(-1831816808));
                    symbols.Add(StringResolver.DecodeString(-1831799541), StringResolver.DecodeString(-1831816794));
                    symbols.Add(StringResolver.DecodeString(-1831799500), StringResolver.DecodeString(-1831817108));
                    symbolsByTag = symbols;
                }
                string symbol;
                if (symbolsByTag.TryGetValue(tag, out symbol))
                    return symbol;
                return tag;
            }
        }

        /// <summary>
        /// Values run from 40960 (0xA000) to 40968, with 40962 unassigned.
        /// </summary>
        public enum CommandMessages
        {
            Get_SelectedDimention = 40960,
            SelectDimention = 40961,
            OpenRevDocument = 40963,
            CreateBallons = 40964,
            AddNewDrwRev = 40965,
            ShowCurrentDimToolTip = 40966,
            ImportPropNameList = 40967,
            GetNewDrwRevRevision = 40968
        }

        public enum EJisSurfaceTexture
        {
            None,
            One,
            Two,
            Three,
            Four
        }

        /// <summary>
        /// None is the default value and has no label in GetLayDirectionString.
        /// </summary>
        public enum ELayDirection
        {
            None,
            Circular,
            Crossed,
            MultiDirectional,
            Parallel,
            Perpendicular,
            Radial,
            Particulate
        }

        /// <summary>
        /// Unknown is the default value of a field of this type.
        /// </summary>
        public enum ESurfaceType
        {
            Unknown,
            Basic,
            MachingRequired,
            MachingProhibited
        }

        /// <summary>
        /// NONE is declared last, so a default or zeroed value is Feature, not NONE.
        /// </summary>
        public enum TolernaceModifiers
        {
            Feature,
            Maximum,
            Least,
            Total,
            Position,
            Symmetry,
            Straightness,
            NONE
        }
    }
}
