using System;
using System.Collections.Generic;
using System.Xml;

namespace TelmeNix.Settings.Data_objects
{
    /// <summary>
    /// A named default tolerance (for example "Linear"): the tolerance of a value without one of
    /// its own, looked up by the value's precision (number of decimals) or by the range the value
    /// falls in, as DefaultKeyType says. Both rule lists are kept whichever key is chosen.
    /// </summary>
    public class DefaultToleranceType : ICloneable
    {
        public enum KeyType { Precision, Range }

        public string Name;
        public KeyType DefaultKeyType;
        public List<PrecPred> PrecisionPredicates;
        public List<RangePred> RangePredicates;

        public DefaultToleranceType(string name)
        {
            Name = name;
            DefaultKeyType = KeyType.Precision;
            PrecisionPredicates = new List<PrecPred>();
            RangePredicates = new List<RangePred>();
        }

        public DefaultToleranceType(XmlNode node)
            : this(string.Empty)
        {
            XmlNode nameNode = node.SelectSingleNode("Name");
            Name = nameNode == null ? string.Empty : nameNode.InnerText;
            XmlNode keyNode = node.SelectSingleNode("KeyType");
            if (keyNode != null && keyNode.InnerText.Equals(KeyType.Range.ToString()))
            {
                DefaultKeyType = KeyType.Range;
            }
            foreach (XmlNode predNode in node.SelectNodes("Precision_Predicate"))
            {
                PrecisionPredicates.Add(new PrecPred(predNode));
            }
            foreach (XmlNode predNode in node.SelectNodes("Range_Predicate"))
            {
                RangePredicates.Add(new RangePred(predNode));
            }
        }

        /// <summary>
        /// By precision: the rule of that precision, else the rule of no precision (-1). By range:
        /// the rule whose range holds the value's size, over its start up to its end (the first
        /// range includes its start; an end of -1 is open). No rule gives 0 and 0.
        /// </summary>
        public void GetTolerance(double value, int precision, out double minVal, out double maxVal, bool isRangeTolerance)
        {
            TolerancePredicate found = null;
            if (isRangeTolerance)
            {
                double size = Math.Abs(value);
                for (int i = 0; i < RangePredicates.Count && found == null; i++)
                {
                    double[] range = (double[])RangePredicates[i].GetKey();
                    bool aboveStart = size > range[0] || (i == 0 && size == range[0]);
                    if (aboveStart && (range[1] == -1 || size <= range[1]))
                    {
                        found = RangePredicates[i];
                    }
                }
            }
            else
            {
                found = PrecisionPredicates.Find(p => (int)p.GetKey() == precision)
                    ?? PrecisionPredicates.Find(p => (int)p.GetKey() == -1);
            }
            minVal = found == null ? 0 : found.MinTolerance;
            maxVal = found == null ? 0 : found.MaxTolerance;
        }

        public void Clear()
        {
            PrecisionPredicates.Clear();
            RangePredicates.Clear();
        }

        public XmlNode GetXml(XmlDocument xml)
        {
            XmlElement node = xml.CreateElement(StringResolver.DecodeString(-1831849812));
            XmlElement child = xml.CreateElement("Name");
            child.InnerText = Name;
            node.AppendChild(child);
            child = xml.CreateElement("KeyType");
            child.InnerText = DefaultKeyType.ToString();
            node.AppendChild(child);
            foreach (PrecPred pred in PrecisionPredicates)
            {
                node.AppendChild(pred.GetXml(xml));
            }
            foreach (RangePred pred in RangePredicates)
            {
                node.AppendChild(pred.GetXml(xml));
            }
            return node;
        }

        public object Clone()
        {
            DefaultToleranceType cloned = new DefaultToleranceType(Name);
            cloned.DefaultKeyType = DefaultKeyType;
            cloned.PrecisionPredicates = PrecisionPredicates.ConvertAll(p => (PrecPred)p.Clone());
            cloned.RangePredicates = RangePredicates.ConvertAll(p => (RangePred)p.Clone());
            return cloned;
        }
    }
}
