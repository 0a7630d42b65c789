/*
 * Four text style flags (bold, italic, underline and strikeout) that all start false and can be
 * read from and written to a TextFormat XML element with one child per flag.
 */
using System;
using System.Xml;

namespace TelmeNix.Settings.Data_objects
{
    public class TxtFormat
    {
        /// <summary>
        /// Matches the element name GetXml creates.
        /// </summary>
        public const String TxtFormat_Node = @"TextFormat";
        private bool _isBold;
        private bool _isItalic;
        private bool _isUnderline;
        private bool _isStrikeout;

        public TxtFormat()
        {
        }

        /// <summary>
        /// The element's own name is not checked. A missing child, or text that Boolean.TryParse
        /// rejects, leaves that flag false.
        /// </summary>
        public TxtFormat(XmlNode txtFormatNode)
        {
            XmlNode bold = txtFormatNode.SelectSingleNode("Bold");
            if (bold != null)
            {
                Boolean.TryParse(bold.InnerText, out _isBold);
            }
            XmlNode italic = txtFormatNode.SelectSingleNode("Italic");
            if (italic != null)
            {
                Boolean.TryParse(italic.InnerText, out _isItalic);
            }
            XmlNode underline = txtFormatNode.SelectSingleNode("Underline");
            if (underline != null)
            {
                Boolean.TryParse(underline.InnerText, out _isUnderline);
            }
            XmlNode strikeout = txtFormatNode.SelectSingleNode("Strikeout");
            if (strikeout != null)
            {
                Boolean.TryParse(strikeout.InnerText, out _isStrikeout);
            }
        }

        public bool Bold
        {
            get
            {
                return _isBold;
            }
            set
            {
                _isBold = value;
            }
        }

        public bool Italic
        {
            get
            {
                return _isItalic;
            }
            set
            {
                _isItalic = value;
            }
        }

        public bool Underline
        {
            get
            {
                return _isUnderline;
            }
            set
            {
                _isUnderline = value;
            }
        }

        public bool Strikeout
        {
            get
            {
                return _isStrikeout;
            }
            set
            {
                _isStrikeout = value;
            }
        }

        /// <summary>
        /// Writes the children in the order Bold, Italic, Underline, Strikeout. Each flag becomes
        /// the text 'True' or 'False', which Boolean.TryParse in the XmlNode constructor reads
        /// back, so the output round-trips.
        /// </summary>
        public XmlNode GetXml(XmlDocument xDoc)
        {
            XmlElement txtFormatNode = xDoc.CreateElement(@"TextFormat");
            XmlElement bold = xDoc.CreateElement(@"Bold");
            bold.InnerText = String.Empty + _isBold;
            txtFormatNode.AppendChild(bold);
            XmlElement italic = xDoc.CreateElement(@"Italic");
            italic.InnerText = String.Empty + _isItalic;
            txtFormatNode.AppendChild(italic);
            XmlElement underline = xDoc.CreateElement(@"Underline");
            underline.InnerText = String.Empty + _isUnderline;
            txtFormatNode.AppendChild(underline);
            XmlElement strikeout = xDoc.CreateElement(@"Strikeout");
            strikeout.InnerText = String.Empty + _isStrikeout;
            txtFormatNode.AppendChild(strikeout);
            return txtFormatNode;
        }


    }
}
