using System;
using System.Xml;

namespace TelmeNix.Data_objects
{
    /// <summary>
    /// inherits from GeneralField class. used only for keeping a copy of an approved value. the new value is kept in editedValue member of the base class.
    /// </summary>
    public class DisapprovedGenralField : GeneralField
    {
        ///<summary>
        ///the value before turning the field's isApproved member false
        ///</summary>
        protected readonly string oldValue;

        ///<summary>
        ///constructor
        ///</summary>
        ///<param name="_name">the name of the report field</param>
        ///<param name="_value">the value of the report field</param>
        ///<param name="_oldValue">the unapproved new value of the report field</param>
        public DisapprovedGenralField(string _name, string _value, string _oldValue)
            : base(_name, _value)
        {
            this.oldValue = _oldValue;
        }

        ///<summary>
        ///constructor
        ///</summary>
        ///<param name="node">xml node containing information from a report file</param>
        public DisapprovedGenralField(XmlNode node)
            : base(node)
        {
            // oldValue is readonly, so it has to be set here with a default before the optional
            // element is read.
            this.oldValue = string.Empty;
            XmlNode oldValueNode = node.SelectSingleNode("oldValue");
            if (oldValueNode != null)
            {
                this.oldValue = oldValueNode.InnerText;
            }
        }

        ///<summary>
        ///a copy constructor
        ///</summary>
        ///<param name="other">a DisapprovedGenralField object to instantiate from</param>
        public DisapprovedGenralField(DisapprovedGenralField other)
            : base(other)
        {
            this.oldValue = other.oldValue;
        }

        /// <summary>
        /// gets the unapproved new value of the report field
        /// </summary>
        public string OldValue { get { return oldValue; } }

        ///<summary>
        /// returnes false since an unapproved object has been updated (only for updating gui during managing a report in the program)
        ///</summary>
        public override bool IsApproved()
        {
            return false;
        }

        ///<summary>
        ///returns a general field that is always approved
        ///</summary>
        public override GeneralField Approved()
        {
            // The approved copy keeps name and value but drops editedValue and oldValue.
            return new GeneralField(this.name, this.value);
        }

        ///<summary>
        ///returns an xml representation of the object
        ///</summary>
        ///<param name="xDoc">the report's xml document object</param>
        public override XmlElement GetXml(ref XmlDocument xDoc)
        {
            // The element name "disApprovedField" is what GetGeneralField uses to rebuild this
            // type on load.
            XmlElement xRoot = xDoc.CreateElement("disApprovedField");
            XmlElement elem = xDoc.CreateElement("fieldName");
            elem.InnerText = this.name;
            xRoot.AppendChild(elem);
            elem = xDoc.CreateElement("fieldValue");
            elem.InnerText = this.value;
            xRoot.AppendChild(elem);
            elem = xDoc.CreateElement("editedValue");
            elem.InnerText = this.editedValue;
            xRoot.AppendChild(elem);
            elem = xDoc.CreateElement("oldValue");
            elem.InnerText = this.oldValue;
            xRoot.AppendChild(elem);
            return xRoot;
        }

        ///<summary>
        ///a deep copy method
        ///</summary>
        internal override Object Clone()
        {
            return new DisapprovedGenralField(this);
        }

    }

}
