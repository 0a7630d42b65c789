/*
 * Tolerance predicate keyed by a numeric range. It adds a minimum and maximum range value to the
 * base tolerances and saves them as a Range_Predicate element holding a Range child with MinRange
 * and MaxRange, followed by the tolerance children. Reading and writing both use the invariant
 * culture, so the decimal point is always '.'.
 */
using System;
using System.Xml;
using System.Globalization;

namespace TelmeNix.Settings.Data_objects
{
    /// <summary>
    /// A predicate class of a range [MinRange,MaxRange].
    /// </summary>
    public class RangePred : TolerancePredicate
    {
        private double _rangeMin;
        private double _rangeMax;

        public RangePred()
        {
            // The defaults 0 and -1 put the minimum above the maximum.
            _rangeMin = 0;
            _rangeMax = -1;
        }
        
        public RangePred(double minRng, double maxRng)
        {
            _rangeMin = minRng;
            _rangeMax = maxRng;
        }

        public RangePred(double minRng, double maxRng, double minTol, double maxTol)
            : base(minTol,maxTol)
        {
            _rangeMin = minRng;
            _rangeMax = maxRng;
        }

        /// <summary>
        /// MinRange and MaxRange must both exist, else the range resets to 0 and -1; if the Range
        /// node itself is missing, both stay 0. A value TryParse rejects under these styles, such
        /// as one with an exponent or a thousands separator, becomes 0.
        /// </summary>
        public RangePred(XmlNode predNode)
        {
            XmlNode rangeNode = predNode.SelectSingleNode(@"Range");
            if (rangeNode != null)
            {
                XmlNode minRange = rangeNode.SelectSingleNode(@"MinRange");
                XmlNode maxRange = rangeNode.SelectSingleNode(@"MaxRange");
                if (minRange != null && maxRange != null)
                {
                    Double.TryParse(minRange.InnerText, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite| NumberStyles.AllowLeadingSign|NumberStyles.AllowTrailingSign| NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out _rangeMin);
                    Double.TryParse(maxRange.InnerText, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out _rangeMax);
                }
                else
                {
                    _rangeMin = 0;
                    _rangeMax = -1;
                }
            }
            LoadXml(predNode);
        }

        /// <summary>
        /// Writes the range in the layout the XmlNode constructor reads back, then the tolerances.
        /// </summary>
        public XmlElement GetXml(XmlDocument xDoc)
        {
            XmlElement predNode = xDoc.CreateElement(@"Range_Predicate");
            XmlElement rangeNode = xDoc.CreateElement(@"Range");
            XmlElement minRng = xDoc.CreateElement(@"MinRange");
            minRng.InnerText = _rangeMin.ToString(CultureInfo.InvariantCulture);
            rangeNode.AppendChild(minRng);
            XmlElement maxRng = xDoc.CreateElement(@"MaxRange");
            maxRng.InnerText = _rangeMax.ToString(CultureInfo.InvariantCulture);
            rangeNode.AppendChild(maxRng);
            predNode.AppendChild(rangeNode);

            AppendXmlAsChild(xDoc, ref predNode);

            return predNode;

        }

        /// <summary>
        /// Returns a new two-element array [min, max] on every call, so two keys taken from the
        /// same predicate are different array objects.
        /// </summary>
        public override object GetKey()
        {
            double[] range = new double[2];
            range[0] = _rangeMin;
            range[1] = _rangeMax;

            return range;
        }


        #region ICloneable Members

        public override object Clone()
        {
            return new RangePred(_rangeMin, _rangeMax, MinTolerance, MaxTolerance);
        }

        #endregion
    }
}
