using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using AlbIO;

namespace TelmeNix.Settings.Data_objects
{
    /// <summary>
    /// A customer company: its report fields (the fixed ones and its own, keyed by name) and the
    /// SolidWorks custom property names offered for them.
    /// </summary>
    public class CompanySetting
    {
        public string Name;
        public List<string> ExternalPropertiesDefaultNames;
        private SortedList<string, CompanyCustomProperty> properties;

        public CompanySetting(string name)
        {
            Name = name;
            // The resource is split on CRLF only and blank lines are dropped. Lines separated by a
            // bare LF stay one entry.
            ExternalPropertiesDefaultNames = Properties.Resources.SwDefaultCustomProperties
                .Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            ResetToDefaults();
        }

        public CompanySetting(XmlNode node)
        {
            XmlNode nameNode = node.SelectSingleNode("Name");
            Name = nameNode == null ? string.Empty : nameNode.InnerText;
            // Loading does not call ResetToDefaults. Only the properties present in the XML exist,
            // and a missing Name gives an empty string.
            properties = new SortedList<string, CompanyCustomProperty>();
            foreach (XmlNode propNode in node.SelectNodes("Properties/Property"))
            {
                CompanyCustomProperty property = new CompanyCustomProperty(propNode);
                // Assigning by key means a repeated property name keeps the last one read.
                properties[property.Name] = property;
            }
            ExternalPropertiesDefaultNames = new List<string>();
            // The names come from the XML only, not the resource list. If the element is absent,
            // the list is empty.
            foreach (XmlNode nameListNode in node.SelectNodes("ExternalPropertiesDefaultNames/Name"))
            {
                ExternalPropertiesDefaultNames.Add(nameListNode.InnerText);
            }
        }

        /// <summary>Leaves only the fixed report fields, each with its name as label, shown.</summary>
        public void ResetToDefaults()
        {
            string[] fixedFields =
            {
                XMLStringTables.XML_ITEM_NO_TAG_STRING, XMLStringTables.XML_RE_TAG_STRING, XMLStringTables.XML_CAT_NO_TAG_STRING,
                XMLStringTables.XML_DRG_NO_TAG_STRING, XMLStringTables.XML_VERSION_TAG_STRING, XMLStringTables.XML_DESCRIPTION_TAG_STRING,
                XMLStringTables.XML_ORDER_NO_TAG_STRING, XMLStringTables.XML_CUST_NAME_TAG_STRING
            };
            // The new list drops every property the company had added.
            properties = new SortedList<string, CompanyCustomProperty>();
            for (int i = 0; i < fixedFields.Length; i++)
            {
                // Label equals name here, and the last argument runs from 1 to 8 in array order.
                properties[fixedFields[i]] = new CompanyCustomProperty(fixedFields[i], fixedFields[i], string.Empty, true, true, i + 1);
            }
        }

        /// <summary>Adds the given properties, replacing those of the same name.</summary>
        public void MergeProperties(SortedList<string, CompanyCustomProperty> compCustomProp)
        {
            foreach (CompanyCustomProperty property in compCustomProp.Values)
            {
                // The given objects are stored, not copied, so later changes to them show up in
                // both lists.
                properties[property.Name] = property;
            }
        }

        /// <summary>
        /// Both getters return the same live list. Changes made by callers alter this setting.
        /// </summary>
        public SortedList<string, CompanyCustomProperty> GetPropertyMap()
        {
            return properties;
        }

        public SortedList<string, CompanyCustomProperty> GetCompanyCustomProperties()
        {
            return properties;
        }

        public XmlElement GetXml(XmlDocument xmlFile)
        {
            // The children are written as Name, Properties, ExternalPropertiesDefaultNames, the
            // same paths the XML constructor reads. Properties come out in key order.
            XmlElement node = xmlFile.CreateElement(StringResolver.DecodeString(-1831853089));
            XmlElement nameNode = xmlFile.CreateElement("Name");
            nameNode.InnerText = Name;
            node.AppendChild(nameNode);
            XmlElement propsNode = xmlFile.CreateElement("Properties");
            foreach (CompanyCustomProperty property in properties.Values)
            {
                propsNode.AppendChild(property.GetXml(xmlFile));
            }
            node.AppendChild(propsNode);
            XmlElement namesNode = xmlFile.CreateElement("ExternalPropertiesDefaultNames");
            foreach (string name in ExternalPropertiesDefaultNames)
            {
                XmlElement child = xmlFile.CreateElement("Name");
                child.InnerText = name;
                namesNode.AppendChild(child);
            }
            node.AppendChild(namesNode);
            return node;
        }

        public CompanySetting Clone()
        {
            // MemberwiseClone shares both lists, so each is replaced below. The clone shares
            // neither the lists nor the property objects.
            CompanySetting cloned = (CompanySetting)MemberwiseClone();
            cloned.ExternalPropertiesDefaultNames = new List<string>(ExternalPropertiesDefaultNames);
            cloned.properties = new SortedList<string, CompanyCustomProperty>();
            foreach (CompanyCustomProperty property in properties.Values)
            {
                // The key is Name, as everywhere else. Add throws on a repeated name.
                cloned.properties.Add(property.Name, (CompanyCustomProperty)property.Clone());
            }
            return cloned;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
