using System;
using System.Xml;

namespace TelmeNix.Settings.Data_objects
{
    /// <summary>
    /// One report field of a company: its name, the label shown, the SolidWorks custom property it
    /// is filled from, whether it is shown, whether it is one of the fixed fields, and its order.
    /// </summary>
    public class CompanyCustomProperty : ICloneable
    {
        public string Name;
        public string Text;
        public string SwCustomPropertyName;
        public bool Visible;
        public bool IsDefault;
        public int OrderIndex;

        public CompanyCustomProperty(string name, string text, string swCustomPropertyName, bool visible, bool isDefault, int orderIndex)
        {
            Name = name;
            Text = text;
            SwCustomPropertyName = swCustomPropertyName;
            Visible = visible;
            IsDefault = isDefault;
            OrderIndex = orderIndex;
        }

        internal CompanyCustomProperty(XmlNode node)
            : this(Child(node, "Name"), Child(node, "Text"), Child(node, "SwName"),
                   Child(node, "Visible").Equals(bool.TrueString), Child(node, "IsDefault").Equals(bool.TrueString), 0)
        {
            int.TryParse(Child(node, "OrderIndex"), out OrderIndex);
        }

        private static string Child(XmlNode node, string name)
        {
            XmlNode child = node.SelectSingleNode(name);
            return child == null ? string.Empty : child.InnerText;
        }

        /// <summary>The grid row of the property: order, name, label, SolidWorks property, shown.</summary>
        public object[] GetRow()
        {
            return new object[] { OrderIndex + string.Empty, Name, Text, SwCustomPropertyName, Visible };
        }

        internal XmlElement GetXml(XmlDocument doc)
        {
            XmlElement node = doc.CreateElement("Property");
            string[,] fields = { { "Name", Name }, { "Text", Text }, { "SwName", SwCustomPropertyName },
                                 { "Visible", Visible.ToString() }, { "IsDefault", IsDefault.ToString() }, { "OrderIndex", OrderIndex.ToString() } };
            for (int i = 0; i < fields.GetLength(0); i++)
            {
                XmlElement child = doc.CreateElement(fields[i, 0]);
                child.InnerText = fields[i, 1];
                node.AppendChild(child);
            }
            return node;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
