/*
 * Base for tolerance predicates: it holds a minimum and maximum tolerance and leaves the lookup
 * key and cloning to subclasses. LoadXml and AppendXmlAsChild read and write MinTolerance and
 * MaxTolerance children in the invariant culture. Subclass XML constructors call LoadXml after
 * reading their own fields, and their GetXml calls AppendXmlAsChild after adding their own
 * children. Static helpers check a text range and a grid row.
 */
using System;
using System.Xml;
using System.Globalization;
using System.Windows.Forms;

namespace TelmeNix.Settings.Data_objects
{
    public abstract class TolerancePredicate : ICloneable
    {
        private Double _minTol;
        private Double _maxTol;

        /// <summary>
        /// Subclasses return the value that identifies them, such as a precision or a range array.
        /// </summary>
        public abstract object GetKey();

        #region ICloneable Members

        public abstract object Clone();

        #endregion

        public TolerancePredicate()
        {
            _minTol = 0.0;
            _maxTol = 0.0;
        }

        public TolerancePredicate(Double _min, Double _max)
        {
            _minTol = _min;
            _maxTol = _max;
        }

        public Double MinTolerance
        {
            get
            {
                return _minTol;
            }
            set
            {
                _minTol = value;
            }
        }

        public Double MaxTolerance
        {
            get
            {
                return _maxTol;
            }
            set
            {
                _maxTol = value;
            }
        }

        public void LoadXml(XmlNode tolNode)
        {
            // Both tolerances reset to 0 first, so a null node, a missing child or unparsable text
            // leaves 0. NumberStyles.Number accepts signs, a decimal point and thousands
            // separators, but no exponent.
            _minTol = 0.0;
            _maxTol = 0.0;
            if (tolNode == null) return;
            XmlNode minTolNode = tolNode.SelectSingleNode(@"MinTolerance");
            if (minTolNode != null)
            {
                Double.TryParse(minTolNode.InnerText, NumberStyles.Number, CultureInfo.InvariantCulture, out _minTol);
            }
            XmlNode maxTolNode = tolNode.SelectSingleNode(@"MaxTolerance");
            if (maxTolNode != null)
            {
                Double.TryParse(maxTolNode.InnerText, NumberStyles.Number, CultureInfo.InvariantCulture, out _maxTol);
            }
        }

        public void AppendXmlAsChild(XmlDocument xDoc, ref XmlElement tolNode)
        {
            XmlElement minTol = xDoc.CreateElement(@"MinTolerance");
            minTol.InnerText = Convert.ToString(_minTol, CultureInfo.InvariantCulture);
            tolNode.AppendChild(minTol);
            XmlElement maxTol = xDoc.CreateElement(@"MaxTolerance");
            maxTol.InnerText = Convert.ToString(_maxTol, CultureInfo.InvariantCulture);
            tolNode.AppendChild(maxTol);
        }

        internal static bool IsRangeValid(String min, String max)
        {
            Double mind;
            Double maxd;
            // Parses with the current culture, unlike the XML methods. Both texts must parse and
            // min must not exceed max: '1' and '1' pass, '2' and '1' fail, and an empty text
            // fails.
            bool minVal = Double.TryParse(min, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint, CultureInfo.CurrentCulture, out mind);
            bool maxVal = Double.TryParse(max, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint, CultureInfo.CurrentCulture, out maxd);
            return (maxVal && minVal && mind<=maxd);
        }

        internal static bool IsRowEmpty(DataGridViewRow row)
        {
            // A row with no cells, or whose cells are all null or whitespace, counts as empty.
            foreach (DataGridViewCell cell in row.Cells)
            {
                if (cell.Value != null && !cell.Value.ToString().Trim().Equals(String.Empty)) return false;
            }
            return true;
        }
    }
}
