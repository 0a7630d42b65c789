/*
 * Base for objects read from a drawing. It keeps names, view, sheet, position, inspection flag,
 * balloon number and four trimmed text parts, and turns them into XML in two ways. A subclass's
 * WriteXml writes the object itself; DatumObject, for example, starts it with WriteBaseXml.
 * WriteWrappedXml and AppendInnerXml put that output inside a check element and a file element,
 * either straight to a writer or through SerializeXml into a DOM. AppendValueXml adds a further
 * file entry holding a change description, while GetLastContentNode and DimText.CompareTexts serve
 * the matching done in subclasses. ParseDimension is a standalone parser that splits a dimension
 * string into nominal and tolerance parts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Text.RegularExpressions;

namespace DrawingScan.Objects
{
    public abstract class DrawingObject
    {
        protected string fullName;
        protected string name;
        protected string sheet;
        /// <summary>
        /// A mutable struct kept in a non-readonly field, so SetTexts in the constructor changes
        /// this stored value in place.
        /// </summary>
        protected DimText text;
        protected string view;
        public bool inHash;
        /// <summary>
        /// Never assigned here, so it is written as 0 unless set from outside.
        /// </summary>
        public int ballonNum;
        /// <summary>
        /// WriteBaseXml reads indices 0 and 1 as X and Y, so the array needs at least two entries.
        /// </summary>
        protected double[] position;
        private bool is_inspection;

        public abstract string FullName
        {
            get;
        }

        public abstract string Name
        {
            get;
        }

        internal abstract void WriteXml(ref XmlTextWriter writer);

        internal abstract void MatchXml(XmlDocument doc, XmlNode node, string filepath);

        /// <summary>
        /// SetTexts trims all four text parts, so none of them may be null.
        /// </summary>
        public DrawingObject(string objFullName, string objName, string objView, string objSheet, string aboveText, string prefixText, string suffixText, string belowText, double[] point, bool is_inspection)
        {
            this.fullName = objFullName;
            this.name = objName;
            this.view = objView;
            this.sheet = objSheet;
            this.text = new DimText();
            this.text.SetTexts(aboveText, prefixText, suffixText, belowText);
            this.position = point;
            this.inHash = false;
            this.is_inspection = is_inspection;
        }

        /// <summary>
        /// Tries, in order: a LIMIT or SIZE tag, signed tolerances found by regex, two limits
        /// separated by "//", and finally the number of "//"-separated parts. isMaxMin stays true
        /// for blank input, when both a plus and a minus value are found, and for the default case.
        /// Every other path clears it.
        /// </summary>
        internal static void ParseDimension(string input, out string nominal, out string nomAs, out string uppTolAs, out string upperTol, out string lowerTol, out bool isMaxMin)
        {

            upperTol = nomAs = nominal = String.Empty;
            uppTolAs = lowerTol = String.Empty;
            isMaxMin = true;

            // Blank input returns with every output empty and isMaxMin true.
            if (input.Trim().Equals(String.Empty))
                return;

            // Matches the tag as spelled in the pattern, followed by a bracketed part. Because .*
            // is greedy, everything up to the last ")" is taken and removed.
            string allTabsPattern = @"((LIMIT²)|(SIZE²))\(.*\)";

            Regex allTabsRegex = new Regex(allTabsPattern);

            if (allTabsRegex.IsMatch(input))
            {
                isMaxMin = false;
                string matchedString = allTabsRegex.Match(input).Value;
                // Only one of nomAs and uppTolAs gets the tag marker; the other stays empty.
                if (matchedString.StartsWith("LIMIT"))
                {
                    nomAs = "LIMIT()";
                }
                else
                {
                    uppTolAs = "SIZE()";
                }

                input = allTabsRegex.Replace(input, String.Empty).Trim();
                // Whatever is left after removing the tag, with "mm" stripped, becomes the
                // nominal.
                nominal = input.Replace("mm", String.Empty);
                return;
            }
            
            

            // Each alternative allows stray dots or commas before the digits, plus one decimal
            // part using either separator.
            string VALUE = @"(\+-?[.,]*\d+([.,]\d+)?)|(\+/-[.,]*\d+([.,]\d+)?)|(-[.,]*\d+([.,]\d+)?)";
            // A plus tolerance starts with "+"; a minus one with "-", "+-" or "+/-".
            string PLUS_VALUE = @"(?=\+)(?:" + VALUE + ")";
            string MINUS_VALUE = @"(?=-|\+/?-)(?:" + VALUE + ")";            

            Regex plusRegex = new Regex(PLUS_VALUE);
            Regex minusRegex = new Regex(MINUS_VALUE);

            // Both searches scan the same input, so "+-0.1" or "+/-0.1" is found by both at the
            // same index and becomes the upper and the lower tolerance alike.
            Match plusMatch = plusRegex.Match(input);
            Match minusMatch = minusRegex.Match(input);

          
            // Example: "10+0.2-0.1" gives upperTol "+0.2", lowerTol "-0.1" and nominal "10", the
            // text before the earlier match. nomAs and uppTolAs stay empty.
            if (plusMatch.Success && minusMatch.Success)
            {
                upperTol = plusMatch.Value;
                lowerTol = minusMatch.Value;

                int minIdx = Math.Min(plusMatch.Index, minusMatch.Index);
                nominal = input.Substring(0, minIdx).Trim().Replace("mm", String.Empty);
                return;
            }
            else if(plusMatch.Success || minusMatch.Success)
            {
                upperTol = plusMatch.Success ? plusMatch.Value : String.Empty;
                lowerTol = minusMatch.Success ? minusMatch.Value : String.Empty;

                int matchIdx = plusMatch.Success ? plusMatch.Index : minusMatch.Index;
                int length = plusMatch.Success ? plusMatch.Length : minusMatch.Length;

                // With one signed value found, it is cut out and the rest goes on to the "//"
                // parsing, which sets the nominal. Example: "10+0.1" leaves "10", a single part,
                // so nominal is "10" and isMaxMin stays true.
                input = input.Remove(matchIdx, length);

            }
            // RemoveEmptyEntries drops empty pieces, so "10////5" splits the same way as "10//5".
            string[] vals = input.Split(new string[] { "//" }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < vals.Length; i++)
            {
                vals[i] = vals[i].Replace("mm", String.Empty);
                vals[i] = vals[i].Replace(",", ".");
            }

            // Two parts that both parse are limits; other two-part texts fall through to case 2.
            double upper, lower;
            // Parsing uses the invariant culture, which is why commas became dots above. Example:
            // "10.5//9.5" averages to 10, giving nominal "10", uppTolAs "0.5" and nomAs "-0.5". A
            // "/" left after removing "//", or a "±", sends the text on to the cases below.
            if (vals.Length == 2 && !input.Replace("//", String.Empty).Contains("/") && !input.Contains("±")
                && Double.TryParse(vals[0], System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite | System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowTrailingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out upper)
                && Double.TryParse(vals[1], System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite | System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowTrailingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out lower))//размер с предельными отклонениями, выписанными в одну строчку
            {
                isMaxMin = false;
                double average = (upper + lower) / 2;
                nominal = average + String.Empty;
                uppTolAs = (upper - average) + String.Empty;
                nomAs = (lower - average) + String.Empty;
                return;
            }
            // From here the first part is the nominal, whatever the part count.
            nominal = vals[0];
            switch (vals.Length)
            {
                // Drops the first character of the second part and uses the rest as a symmetric
                // tolerance. For example, "10//±0.1" gives uppTolAs "0.1" and nomAs "-0.1".
                case 2:
                    uppTolAs = vals[1].Substring(1);
                    nomAs = "-" + uppTolAs;
                    isMaxMin = false;
                    return;
                // With three parts both tolerances become "0", and the second and third parts are
                // ignored.
                case 3:
                    uppTolAs = nomAs = "0";
                    isMaxMin = false;
                    return;
                case 4:
                    Double parseValue1 = 0;
                    Double parseValue2 = 0;
                    // Despite their names, the two flags are true when the part parses. A part
                    // that parses to zero is used alone; otherwise it is joined with the middle
                    // part vals[2].
                    bool isNotNumeric1 = Double.TryParse(vals[1], System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite | System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowTrailingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out parseValue1);
                    bool isNotNumeric2 = Double.TryParse(vals[3], System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite | System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowTrailingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out parseValue2);

                    nomAs = (isNotNumeric1 && parseValue1 == 0) ? vals[1] : vals[1] + vals[2];
                    uppTolAs = (isNotNumeric2 && parseValue2 == 0) ? vals[3] : vals[2] + vals[3];
                    // Arguments go in as (uppTolAs, nomAs), so after the call uppTolAs holds
                    // whichever of the two has the larger value once its sign is dropped.
                    DrawingObject.SimplifyTolerances(ref uppTolAs, ref nomAs);

                    isMaxMin = false;
                    return;
                // Example: "10//+//0.2//-//0.1" gives nomAs "+0.2" and uppTolAs "-0.1".
                // SimplifyTolerances then swaps them, because 0.2 exceeds 0.1.
                case 5:
                    nomAs = vals[1] + vals[2];
                    uppTolAs = vals[3] + vals[4];
                    DrawingObject.SimplifyTolerances(ref uppTolAs, ref nomAs);
                    isMaxMin = false;
                    return;
                // One part, or more than five, leaves only the nominal set, with isMaxMin still
                // true.
                default:
                    return;
            }
        }//ParseDimension

        private static void SimplifyTolerances(ref string lower, ref string upper)
        {
            string zeroTolerance1 = (lower.Contains("-")) ? lower.Substring(1) : lower;   
            string zeroTolerance2 = (upper.Contains("-")) ? upper.Substring(1) : upper;
            double lowerTol = Convert.ToDouble(zeroTolerance1, System.Globalization.CultureInfo.InvariantCulture);
            double upperTol = Convert.ToDouble(zeroTolerance2, System.Globalization.CultureInfo.InvariantCulture);
            if (upperTol > lowerTol)
            {
                string tmp = upper;
                upper = lower;
                lower = tmp;
            }
        }

        /// <summary>
        /// Writes the common children in a fixed order, each followed by a newline: full name,
        /// name, view, sheet, inspection flag as "True" or "False", balloon number, an X/Y position
        /// element, then the text block. Coordinates use the invariant culture, so a decimal point
        /// is written regardless of the machine's locale.
        /// </summary>
        internal virtual void WriteBaseXml(ref XmlTextWriter writer)
        {
            writer.WriteWhitespace(Environment.NewLine);
            writer.WriteElementString(StringPool.GetString(1108736728), this.fullName);
            writer.WriteWhitespace(Environment.NewLine);
            writer.WriteElementString(StringPool.GetString(1108736719), this.name);
            writer.WriteWhitespace(Environment.NewLine);
            writer.WriteElementString(StringPool.GetString(1108736706), this.view);
            writer.WriteWhitespace(Environment.NewLine);
            writer.WriteElementString(StringPool.GetString(1108736693), this.sheet);
            writer.WriteWhitespace(Environment.NewLine);
            writer.WriteElementString(StringPool.GetString(1108736681), this.is_inspection.ToString());
            writer.WriteWhitespace(Environment.NewLine);
            writer.WriteElementString(StringPool.GetString(1108736660), this.ballonNum.ToString());
            writer.WriteWhitespace(Environment.NewLine);
            writer.WriteStartElement(StringPool.GetString(1108736644));
            writer.WriteWhitespace(Environment.NewLine);
            writer.WriteStartElement(StringPool.GetString(1108736379));
            string posX = System.Convert.ToString(position[0], System.Globalization.CultureInfo.InvariantCulture);
            writer.WriteString(posX);
            writer.WriteEndElement();//posX
            writer.WriteWhitespace(Environment.NewLine);
            writer.WriteStartElement(StringPool.GetString(1108736371));
            string posY = System.Convert.ToString(position[1], System.Globalization.CultureInfo.InvariantCulture);
            writer.WriteString(posY);
            writer.WriteEndElement();//posY
            writer.WriteWhitespace(Environment.NewLine);
            writer.WriteEndElement();//position
            writer.WriteWhitespace(Environment.NewLine);
            text.WriteXml(ref writer);
        }

        /// <summary>
        /// Streams one problem item holding the full name, balloon number and wrapped object XML.
        /// AppendItemXml builds the same shape in a DOM.
        /// </summary>
        internal virtual void WriteItemXml(ref XmlTextWriter writer, string drawingFile)
        {
            writer.WriteWhitespace(Environment.NewLine);
            writer.WriteStartElement(StringPool.GetString(1108736363));
            writer.WriteWhitespace(Environment.NewLine);
            writer.WriteElementString(StringPool.GetString(1108736728), this.fullName);
            writer.WriteWhitespace(Environment.NewLine);
            writer.WriteElementString(StringPool.GetString(1108736660), this.ballonNum.ToString());
            writer.WriteWhitespace(Environment.NewLine);
            this.WriteWrappedXml(ref writer, drawingFile);
            writer.WriteWhitespace(Environment.NewLine);
            writer.WriteEndElement();//Problem_Object
        }

        internal virtual void AppendItemXml(ref XmlDocument doc, ref XmlElement parentNode, string drawingFile)
        {
            XmlElement problemObject = doc.CreateElement(StringPool.GetString(1108736363));

            XmlElement fullNameElem = doc.CreateElement(StringPool.GetString(1108736728));
            fullNameElem.InnerText = this.fullName;
            problemObject.AppendChild(fullNameElem);

            XmlElement ballonNumElem = doc.CreateElement(StringPool.GetString(1108736660));
            ballonNumElem.InnerText = this.ballonNum.ToString();
            problemObject.AppendChild(ballonNumElem);

            AppendInnerXml(doc, drawingFile, problemObject);

            parentNode.AppendChild(problemObject);

        }

        /// <summary>
        /// Writes a check element holding one file element, whose attributes are the drawing path
        /// and a fixed pooled marker, with the subclass's WriteXml output inside. Subclass MatchXml
        /// methods navigate this same nesting.
        /// </summary>
        internal void WriteWrappedXml(ref XmlTextWriter writer, string filepath)
        {
            writer.WriteStartElement(StringPool.GetString(1108736332));
            writer.WriteWhitespace(StringPool.GetString(1108736322));
                    writer.WriteStartElement(StringPool.GetString(1108736308));
                    writer.WriteAttributeString(StringPool.GetString(1108736719), filepath);
                    writer.WriteAttributeString(StringPool.GetString(1108736290), StringPool.GetString(1108736277));
                    writer.WriteWhitespace(StringPool.GetString(1108736322));
                        WriteXml(ref writer);//Элемент DrawingObject
                    writer.WriteWhitespace(StringPool.GetString(1108736322));
                    writer.WriteEndElement();//File
                writer.WriteWhitespace(Environment.NewLine);
            writer.WriteEndElement();//Check
        }

        /// <summary>
        /// Builds the same check and file nesting as WriteWrappedXml, but through SerializeXml and
        /// InnerXml, so the object XML is reparsed into doc.
        /// </summary>
        internal void AppendInnerXml(XmlDocument doc, string filepath, XmlElement parentNode)
        {
            XmlElement checkElem = doc.CreateElement(StringPool.GetString(1108736332));
                XmlElement file = doc.CreateElement(StringPool.GetString(1108736308));
                file.SetAttribute(StringPool.GetString(1108736719), filepath);
                file.SetAttribute(StringPool.GetString(1108736290), StringPool.GetString(1108736277));
                    string objXml = SerializeXml();
                    file.InnerXml = objXml;
                checkElem.AppendChild(file);
            parentNode.AppendChild(checkElem);
        }

        /// <summary>
        /// Runs the subclass's WriteXml against an in-memory writer and returns the text. No XML
        /// declaration is written, so the result can be assigned to InnerXml.
        /// </summary>
        internal string SerializeXml()
        {
            StringWriter strWr = new StringWriter();
            XmlTextWriter drObjWr = new XmlTextWriter(strWr);

            WriteXml(ref drObjWr);
            // Flushing before reading the StringWriter makes sure buffered output is included.
            drObjWr.Flush();

            string xml = strWr.ToString();
            strWr.Close();
            drObjWr.Close();
            return xml;
        }

        /// <summary>
        /// Adds a new file element marked "Difference Text" as the last child of parentNode,
        /// holding the change description followed by a fresh serialisation of this object. Later
        /// MatchXml calls take it as LastChild.
        /// </summary>
        internal void AppendValueXml(XmlDocument doc, string filepath, XmlNode parentNode, string diffPart)
        {
            XmlElement file = doc.CreateElement(StringPool.GetString(1108736308));
            file.SetAttribute(StringPool.GetString(1108736719), filepath);
            file.SetAttribute(StringPool.GetString(1108736290), "Difference Text");
            parentNode.AppendChild(file);

            XmlElement txtpart = doc.CreateElement(StringPool.GetString(1108736504));
            // diffPart is parsed as XML markup, not stored as plain text.
            txtpart.InnerXml = diffPart;
            file.AppendChild(txtpart);

            string objXml = SerializeXml();

            // Reassigning InnerXml reparses the change element together with the object XML
            // appended after it.
            file.InnerXml += objXml;
        }

        /// <summary>
        /// Walks the children from last to first and returns the first whose name does not start
        /// with the pooled prefix. Returns null when there are no children or every child starts
        /// with that prefix.
        /// </summary>
        internal static XmlNode GetLastContentNode(XmlNode node)
        {
            if (node.ChildNodes.Count == 0)
                return null;

            for (int i = node.ChildNodes.Count - 1; i >= 0; i--)
                if (node.ChildNodes[i].Name.StartsWith(StringPool.GetString(1108736484)) == false)
                    return node.ChildNodes[i];
            return null;
        }

        /// <summary>
        /// Holds a numeric tolerance pair. IsSet separates an exported pair from the zeroed
        /// default, because Export(0, 0) also leaves both values at zero.
        /// </summary>
        internal sealed class ToleranceValues
        {
            public bool IsSet;
            public double Upper;
            public double Lower;

            public ToleranceValues()
            {
                IsSet = false;
                Upper = 0;
                Lower = 0;
            }

            /// <summary>
            /// No tolerance (a basic dimension).
            /// </summary>
            public void Export_Empty()
            {
                IsSet = false;
                Upper = 0;
                Lower = 0;
            }

            /// <summary>
            /// Takes lower first, then upper.
            /// </summary>
            public void Export(double lower, double upper)
            {
                IsSet = true;
                Lower = lower;
                Upper = upper;
            }
        }

        /// <summary>
        /// As a struct it is copied on assignment, so changes persist only when made through the
        /// field that holds it.
        /// </summary>
        protected struct DimText
        {
            public const string TEXT_NODE = "Text";
            private string prefixText;
            private string suffixText;
            private string aboveText;
            private string belowText;

            /// <summary>
            /// Writes above, prefix, suffix and below text in that order inside one element.
            /// CompareTexts looks these up by the same names.
            /// </summary>
            internal void WriteXml(ref XmlTextWriter writer)
            {
                writer.WriteStartElement(StringPool.GetString(1108736793));
                writer.WriteWhitespace(System.Environment.NewLine);
                writer.WriteElementString(StringPool.GetString(1108736772), aboveText);
                writer.WriteWhitespace(System.Environment.NewLine);
                writer.WriteElementString(StringPool.GetString(1108737016), prefixText);
                writer.WriteWhitespace(System.Environment.NewLine);
                writer.WriteElementString(StringPool.GetString(1108737005), suffixText);
                writer.WriteWhitespace(System.Environment.NewLine);
                writer.WriteElementString(StringPool.GetString(1108736994), belowText);
                writer.WriteWhitespace(System.Environment.NewLine);
                writer.WriteEndElement();//Text
                writer.WriteWhitespace(System.Environment.NewLine);
            }

            internal void SetTexts(string aboveString, string preStr, string postStr, string belowString)
            {
                this.prefixText = preStr.Trim();
                this.suffixText = postStr.Trim();
                this.aboveText = aboveString.Trim();
                this.belowText = belowString.Trim();
            }

            /// <summary>
            /// Returns "" when all four parts match. Otherwise it returns "Changes:(" plus a
            /// bracketed tag for each differing part and ")"; for example, a differing prefix alone
            /// gives "Changes:([PrefixText])". All four child nodes must exist in node.
            /// </summary>
            internal string CompareTexts(ref XmlNode node)
            {
                //недостаточно одного сравнения node.InnerText  с текстом DrawingObject , т.к. в XML тексте < и > заменены на &lt и &gt; , 
                //то есть требуется преобразованиe текста из их в <>, что делать очень не хочется -
                //поэтому приходится сравнивать все дочерние элементы объекта
                bool isDifference = false;
                string strChanges = "Changes:(";

                XmlNode aboveTxtNode = node.SelectSingleNode(StringPool.GetString(1108736772));
                if (aboveTxtNode.InnerText.Equals(this.aboveText) == false)
                {
                    isDifference = true;
                    strChanges += "[AboveText]";
                }
                XmlNode prefixTxtNode = node.SelectSingleNode(StringPool.GetString(1108737016));
                if (prefixTxtNode.InnerText.Equals(this.prefixText) == false)
                {
                    isDifference = true;
                    strChanges += "[PrefixText]";
                }
                XmlNode suffixTxtNode = node.SelectSingleNode(StringPool.GetString(1108737005));
                if (suffixTxtNode.InnerText.Equals(this.suffixText) == false)
                {
                    isDifference = true;
                    strChanges += "[SuffixText]";
                }
                XmlNode belowTxtNode = node.SelectSingleNode(StringPool.GetString(1108736994));
                if (belowTxtNode.InnerText.Equals(this.belowText) == false)
                {
                    isDifference = true;
                    strChanges += "[BelowText]";
                }
                strChanges += ")";
                if (isDifference == false)
                    return String.Empty;
                else
                    return strChanges;
            }
        }
    }
}
