/*
 * Turns an XML node describing a geometric tolerance frame into fixed-size arrays, then renders
 * them as RTF and as a read-only grid with two columns. The constructor reads one symbol, two
 * tolerance slots (diameter flag, value and modifier), one projected-zone height and three datum
 * slots. A missing number becomes NaN and missing text becomes an empty string, so later code
 * never meets null entries. BuildRtf assembles the symbol, the BuildToleranceRtf output for each
 * slot and the datums line by line in a RichTextBox, converting caret-delimited tags through
 * SW_IG_TagsConvertor. MatchesKey compares every parsed field and treats two NaNs as equal.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;

using System.Windows.Forms;

using System.Drawing;

using TelmeNix.Tools;
using TelmeNix.Definitions;

namespace TelmeNix.Drawing
{
    public class GeometricDimension : DrawingObject
    {
        #region Private Fields

        /// <summary>
        /// Geometric symbol value
        /// </summary>
        private string symbol;

        /// <summary>
        /// Diameter symbol flags of the tolerance values
        /// </summary>
        private bool[] containsDia;

        /// <summary>
        /// Tolerance values
        /// </summary>
        private double[] toleranceValues;

        /// <summary>
        /// Modifiers of the tolerance values
        /// </summary>
        private string[] modifiers;

        /// <summary>
        /// Projected tolerance zone height
        /// </summary>
        private double ptzHeight;

        /// <summary>
        /// Datum references
        /// </summary>
        private string[] datums;

        #endregion

        #region Constructor

        /// <summary>
        /// Expects both the Tolerance-value-1 and Tolerance-value-2 children to exist, because
        /// their sub-nodes are looked up directly on the result. Symbol-geo, PTZ-height and the
        /// Datum nodes may be absent.
        /// </summary>
        public GeometricDimension(XmlNode xnode)
            : base(xnode)
        {
            double tmpDouble;

            XmlNode symbolNode = xnode.SelectSingleNode("Symbol-geo");
            symbol = symbolNode != null ? symbolNode.InnerText : string.Empty;

            containsDia = new bool[2];
            toleranceValues = new double[2];
            modifiers = new string[2];

            for (int i = 0; i < 2; i++)
            {
                symbolNode = xnode.SelectSingleNode("Tolerance-value-" + (i + 1));

                XmlNode diameterContainNode = symbolNode.SelectSingleNode("Contains-dia-symbol");
                // The flag is set only when the text equals true.ToString(), which is "True". The
                // comparison is case-sensitive, so "true" or "1" leave the flag false.
                containsDia[i] = diameterContainNode != null && diameterContainNode.InnerText.Equals(true.ToString());

                XmlNode toleranceValueNode = symbolNode.SelectSingleNode("Value-tolerance");
                // Numbers are parsed with the invariant culture, so "0.05" reads as 0.05 on any
                // machine. Absent or unparseable text stores NaN, which BuildToleranceRtf and
                // MatchesKey treat as no value.
                if (toleranceValueNode != null &&
                    double.TryParse(toleranceValueNode.InnerText, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out tmpDouble))
                    toleranceValues[i] = tmpDouble;
                else
                    toleranceValues[i] = double.NaN;

                XmlNode modifierDGNode = symbolNode.SelectSingleNode("Modificator-geo");
                modifiers[i] = modifierDGNode == null ? string.Empty : modifierDGNode.InnerText;
            }

            // A single height is shared by both slots, and BuildToleranceRtf prints it only in the
            // first slot.
            XmlNode ptzHeightNode = xnode.SelectSingleNode("PTZ-height");
            if (ptzHeightNode != null &&
                double.TryParse(ptzHeightNode.InnerText, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out tmpDouble))
                ptzHeight = tmpDouble;
            else
                ptzHeight = double.NaN;

            // Three datum slots are always allocated, so Datums.Length is 3 even when the XML has
            // no datums.
            datums = new string[3];
            for (int i = 0; i < 3; i++)
            {
                symbolNode = xnode.SelectSingleNode("Datum-" + (i + 1));
                datums[i] = symbolNode == null ? string.Empty : symbolNode.InnerText;
            }
        }

        #endregion

        #region Public Properties

        public override string FullName
        {
            get { return this.Name; }
        }

        public string Symbol
        {
            get { return this.symbol; }
        }

        public bool[] ContainDia
        {
            get { return this.containsDia; }
        }

        public double[] ToleranceValues
        {
            get { return this.toleranceValues; }
        }

        public string[] Mods
        {
            get { return this.modifiers; }
        }

        public double PtzHeight
        {
            get { return this.ptzHeight; }
        }

        public string[] Datums
        {
            get { return this.datums; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds a standalone read-only grid with a parameter column and a value column and five
        /// rows. The last row's value cell holds the RTF from BuildRtf, and the other four are
        /// plain text cells.
        /// </summary>
        internal override DataGridView ToDataGridView()
        {
            #region create column names

            string[] columnNames = new string[2]
                {
                    IGManager.Strings.GetString("PARAMETER_NAME", IGManager.Culture),
                    IGManager.Strings.GetString("STANDARD_VALUE", IGManager.Culture)
                };

            #endregion

            #region create view's columns

            DataGridView dataGridView = new DataGridView();
            dataGridView.ScrollBars = ScrollBars.Both;
            dataGridView.ReadOnly = true;
            dataGridView.RowHeadersVisible = false;
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;

            foreach (string columnName in columnNames)
            {
                DataGridViewColumn column = new DataGridViewColumn();
                column.HeaderText = columnName;
                column.Name = columnName;
                column.SortMode = DataGridViewColumnSortMode.Automatic;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                DataGridViewCell cell = new DataGridViewTextBoxCell();
                column.CellTemplate = cell;
                column.ValueType = typeof(string);

                dataGridView.Columns.Add(column);
            }

            #endregion

            #region fill view

            string nameString = IGManager.Strings.GetString("NAME_STRING", IGManager.Culture);
            string sheetString = IGManager.Strings.GetString("SHEET_STRING", IGManager.Culture);
            string viewString = IGManager.Strings.GetString("VIEW_STRING", IGManager.Culture);
            string objectTypeString = IGManager.Strings.GetString("OBJECT_TYPE_STRING", IGManager.Culture);
            string valueString = IGManager.Strings.GetString("VALUE_STRING",IGManager.Culture);

            string[][] rows =
                {
                    new string[2] { nameString,   Name },
                    new string[2] { sheetString,  Sheet },
                    new string[2] { viewString,   View },
                    new string[2] { objectTypeString, Name },
                    new string[2] { valueString,  this.BuildRtf() }
                };
            for (int i = 0; i < rows.Length - 1; i++)
                dataGridView.Rows.Add(rows[i]);

            // The new grid holds four rows at this point, so Add returns 4, which is also the
            // index of the RTF entry in rows. This match depends on no other rows having been
            // added.
            int rtfBoxIndex = dataGridView.Rows.Add();
            dataGridView[0, rtfBoxIndex].Value = rows[rtfBoxIndex][0];
            // The cell is replaced before Value is assigned, so the RTF is stored in a
            // RichTextBoxCell rather than a text cell.
            dataGridView[1, rtfBoxIndex] = new RichTextBoxCell();
            dataGridView[1, rtfBoxIndex].Value = rows[rtfBoxIndex][1];

            #endregion

            return dataGridView;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Each non-empty part is added on its own line: the symbol, tolerance slot 1, slot 2, then
        /// each datum. The final newline is removed afterwards, and empty parts add no line.
        /// </summary>
        private string BuildRtf()
        {
            string m1 = this.BuildToleranceRtf(0);
            string m2 = this.BuildToleranceRtf(1);

            RichTextBox rtb = new RichTextBox() { Multiline = false };
            Font baseFont = rtb.Font;

            if (!symbol.Equals(string.Empty))
            {
                // If the convertor returns the symbol unchanged, it is appended as ordinary text.
                // A changed result is written in Wingdings 3 at size 10, and then the base font is
                // restored for the text that follows.
                string swSymbol = TelmeNix_Definitions.SW_IG_TagsConvertor.GetStringOfSWSymbolTag(symbol);
                if (symbol.Equals(swSymbol))
                    rtb.AppendText(swSymbol);
                else
                {
                    rtb.Select(rtb.Text.Length, 0);
                    rtb.SelectionFont = new Font("Wingdings 3", 10);
                    rtb.SelectedText = swSymbol;
                    rtb.Select(rtb.Text.Length, 0);
                    rtb.SelectionFont = baseFont;
                }
                rtb.AppendText("\n");
            }

            if (!m1.Equals(string.Empty))
            {
                rtb.Select(rtb.Text.Length, 0);
                // Inserting through SelectedRtf keeps the slot's own fonts. Reselecting the end
                // and restoring baseFont stops the slot's last font from carrying into the
                // newline.
                rtb.SelectedRtf = m1;
                rtb.Select(rtb.Text.Length, 0);
                rtb.SelectionFont = baseFont;

                rtb.AppendText("\n");
            }

            if (!m2.Equals(string.Empty))
            {
                rtb.Select(rtb.Text.Length, 0);
                rtb.SelectedRtf = m2;
                rtb.Select(rtb.Text.Length, 0);
                rtb.SelectionFont = baseFont;

                rtb.AppendText("\n");
            }

            for (int i = 0; i < datums.Length; i++)
            {
                if (datums[i].Equals(string.Empty))
                    continue;

                // The lazy pattern matches each ^...^ tag separately, so "A^X^B^Y^" gives the two
                // matches ^X^ and ^Y^ rather than one match spanning both.
                System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(@"\^(.+?)\^");
                System.Text.RegularExpressions.MatchCollection mc = re.Matches(datums[i], 0);

                if (mc.Count == 0)
                {
                    rtb.AppendText(datums[i] + "\n");
                    continue;
                }

                int length = 0;
                foreach (System.Text.RegularExpressions.Match match in mc)
                {
                    // length marks the end of the previous match, and the text between it and this
                    // match is copied unchanged. For "A^X^B", the first pass appends "A" and
                    // handles "^X^", and length becomes 4.
                    rtb.AppendText(datums[i].Substring(length, match.Index - length));
                    string restSymbol = datums[i].Substring(match.Index, match.Length);

                    restSymbol = TelmeNix_Definitions.SW_IG_TagsConvertor.GetStringOfSWSymbolTag(restSymbol);

                    // restSymbol still equals match.Value when the convertor left the tag
                    // unchanged; in that case the tag text, carets included, is appended as plain
                    // text. Converted glyphs use Wingdings 3 at size 12.
                    if (match.Value.Equals(restSymbol))
                        rtb.AppendText(restSymbol);
                    else
                    {
                        rtb.Select(rtb.Text.Length, 0);
                        rtb.SelectionFont = new Font("Wingdings 3", 12);
                        rtb.SelectedText = restSymbol;
                        rtb.Select(rtb.Text.Length, 0);
                        rtb.SelectionFont = baseFont;
                    }

                    // Text after the last match is appended once the loop ends.
                    length = match.Index + match.Length;
                }
                rtb.AppendText(datums[i].Substring(length) + "\n");
            }
            // удаляем последний перевод строки, чтобы не создавать лишнюю строку в DGV для RtfBox
            // Skipped when nothing at all was appended and Text is empty.
            if (rtb.Text.Length > 0)
            {
                rtb.Select(rtb.Text.Length - "\n".Length, "\n".Length);
                rtb.SelectedText = string.Empty;
            }

            return rtb.Rtf;
        }

        /// <summary>
        /// Renders one tolerance slot (id 0 or 1) as RTF. The parts are the character with code 54
        /// in Wingdings 3 when the diameter flag is set, the value, the converted modifier tags,
        /// and the PTZ height for slot 0 only. An empty string comes back when none of these
        /// produced text, which is how BuildRtf knows to skip the slot.
        /// </summary>
        private string BuildToleranceRtf(int id)
        {
            RichTextBox cur_rtb = new RichTextBox() { Multiline = false };
            Font baseFont = cur_rtb.Font;

            if (containsDia[id])
            {
                // The content is selected before the font is set, so the appended character takes
                // Wingdings 3 at size 12.
                cur_rtb.SelectAll();

                cur_rtb.SelectionFont = new Font("Wingdings 3", 12);
                cur_rtb.AppendText(((char)54).ToString());

                cur_rtb.Select(cur_rtb.Text.Length, 0);
                cur_rtb.SelectionFont = baseFont;
            }

            if (!double.IsNaN(toleranceValues[id]))
                cur_rtb.AppendText(toleranceValues[id].ToString());

            if (!string.Empty.Equals(modifiers[id]))
            {
                // Only text inside ^...^ tags is kept: each tag is converted and the results are
                // joined, so for "a^X^b" the "a" and the "b" are dropped. A modifier with no tags
                // adds nothing.
                System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(@"\^(.+?)\^");
                System.Text.RegularExpressions.MatchCollection collection = re.Matches(modifiers[id], 0);

                string stringWithSymbols = string.Empty;
                foreach (System.Text.RegularExpressions.Match m in collection)
                    stringWithSymbols += TelmeNix_Definitions.SW_IG_TagsConvertor.GetStringOfSWSymbolTag(m.Value);

                cur_rtb.Select(cur_rtb.Text.Length, 0);
                cur_rtb.SelectionFont = new Font("Wingdings 3", 12);
                cur_rtb.AppendText(stringWithSymbols);

                cur_rtb.Select(cur_rtb.Text.Length, 0);
                cur_rtb.SelectionFont = baseFont;
            }

            if (!Double.IsNaN(ptzHeight) && id != 1)
                cur_rtb.AppendText(ptzHeight.ToString());

            // Text is tested instead of Rtf, because an empty box still produces a non-empty RTF
            // string.
            string returnValue = cur_rtb.Text.Equals(string.Empty) ? string.Empty : cur_rtb.Rtf;

            cur_rtb.Dispose();

            return returnValue;
        }

        public override string GetRtfString()
        {
            return this.BuildRtf();
        }

        #region Comparison

        /// <summary>
        /// Only an object of exactly this type can match, so an instance of a subclass returns
        /// false. Apart from the base key, every field must be equal; two NaN heights count as
        /// equal, but NaN against a number does not.
        /// </summary>
        internal override bool MatchesKey(DrawingObject obj)
        {
            Type curType = obj.GetType();
            if (!curType.Equals(typeof(GeometricDimension)))
                return false;

            GeometricDimension geometricDimension = (GeometricDimension)obj;

            if (base.MatchesKey(obj) &&
                this.symbol.Equals(geometricDimension.symbol) &&
                ArraysEqual(this.containsDia, geometricDimension.containsDia) && ArraysEqual(this.toleranceValues, geometricDimension.toleranceValues) && ArraysEqual(this.modifiers, geometricDimension.modifiers) &&
                (this.ptzHeight == geometricDimension.ptzHeight || double.IsNaN(this.ptzHeight) && double.IsNaN(geometricDimension.ptzHeight)) &&
                ArraysEqual(this.datums, geometricDimension.datums))
                return true;

            return false;
        }

        private bool ArraysEqual(bool[] thisArr, bool[] objArr)
        {
            if (thisArr.Length != objArr.Length)
                return false;
            for (int i = 0; i < thisArr.Length; i++)
                if (thisArr[i] != objArr[i])
                    return false;

            return true;
        }

        /// <summary>
        /// A pair is skipped only when both entries are NaN. If just one entry is NaN, the != test
        /// is true, so {NaN, 0.1} equals {NaN, 0.1} but does not equal {0.2, 0.1}.
        /// </summary>
        private bool ArraysEqual(double[] thisArr, double[] objArr)
        {
            if (thisArr.Length != objArr.Length)
                return false;
            for (int i = 0; i < thisArr.Length; i++)
                if (!double.IsNaN(thisArr[i]) || !double.IsNaN(objArr[i]))
                    if (thisArr[i] != objArr[i])
                        return false;

            return true;
        }

        /// <summary>
        /// The constructor fills every slot with text or an empty string, so for objects built by
        /// it Equals is never called on null. The comparison is ordinal and case-sensitive.
        /// </summary>
        private bool ArraysEqual(string[] thisArr, string[] objArr)
        {
            if (thisArr.Length != objArr.Length)
                return false;
            for (int i = 0; i < thisArr.Length; i++)
                if (!thisArr[i].Equals(objArr[i]))
                    return false;

            return true;
        }

        #endregion

        #endregion
    }
}
