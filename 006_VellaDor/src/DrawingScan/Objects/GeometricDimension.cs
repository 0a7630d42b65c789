/*
 * Serializes a geometric-tolerance annotation to XML and checks it against a stored record. The
 * constructor keeps a symbol, two tolerance slots (value, modifier text, diameter flag), an
 * optional height and three datum labels. WriteXml writes these fields and leaves out empty slots.
 * MatchXml finds the last stored record and compares each field as invariant-culture text,
 * building up a message from the mismatches. WriteItemXml and AppendItemXml both build a record
 * holding the name and balloon number, one with a streaming writer and one through the DOM, and
 * then call base-class helpers.
 */
#region

using System;
using System.Globalization;
using System.Xml;

#endregion

namespace DrawingScan.Objects
{
    public class GeometricDimension : DrawingObject
    {
        public const string NODE_NAME = "GeometricDimension";
        public const string SYMBOL_NODE = "Symbol";
        public const string PTZ_HEIGHT_NODE = "PtzHeight";
        public const string TOL_NODE = "Tolerance";
        public const string CONTAIN_DIA_NODE = "ContainDia";
        public const string VALUE_NODE = "Value";
        public const string MODS_NODE = "Modifiers";
        public const string DATUM_NODE = "Datum";

        // The item-file names DrawingObject and the other scan objects use, under this class's names.
        static string SAVE_NODE { get { return StringPool.GetString(1108736363); } }
        static string PT_NAME_NODE { get { return StringPool.GetString(1108736728); } }
        static string BALLON_NODE { get { return StringPool.GetString(1108736660); } }
        static string DOC_NODE { get { return StringPool.GetString(1108736332); } }
        static string DESCRIPTIVE_NODE { get { return StringPool.GetString(1108736453); } }

        string symbol;
        /// <summary>
        /// NaN marks an unused value. This array, tolMod and frameContainDia need at least two
        /// entries, because both loops read indexes 0 and 1 without checking the length. tolMod
        /// entries must not be null, since Equals is called on them.
        /// </summary>
        double[] toleranceVal;
        string[] tolMod;
        bool containHeight;
        double height;
        /// <summary>
        /// Needs at least three entries. Null or empty entries are neither written nor expected.
        /// </summary>
        string[] datums;
        bool[] frameContainDia;

        public GeometricDimension(string name, string view, string sheet, string symbol, double[] toleranceVal, string[] tolMod,
            bool containHeight, double height, bool[] frameContainDia, string[] datums, double[] point, bool is_inspection)
            : base(string.Empty, name, view, sheet, string.Empty, string.Empty, string.Empty, string.Empty, point, is_inspection)
        {
            this.symbol = symbol;
            this.toleranceVal = toleranceVal;
            this.tolMod = tolMod;
            this.containHeight = containHeight;
            this.height = height;
            this.frameContainDia = frameContainDia;
            this.datums = datums;
        }

        public override string FullName
        {
            get { return name; }
        }

        public override string Name
        {
            get { return name; }
        }

        #region Internal

