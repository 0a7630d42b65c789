using System;
using System.Collections.Generic;
using System.Xml;

namespace TelmeNix.Settings.Data_objects
{
    /// <summary>
    /// A named set of default tolerances (the default set, or another one chosen per project);
    /// every set holds the same tolerance names.
    /// </summary>
    public class DefaultToleranceConfiguration : ICloneable
    {
        public string Name;
        public bool IsDefault;
        /// <summary>
        /// Equal tolerance names across sets are not enforced here. AddToleranceType and
        /// RemoveToleranceType change this set only, so callers must apply them to every set.
        /// </summary>
        public List<DefaultToleranceType> DefaultToleranceList;

        public DefaultToleranceConfiguration(string name, bool isDefault, List<DefaultToleranceType> toleranceList)
        {
            Name = name;
            IsDefault = isDefault;
            // The list is stored, not copied, so it stays shared with the caller.
            DefaultToleranceList = toleranceList;
        }

        public DefaultToleranceConfiguration(XmlNode node)
            : this(string.Empty, false, new List<DefaultToleranceType>())
        {
            XmlNode nameNode = node.SelectSingleNode("Name");
            Name = nameNode == null ? string.Empty : nameNode.InnerText;
            foreach (XmlNode typeNode in node.SelectNodes(StringResolver.DecodeString(-1831849812)))
            {
                DefaultToleranceList.Add(new DefaultToleranceType(typeNode));
            }
        }

        public int Count
        {
            get { return DefaultToleranceList.Count; }
        }

        public DefaultToleranceType this[int index]
        {
            // An index outside 0 to Count-1 throws.
            get { return DefaultToleranceList[index]; }
        }

        /// <summary>The tolerance of that name, or null.</summary>
        public DefaultToleranceType this[string name]
        {
            // Equals compares ordinally and case-sensitively. The first match wins.
            get { return DefaultToleranceList.Find(t => t.Name.Equals(name)); }
        }

        public void AddToleranceType(DefaultToleranceType newType)
        {
            DefaultToleranceList.Add(newType);
        }

        public void RemoveToleranceType(string name)
        {
            // Every entry of that name is removed. A missing name is not an error.
            DefaultToleranceList.RemoveAll(t => t.Name.Equals(name));
        }

        public XmlNode GetXml(XmlDocument doc)
        {
            XmlElement node = doc.CreateElement(StringResolver.DecodeString(-1831832760));
            XmlElement nameNode = doc.CreateElement("Name");
            nameNode.InnerText = Name;
            node.AppendChild(nameNode);
            foreach (DefaultToleranceType type in DefaultToleranceList)
            {
                node.AppendChild(type.GetXml(doc));
            }
            return node;
        }

        public object Clone()
        {
            // Each tolerance is cloned, so the copy shares no tolerance objects. IsDefault is
            // kept.
            return new DefaultToleranceConfiguration(Name, IsDefault, DefaultToleranceList.ConvertAll(t => (DefaultToleranceType)t.Clone()));
        }
    }
}
