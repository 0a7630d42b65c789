/*
 * Holds one matched drawing object with three extra values, a DatumKind separator and tolerance
 * type and value strings, and writes and compares them as XML. WriteXml adds these three children
 * after the base fields from WriteBaseXml. MatchXml finds the last stored copy of this object in
 * an existing report and compares its texts and the three values with the current ones. When they
 * differ, it adds a difference entry through AppendValueXml. WriteItemXml and AppendItemXml build
 * the same problem-item element, the first through a streaming writer and the second through the
 * DOM.
 */
using System;
using System.Text;
using System.Xml;
using DrawingScan.Objects;

internal sealed class DatumObject : MatchedObject
{
    /// <summary>
    /// Written and compared by member name (for example "Two"), not by number, so renaming a member
    /// makes every earlier stored value count as changed.
    /// </summary>
    public enum DatumKind
    {
        One,
        Two,
        Three,
        Four,
        None
    }

    private readonly DatumKind separator;
    private readonly string toleranceType;
    private readonly string toleranceValue;

    public DatumObject(string objFullName, string objName, string objView, string objSheet, string aboveText, string prefixText, string suffixText, string belowText, double[] point, MatchedObject.MatchingMode mode, DatumKind sepNumber, string tolType, string tolVal, bool is_inspection)
        : base(objFullName, objName, objView, objSheet, aboveText, prefixText, suffixText, belowText, point, mode, is_inspection)
    {
        this.separator = sepNumber;
        this.toleranceType = tolType;
        this.toleranceValue = tolVal;
    }//DatumObject constructor


    internal override void WriteXml(ref XmlTextWriter writer)
    {
        // Children follow the base fields and text block in this order: separator, tolerance type,
        // tolerance value. MatchXml looks them up by the same pooled names, so names here and
        // there must stay paired.
        writer.WriteStartElement(StringPool.GetString(1108730478));
        base.WriteBaseXml(ref writer);
        writer.WriteStartElement(StringPool.GetString(1108730444));
        writer.WriteString(this.separator + String.Empty);
        writer.WriteEndElement();//Separator;
        writer.WriteWhitespace(Environment.NewLine);
        writer.WriteStartElement(StringPool.GetString(1108730434));
        writer.WriteString(this.toleranceType);
        writer.WriteEndElement();//tolType
        writer.WriteWhitespace(Environment.NewLine);
        writer.WriteStartElement(StringPool.GetString(1108730408));
        writer.WriteString(this.toleranceValue);
        writer.WriteEndElement();//tolVal
        writer.WriteWhitespace(Environment.NewLine);
        writer.WriteEndElement();
        writer.WriteWhitespace(Environment.NewLine);
    }

    /// <summary>
    /// Expects node to contain the wrapper element from WriteWrappedXml. Its last child is the
    /// newest file entry, so after AppendValueXml adds one, a later match compares against that
    /// entry.
    /// </summary>
    internal override void MatchXml(XmlDocument doc, XmlNode node, string filepath)
    {
        XmlNode checkNode = node.SelectSingleNode(StringPool.GetString(1108736332));
        XmlNode fileNode = checkNode.LastChild;
        XmlNode objNode = DrawingObject.GetLastContentNode(fileNode);
        // Stays the result when the stored element is not of this kind. Whether a difference entry
        // is then added depends on whether this pooled value is empty.
        string changes = StringPool.GetString(1108736453);

        if (objNode.Name.Equals(StringPool.GetString(1108730478)))
        {
            XmlNode textNode = objNode.SelectSingleNode(StringPool.GetString(1108736793));
            // Replaces the starting value, so from here changes is empty unless a text part or one
            // of the checks below differs. A value node that is missing counts as unchanged.
            changes = text.CompareTexts(ref textNode);

            XmlNode valueNode = objNode.SelectSingleNode(StringPool.GetString(1108730444));
            // The stored text is the enum member name, produced the same way WriteXml writes it.
            if (valueNode != null && !valueNode.InnerText.Equals(this.separator + String.Empty))
                changes += StringPool.GetString(1108730394);

            valueNode = objNode.SelectSingleNode(StringPool.GetString(1108730434));
            if (valueNode != null && !valueNode.InnerText.Equals(this.toleranceType))
                changes += StringPool.GetString(1108730372);

            valueNode = objNode.SelectSingleNode(StringPool.GetString(1108730408));
            if (valueNode != null && !valueNode.InnerText.Equals(this.toleranceValue))
                changes += StringPool.GetString(1108730606);
        }

        if (changes.Equals(String.Empty))
            return;

        // The difference entry goes under checkNode, after the file entry it was compared with.
        AppendValueXml(doc, filepath, checkNode, changes);
    }

    /// <summary>
    /// Unlike the base version, this puts the short name rather than the full name into the first
    /// child, and writes no newline before closing the item.
    /// </summary>
    internal override void WriteItemXml(ref XmlTextWriter writer, string drawingFile)
    {
        writer.WriteWhitespace(Environment.NewLine);
        writer.WriteStartElement(StringPool.GetString(1108736363));
        writer.WriteWhitespace(Environment.NewLine);
        writer.WriteElementString(StringPool.GetString(1108736728), this.name);
        writer.WriteWhitespace(Environment.NewLine);
        writer.WriteElementString(StringPool.GetString(1108736660), this.ballonNum.ToString());
        writer.WriteWhitespace(Environment.NewLine);
        this.WriteWrappedXml(ref writer, drawingFile);
        writer.WriteEndElement();
    }

    /// <summary>
    /// DOM counterpart of WriteItemXml, with the same short name and balloon number.
    /// </summary>
    internal override void AppendItemXml(ref XmlDocument doc, ref XmlElement parentNode, string drawingFile)
    {
        XmlElement problemObject = doc.CreateElement(StringPool.GetString(1108736363));

        XmlElement nameElem = doc.CreateElement(StringPool.GetString(1108736728));
        nameElem.InnerText = this.name;
        problemObject.AppendChild(nameElem);

        XmlElement ballonNumElem = doc.CreateElement(StringPool.GetString(1108736660));
        ballonNumElem.InnerText = this.ballonNum.ToString();
        problemObject.AppendChild(ballonNumElem);

        AppendInnerXml(doc, drawingFile, problemObject);

        parentNode.AppendChild(problemObject);
    }
}