        internal override void WriteXml(ref XmlTextWriter output)
        {
            output.WriteStartElement(NODE_NAME);
            base.WriteBaseXml(ref output);

            output.WriteStartElement(SYMBOL_NODE);
            output.WriteString(symbol);
            output.WriteEndElement();
            output.WriteWhitespace(Environment.NewLine);

            // The height element depends only on containHeight, so a height stored without the
            // flag leaves no trace in the output.
            if (containHeight)
            {
                output.WriteStartElement(PTZ_HEIGHT_NODE);
                string strHeight = height.ToString(CultureInfo.InvariantCulture);
                output.WriteString(strHeight);
                output.WriteEndElement();
                output.WriteWhitespace(Environment.NewLine);
            }

            for (int i = 0; i < 2; i++)
            {
                // double.Equals treats NaN as equal to NaN, so a NaN value counts as absent. A
                // slot is written if any of its three parts is set. For example, frameContainDia
                // {true,false}, toleranceVal {0.05,NaN} and tolMod {"",""} write Tolerance1 with
                // ContainDia "True", Value "0.05" and empty Modifiers, and skip Tolerance2.
                var isAdd = frameContainDia[i] || (!toleranceVal[i].Equals(Double.NaN)) || (!tolMod[i].Equals(string.Empty));
                if (isAdd)
                {
                    // The 1-based suffix gives the element names Tolerance1 and Tolerance2, which
                    // ParseGd looks up in the same way.
                    output.WriteStartElement(TOL_NODE + (i + 1));
                    output.WriteWhitespace(Environment.NewLine);
                    output.WriteStartElement(CONTAIN_DIA_NODE);
                    // Concatenating a bool with a string gives "True" or "False", the same text
                    // ParseGd compares against.
                    output.WriteString(frameContainDia[i] + string.Empty);
                    output.WriteEndElement();
                    output.WriteWhitespace(Environment.NewLine);
                    output.WriteStartElement(VALUE_NODE);
                    // The invariant culture keeps a decimal point whatever the locale, so the text
                    // comparison in ParseGd agrees across machines. A slot written only because of
                    // its diameter flag or modifier stores "NaN" as its value.
                    string strToleranceVal = toleranceVal[i].ToString(CultureInfo.InvariantCulture);
                    output.WriteString(strToleranceVal);
                    output.WriteEndElement();
                    output.WriteWhitespace(Environment.NewLine);
                    output.WriteStartElement(MODS_NODE);
                    output.WriteString(tolMod[i]);
                    output.WriteEndElement();
                    output.WriteWhitespace(Environment.NewLine);
                    output.WriteEndElement();
                    output.WriteWhitespace(Environment.NewLine);
                }
            }

            for (int i = 0; i < 3; i++)
            {
                if (datums[i] != null && !datums[i].Equals(string.Empty))
                {
                    output.WriteStartElement(DATUM_NODE + (i + 1));
                    output.WriteString(datums[i]);
                    output.WriteEndElement();
                    output.WriteWhitespace(Environment.NewLine);
                }
            }

            output.WriteEndElement();
            output.WriteWhitespace(Environment.NewLine);
        }

        internal override void WriteItemXml(ref XmlTextWriter output, string difPath)
        {
            output.WriteWhitespace(Environment.NewLine);
            output.WriteStartElement(SAVE_NODE);
            output.WriteWhitespace(Environment.NewLine);
            output.WriteElementString(PT_NAME_NODE, name);
            output.WriteWhitespace(Environment.NewLine);
            // The balloon number becomes text through concatenation.
            output.WriteElementString(BALLON_NODE, ballonNum + string.Empty);
            output.WriteWhitespace(Environment.NewLine);
            WriteWrappedXml(ref output, difPath);
            output.WriteEndElement();
        }

        /// <summary>
        /// This is the DOM counterpart of WriteItemXml. xSave is attached to xDoc only after
        /// AppendInnerXml has filled it.
        /// </summary>
        internal override void AppendItemXml(ref XmlDocument output, ref XmlElement xDoc, string difPath)
        {
            var xSave = output.CreateElement(SAVE_NODE);

            var xPtName = output.CreateElement(PT_NAME_NODE);
            xPtName.InnerText = name;
            xSave.AppendChild(xPtName);

            var xBallon = output.CreateElement(BALLON_NODE);
            xBallon.InnerText = ballonNum + string.Empty;
            xSave.AppendChild(xBallon);

            AppendInnerXml(output, difPath, xSave);

            xDoc.AppendChild(xSave);
        }

