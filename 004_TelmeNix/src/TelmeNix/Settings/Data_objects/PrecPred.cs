/*
 * Tolerance predicate keyed by a number precision. It adds an integer precision to the base
 * tolerances and reads and writes it as a Precision_Predicate element whose Precision child
 * precedes the tolerance children.
 */
using System;
using System.Xml;

namespace TelmeNix.Settings.Data_objects
{
    /// <summary>
    /// A predicate class of the precision of a number.
    /// </summary>
    public class PrecPred : TolerancePredicate
    {
        private int _precision;

        public PrecPred()
        {
            _precision = -1;

        }

        public PrecPred(int precision)
        {
            _precision = precision;
        }

        public PrecPred(int precision, double minTol, double maxTol)
            : base(minTol, maxTol)
        {
            _precision = precision;
        }

        /// <summary>
        /// A missing Precision node leaves the precision at 0, not -1, because this constructor
        /// does not chain to the parameterless one; unparsable text also yields 0 through TryParse.
        /// Tolerances come from LoadXml.
        /// </summary>
        public PrecPred(XmlNode predNode)
        {
            XmlNode prec = predNode.SelectSingleNode(@"Precision");
            if (prec != null)
            {
                Int32.TryParse(prec.InnerText,out _precision);
            }
            LoadXml(predNode);
            
        }

        public XmlElement GetXml(XmlDocument xDoc)
        {
            XmlElement predNode = xDoc.CreateElement(@"Precision_Predicate");
            XmlElement prec = xDoc.CreateElement(@"Precision");
            prec.InnerText = String.Empty + this._precision;
            predNode.AppendChild(prec);

            AppendXmlAsChild(xDoc, ref predNode);

            return predNode;
        }

        /// <summary>
        /// The boxed precision is the predicate's lookup key.
        /// </summary>
        public override object GetKey()
        {
            return _precision;
        }


        #region ICloneable Members

        public override object Clone()
        {
            return new PrecPred(_precision, MinTolerance, MaxTolerance);
        }

        #endregion
    }
}
