using System;
using System.Xml;

namespace TelmeNix.Data_objects
{
    /// <summary>
    /// a class representing a general field in the first two tables of the report's information tab
    /// </summary>
    public class GeneralField
    {
        ///<summary>
        ///the general field name
        ///</summary>
        protected readonly string name;

        ///<summary>
        ///the general field value
        ///</summary>
        protected string value;

        ///<summary>
        ///the new value of an unapproved general field 
        ///</summary>
        protected string editedValue;

        ///<summary>
        ///constructor
        ///</summary>
        ///<param name="_name">a name of the general field</param>
        ///<param name="_value">a value of the general field</param>
        public GeneralField(string _name, string _value)
        {
            this.name = _name;
            this.value = _value;
            this.editedValue = string.Empty;
        }

        ///<summary>
        ///constructor
        ///</summary>
        ///<param name="node">xml node containing information from a report file</param>
        public GeneralField(XmlNode node)
        {
            // Missing elements give empty strings, so a loaded field never has null name, value or
            // edited value.
            this.name = string.Empty;
            this.value = string.Empty;
            XmlNode nameNode = node.SelectSingleNode("fieldName");
            if (nameNode != null)
            {
                this.name = nameNode.InnerText;
            }
            nameNode = node.SelectSingleNode("fieldValue");
            if (nameNode != null)
            {
                this.value = nameNode.InnerText;
            }
            nameNode = node.SelectSingleNode("editedValue");
            if (nameNode != null)
            {
                this.editedValue = nameNode.InnerText;
            }
            else
            {
                editedValue = string.Empty;
            }
        }

        ///<summary>
        ///a copy constructor
        ///</summary>
        ///<param name="other">a GeneralField object to instantiate from</param>
        public GeneralField(GeneralField other)
        {
            this.name = other.name;
            this.value = other.value;
            this.editedValue = other.editedValue;
        }

        /// <summary>
        /// gets name of the general field
        /// </summary>
        public string Name { get { return name; } }

        /// <summary>
        /// gets or sets the general field value
        /// </summary>
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public string EditedValue
        { get { return editedValue; } set { editedValue = value; } }

        /// <summary>
        /// returns a boolean that is allways true as default. used to get the approved status of a general field from within the program
        /// </summary>
        public virtual bool IsApproved()
        {
            return true;
        }

        /// <summary>
        /// returns the object as approved
        /// </summary>
        public virtual GeneralField Approved()
        {
            // Returns this object, not a copy, so changes to the result change this field.
            return this;
        }

        /// <summary>
        /// gets an xml node of the object
        /// </summary>
        public virtual XmlElement GetXml(ref XmlDocument xDoc)
        {
            // The element name "approvedField" selects this class in GetGeneralField.
            XmlElement xRoot = xDoc.CreateElement("approvedField");
            XmlElement elem = xDoc.CreateElement("fieldName");
            elem.InnerText = this.name;
            xRoot.AppendChild(elem);
            elem = xDoc.CreateElement("fieldValue");
            elem.InnerText = this.value;
            xRoot.AppendChild(elem);
            elem = xDoc.CreateElement("editedValue");
            elem.InnerText = this.editedValue;
            xRoot.AppendChild(elem);
            return xRoot;
        }

        /// <summary>
        /// generates a general field from an xml node
        /// </summary>
        /// <param name="node">a xml node containing information of a general field</param>
        /// <returns>a general field object</returns>
        public static GeneralField GetGeneralField(XmlNode node)
        {
            switch (node.Name)
            {
                case "approvedField":
                    return new GeneralField(node);
                case "disApprovedField":
                    return new DisapprovedGenralField(node);
                default:
                    // Unknown element names give null, so callers have to check the result.
                    return null;
            }
        }

        ///<summary>
        ///a deep copy method
        ///</summary>
        internal virtual Object Clone()
        {
            return new GeneralField(this);
        }

        /// <summary>
        /// returns a string value of a general field. if the general field is disapproved (has an edited value) returns the edited value as a result
        /// </summary>
        public string GetUserValue()
        {
            // An empty edited value means no pending edit; the stored value is used. editedValue
            // must not be null here, as set through EditedValue.
            if (editedValue.Equals(String.Empty))
            {
                return value;
            }
            else
            {
                return editedValue;
            }

        }

    }
}
