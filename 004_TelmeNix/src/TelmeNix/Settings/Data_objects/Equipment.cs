using System;
using System.Xml;

namespace TelmeNix.Settings.Data_objects
{
    /// <summary>
    /// A measuring equipment: an English name, a local-language name and a flag to use the local
    /// name in exports. Its full string starts and ends with its field delimiter, a tab
    /// ("\tPump\tnull\tTrue\t"; a missing name is "null"); a full string delimited by commas is
    /// read the same way.
    /// </summary>
    public class Equipment : ICloneable
    {
        private string _english;
        private string _local;
        private bool _useLocal;

        public Equipment(string eq)
        {
            Init(eq);
        }

        /// <summary>Replaces every field with those of the given full string.</summary>
        public void Init(string equipmentFullString)
        {
            _english = "null";
            _local = "null";
            _useLocal = false;
            if (string.IsNullOrEmpty(equipmentFullString))
            {
                return;
            }
            char delimiter = equipmentFullString[0] == ',' ? ',' : '\t';
            string[] parts = equipmentFullString.Split(new[] { delimiter }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length > 0) _english = parts[0];
            if (parts.Length > 1) _local = parts[1];
            if (parts.Length > 2) _useLocal = parts[2].Trim().Equals(bool.TrueString, StringComparison.OrdinalIgnoreCase);
        }

        public string EquipmentFullString
        {
            get { return "\t" + _english + "\t" + _local + "\t" + _useLocal + "\t"; }
        }

        /// <summary>Same equipment: same English name (the other fields may differ).</summary>
        public override bool Equals(object obj)
        {
            Equipment other = obj as Equipment;
            return other != null && other._english.Equals(_english);
        }

        public override int GetHashCode()
        {
            return _english.GetHashCode();
        }

        /// <summary>Same in every field.</summary>
        public bool ExactEquals(Equipment other)
        {
            return other != null && other.EquipmentFullString.Equals(EquipmentFullString);
        }

        /// <summary>The name shown: the local name when it is used for export, otherwise the English one.</summary>
        public override string ToString()
        {
            return (_useLocal && !_local.Equals("null")) || _english.Equals("null") ? _local : _english;
        }

        public XmlNode CreateXmlNode(XmlDocument xml, string nodeName)
        {
            XmlElement node = xml.CreateElement(nodeName);
            node.InnerText = EquipmentFullString;
            return node;
        }

        public object Clone()
        {
            return new Equipment(EquipmentFullString);
        }
    }
}