        internal override void MatchXml(XmlDocument output, XmlNode xDoc, string difPath)
        {
            // xDoc must contain a DOC_NODE child; if it doesn't, reading LastChild throws
            // NullReferenceException.
            var xDif = xDoc.SelectSingleNode(DOC_NODE);
            var xLast = xDif.LastChild;
            var xPoint = GetLastContentNode(xLast);
            // If the last content node is not a GeometricDimension, s keeps the DESCRIPTIVE_NODE
            // text, and that text is what gets appended.
            var s = DESCRIPTIVE_NODE;
            if (xPoint.Name.Equals(NODE_NAME))
            {
                var xTemp = xPoint.SelectSingleNode(DimText.TEXT_NODE);
                // The text-comparison result becomes the base of the message, and every later
                // check appends to it.
                s = text.CompareTexts(ref xTemp);

                var xTemp1 = xPoint.SelectSingleNode(SYMBOL_NODE);
                if (xTemp1 != null && !xTemp1.InnerText.Equals(symbol))
                {
                    s += " Рассоответствие с MBE в обозначении датума";
                }

                xTemp1 = xPoint.SelectSingleNode(PTZ_HEIGHT_NODE);
                // && binds tighter than ||, so this flags a stored height whose text differs, or a
                // missing height when this object has one. A stored "2.5" matches a height of
                // 2.50, because both format as "2.5".
                if (xTemp1 != null && !xTemp1.InnerText.Equals(height.ToString(CultureInfo.InvariantCulture)) || (xTemp1 == null && containHeight))
                {
                    s += " Рассоответствие с MBE в высоте PTZ";
                }
                ParseGd(xPoint, ref s, ref xTemp1);

                for (int i = 0; i < 3; i++)
                {
                    xTemp1 = xPoint.SelectSingleNode(DATUM_NODE + (i + 1));
                    // A stored label that differs is flagged. So is a missing element where this
                    // object has a non-empty label. A stored label where the local entry is null
                    // compares unequal and is flagged.
                    if (xTemp1 != null && !xTemp1.InnerText.Equals(datums[i]) || (xTemp1 == null && datums[i] != null && !datums[i].Equals(string.Empty)))
                    {
                        s += " Рассоответствие с MBE в указателе датума " + (i + 1) + ".";
                    }
                }
            }
            // Only a non-empty message reaches AppendValueXml.
            if (s.Equals(string.Empty))
                return;
            AppendValueXml(output, difPath, xDif, s);
        }

        /// <summary>
        /// A tolerance element missing from the file is reported only when WriteXml would have
        /// written it (isAdd). A present element is compared child by child, and children absent
        /// from the file are skipped. The notes in primer are appended only if at least one part
        /// differs. xTemp1 is left pointing at the last element looked up.
        /// </summary>
        void ParseGd(XmlNode xPoint, ref string s, ref XmlNode xTemp1)
        {
            for (int i = 0; i < 2; i++)
            {
                var isAdd = frameContainDia[i] || (!toleranceVal[i].Equals(Double.NaN)) || (!tolMod[i].Equals(string.Empty));
                xTemp1 = xPoint.SelectSingleNode(TOL_NODE + (i + 1));
                if (xTemp1 == null && isAdd)
                {
                    s += " Отсутствует " + (i + 1) + " допуск. " + (i + 1) + " ";
                }
                else if (xTemp1 != null)
                {
                    var primer = " Отсутствует " + (i + 1) + " ";
                    var isVr = false;

                    var t = xTemp1.SelectSingleNode(CONTAIN_DIA_NODE);
                    if (t != null && !t.InnerText.Equals(frameContainDia[i] + string.Empty))
                    {
                        isVr = true;
                        primer += " нет DIA знака,";
                    }

                    t = xTemp1.SelectSingleNode(VALUE_NODE);
                    if (t != null && !t.InnerText.Equals(toleranceVal[i].ToString(CultureInfo.InvariantCulture)))
                    {
                        isVr = true;
                        primer += " не соответствует значение допуска, ";
                    }

                    t = xTemp1.SelectSingleNode(MODS_NODE);
                    if (t != null && !t.InnerText.Equals(tolMod[i]))
                    {
                        isVr = true;
                        primer += " не соответствует дополнительный модификатор,";
                    }

                    var x = primer + " Рассоответствие с MBE в " + (i + 1) + " ";

                    s += isVr ? x : string.Empty;
                }
            }
        }
        #endregion
    }
}
