/*
 * Defines report entries built from an XML node, plus a thread information item. The RTF entry
 * reads a drawing object from the node's last child and one signature string per child of its
 * first child; the two title entries read a title text instead. Each entry produces grid values,
 * display text and grid rows, and a measure number of -1 means no number-and-tab prefix is added.
 * The thread item keeps a value, a go/no-go flag and a class made of a number and a letter. It
 * saves and loads these fields as XML child elements, fills grids and report fields from one
 * display string, and builds an editing control whose events write back into the fields and raise
 * an item-changed notification.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using TelmeNix.Data_objects;
using TelmeNix.Drawing;
using TelmeNix.Forms.InfoControls;

/// <summary>
/// A comment describes free text, function description
/// </summary>
internal sealed class RtfChangeItem : ChangeItem
{
    /// <summary>
    /// One string per child of the node's first child, built by GetComment as the child's name
    /// followed by its nested children in parentheses.
    /// </summary>
    List<string> comments;
    /// <summary>
    /// Drawing read from the node's last child; its kind decides whether display text, plain text
    /// and grid rows treat it as a surface symbol or as RTF text.
    /// </summary>
    DrawingObject CommentRTF;
    public RtfChangeItem(XmlNode XmlNodeObject)
        : base(XmlNodeObject)
    {
        kind = ChangeKind.Changed;
        // The constructor depends on child order: the last child carries the drawing and the first
        // child the input table; a node with no children has a null FirstChild, so reading its
        // ChildNodes throws.
        XmlNode XmlDescriptions = XmlNodeObject.LastChild;
        CommentRTF = DrawingObject.GetDrawingObject(XmlDescriptions);
        comments = new List<string>();
        XmlNode XmlInputTable = XmlNodeObject.FirstChild;
        foreach (XmlNode Node in XmlInputTable.ChildNodes)
            comments.Add(GetComment(Node));
    }
    /// <summary>
    /// Recursively renders a node as its name and, when it has children, their renderings joined by
    /// commas inside parentheses; for example, node a with children b and c, where c has child d,
    /// gives a(b, c(d)).
    /// </summary>
    private string GetComment(XmlNode Data)
    {
        string CommentData = Data.Name;
        if (Data.ChildNodes.Count > 0)
        {
            CommentData += "(";
            string ChildData = string.Empty;
            foreach (XmlNode dataNode in Data.ChildNodes)
            {
                // A separator goes before every child except the first, which is detected by the
                // accumulator still being empty.
                if (!ChildData.Equals(string.Empty))
                    ChildData += ", ";
                ChildData += GetComment(dataNode);
            }
            CommentData += ChildData;
            CommentData += ")";
        }
        return CommentData;
    }
    internal override string[] GetValues()
    {
        // Three values in column order name, kind, drawing RTF, matching the columns 0 to 2 that
        // AddRow fills for surfaces.
        string[] data = new string[] { name, kind.ToString(), CommentRTF.GetRtfString() };
        return data;
    }
    internal override string GetDisplayText(int MeasureNo)
    {
        // Surface drawings have no text to show, so a fixed resource string is returned, with the
        // measure number and tab in front when a number is given.
        if (CommentRTF.GetObjectKind() == DrawingObject.ObjectKind.JisSurface || CommentRTF.GetObjectKind() == DrawingObject.ObjectKind.Surface)
            return (MeasureNo != -1 ? MeasureNo + "\t" : string.Empty) + StringResolver.DecodeString(-1831805937);

        string SurfaceText = CommentRTF.GetRtfString();
        // For RTF content, a temporary single-line RichTextBox merges the optional number prefix
        // and the RTF fragment into one complete RTF document.
        if (RtfHelpers.IsRtfText(SurfaceText))
        {
            RichTextBox ReportData = new RichTextBox();
            ReportData.Multiline = false;
            Font orgFont = ReportData.Font;
            if (MeasureNo != -1)
                ReportData.AppendText(MeasureNo.ToString() + '\t');

            // The caret moves to the end so the inserted fragment lands after the number prefix;
            // the Arial 12 selection font is set on the empty selection before the RTF is
            // inserted.
            ReportData.Select(ReportData.Text.Length, 0);

            ReportData.SelectionFont = new Font("Arial", 12);
            ReportData.SelectedRtf = SurfaceText;

            // The caret is placed at the end again and the box's original font restored, so the
            // trailing tab is typed in that font.
            ReportData.Select(ReportData.Text.Length, 0);
            ReportData.SelectionFont = orgFont;
            if (MeasureNo != -1)
                ReportData.AppendText("\t");

            // The whole box content is returned as RTF; for MeasureNo 3 it holds 3, a tab, the
            // fragment and another tab.
            string result = ReportData.Rtf;
            ReportData.Clear();
            ReportData = null;
            return result;
        }
        // Text that is not RTF is returned unchanged, with the same optional prefix.
        return (MeasureNo != -1 ? MeasureNo + "\t" : string.Empty) + SurfaceText;
    }

    internal override string GetPlainText()
    {
        // Surfaces yield # followed by their surface code, or an empty string when the code is
        // empty; every other kind falls back to display text without a number.
        if (CommentRTF.GetObjectKind() == DrawingObject.ObjectKind.Surface || CommentRTF.GetObjectKind() == DrawingObject.ObjectKind.JisSurface)
        {
            string val = ((DrawingSurface)CommentRTF).GetSurfaceCode();
            if (!(val.Equals(string.Empty)))
                return "#" + val;
            return string.Empty;
        }
        return GetDisplayText(-1);
    }

    /// <summary>
    /// Completes the export function, must be called after data retrieval
    /// </summary>
    /// <param name="DataGridView"></param>
    internal override void AddRow(ref DataGridView DataGridView)
    {
        // Surface drawings get a row whose column 2 is an image cell, with the row height set to
        // the symbol height plus 3 pixels; when no image is created the third cell keeps its
        // default. Other kinds use the base row.
        if (CommentRTF.GetObjectKind() == DrawingObject.ObjectKind.Surface || CommentRTF.GetObjectKind() == DrawingObject.ObjectKind.JisSurface)
        {
            int index = DataGridView.Rows.Add();
            DataGridView[0, index].Value = name;
            DataGridView[1, index].Value = kind.ToString();
            System.Drawing.Image Symbol = ((DrawingSurface)CommentRTF).CreateImageTypeFromSurface();
            if (Symbol != null)
            {
                // The cell is replaced by an image cell before its value is set, so that the cell
                // can display the Image.
                DataGridView[2, index] = new DataGridViewImageCell();
                ((DataGridViewImageCell)DataGridView[2, index]).Value = Symbol;
                DataGridView.Rows[index].Height = Symbol.Height + 3;
            }
        }
        else
            base.AddRow(ref DataGridView);
    }
}

/// <summary>
/// An Insert object defines name to the upcoming data table
/// </summary>
internal sealed class InsertTextItem : ChangeItem
{
    private readonly string titleText;

    public InsertTextItem(XmlNode XmlNodeObject)
        : base(XmlNodeObject)
    {
        // The title comes from the title child element; without one it stays empty, so the display
        // text is only the optional number and tab.
        kind = ChangeKind.Insert;
        XmlNode title = XmlNodeObject.SelectSingleNode("title");
        if (title != null){
            titleText = title.InnerText;
        }
        else
            titleText = string.Empty;
    }

    internal override string[] GetValues()
    {
        string[] data = new string[] { name, kind.ToString(), titleText };
        return data;
    }

    internal override string GetDisplayText(int measureNo)
    {
        // For example, measureNo 5 with title X gives 5, a tab, then X; measureNo -1 gives just X.
        return (measureNo != -1 ? measureNo + "\t" : string.Empty) + titleText;
    }
}

/// <summary>
/// A title object provide a new title for following object within the the report
/// </summary>
internal sealed class ChangedTextItem : ChangeItem
{
    private readonly string titleText;

    public ChangedTextItem(XmlNode XmlNodeObject)
        : base(XmlNodeObject)
    {
        // Same layout and output as InsertTextItem, but the kind is Changed.
        kind = ChangeKind.Changed;
        XmlNode title = XmlNodeObject.SelectSingleNode("title");
        if (title != null){
            titleText = title.InnerText;
        }
        else
            titleText = string.Empty;
    }

    internal override string[] GetValues()
    {
        string[] data = new string[] { name, kind.ToString(), titleText };
        return data;
    }

    internal override string GetDisplayText(int measureNo)
    {
        return (measureNo != -1 ? measureNo + "\t" : string.Empty) + titleText;
    }
}

/// <summary>
/// Thread information item: value, go/no-go flag and thread class
/// </summary>
internal sealed class ThreadInfoItem : ItemBase
{
    /// <summary>
    /// Class letter, '\0' when unset; BuildDisplayText shows the class only when this letter and
    /// classInt are both set.
    /// </summary>
    public char classChar;
    public int classInt;
    public bool isGoNoGo;
    public string valueText;

    /// <summary>
    /// Starts with an empty value, no class and go/no-go off; Reset restores the same defaults
    /// after the base reset.
    /// </summary>
    public ThreadInfoItem(int objectId)
        : base(objectId)
    {
        valueText = string.Empty;
        classInt = 0;
        classChar = '\0';
        isGoNoGo = false;
    }

    public override object Clone()
    {
        // The clone keeps the same ID, so it stands for the same object.
        ThreadInfoItem clone = new ThreadInfoItem(ID);
        clone.Name = Name;
        clone.valueText = valueText;
        clone.isGoNoGo = isGoNoGo;
        clone.classInt = classInt;
        clone.classChar = classChar;
        return clone;
    }

    internal override void Reset()
    {
        base.Reset();
        valueText = string.Empty;
        classInt = 0;
        classChar = '\0';
        isGoNoGo = false;
    }

    /// <summary>
    /// Export object into XML document
    /// </summary>
    /// <param name="doc">The XML document to which the object is added</param>
    /// <param name="pNode">The parrent XML node</param>
    /// <returns>THe XML cerated</returns>
    internal override XmlElement WriteXml(ref XmlDocument doc, ref XmlElement pNode)
    {
        // The base writes the common element; four children follow in the order value, go/no-go,
        // class number, class letter, each stored as text under the names ReadXml looks up.
        XmlElement xmlObj = base.WriteXml(ref doc, ref pNode);

        XmlElement XmlPro = doc.CreateElement(StringResolver.DecodeString(-1831823562));
        XmlPro.InnerText = valueText;
        xmlObj.AppendChild(XmlPro);

        XmlPro = doc.CreateElement(StringResolver.DecodeString(-1831807062));
        // A bool turns into True or False, which bool.Parse in ReadXml accepts.
        XmlPro.InnerText = isGoNoGo + string.Empty;
        xmlObj.AppendChild(XmlPro);

        XmlPro = doc.CreateElement(StringResolver.DecodeString(-1831859413));
        XmlPro.InnerText = classInt + string.Empty;
        xmlObj.AppendChild(XmlPro);

        XmlPro = doc.CreateElement(StringResolver.DecodeString(-1831859240));
        XmlPro.InnerText = classChar + string.Empty;
        xmlObj.AppendChild(XmlPro);
        return xmlObj;
    }

    /// <summary>
    /// Imports all data by XmlNode
    /// </summary>
    /// <param name="node">Data node</param>
    internal override void ReadXml(ref XmlNode node)
    {
        // Every element is optional; when one is missing, that field keeps its current value.
        base.ReadXml(ref node);
        XmlNode DbNode = node.SelectSingleNode(StringResolver.DecodeString(-1831823562));
        if (DbNode != null)
            valueText = DbNode.InnerText.Trim();
        DbNode = node.SelectSingleNode(StringResolver.DecodeString(-1831807062));
        if (DbNode != null)
            try
            {
                // Text that is not a boolean resets the flag to false instead of failing the load.
                isGoNoGo = bool.Parse(DbNode.InnerText.Trim());
            }
            catch (Exception)
            {
                isGoNoGo = false;
            }
        DbNode = node.SelectSingleNode(StringResolver.DecodeString(-1831859413));
        if (DbNode != null)
            int.TryParse(DbNode.InnerText.Trim(), out classInt);
        DbNode = node.SelectSingleNode(StringResolver.DecodeString(-1831859240));
        // Only a single character parses; empty or longer text gives '\0'.
        if (DbNode != null && !char.TryParse(DbNode.InnerText.Trim(), out classChar))
            classChar = '\0';
    }

    internal override void FillGrid(ref DataGridView TargetGridView, string fieldName)
    {
        int index = TargetGridView.Rows.Add();
        // Adds two rows. The first shows a localized label with value, separator, class number and
        // letter, always appended, so value M10 with 6 and H shows M10, the separator, then 6H.
        // The second holds a checkbox cell for go/no-go. Base rows follow.
        TargetGridView[0, index].Value = TelmeNix.IGManager.Strings.GetString(StringResolver.DecodeString(-1831796938), TelmeNix.IGManager.Culture);
        TargetGridView[1, index].Value = valueText + StringResolver.DecodeString(-1831859256) + classInt + classChar;

        index = TargetGridView.Rows.Add();
        TargetGridView[0, index].Value = TelmeNix.IGManager.Strings.GetString(StringResolver.DecodeString(-1831859261), TelmeNix.IGManager.Culture);
        TargetGridView[1, index] = new DataGridViewCheckBoxCell();
        ((DataGridViewCheckBoxCell)TargetGridView[1, index]).Value = isGoNoGo;
        base.FillGrid(ref TargetGridView, fieldName);
    }

    internal override string BuildDisplayText(string fieldName)
    {
        string classText = string.Empty;
        // The class is appended only when both parts are set, so class number 0 or a missing
        // letter shows only the value.
        if (classInt != 0 && classChar != '\0')
            classText = StringResolver.DecodeString(-1831859256) + classInt + classChar;
        return valueText + classText;
    }

    internal override void AddReportFields(string fieldName, ref int rowNo, ref SortedList<string, List<string>> rows, ref SortedList<string, string[]> fields)
    {
        // The same display text is written under each of the ten field names at the current row
        // through ReportTemplate.AddExcelFieldRows.
        base.AddReportFields(fieldName, ref rowNo, ref rows, ref fields);
        string[] fieldNames = new string[]
        {
            StringResolver.DecodeString(-1831823562),
            StringResolver.DecodeString(-1831799640),
            StringResolver.DecodeString(-1831798960),
            StringResolver.DecodeString(-1831798928),
            StringResolver.DecodeString(-1831799023),
            StringResolver.DecodeString(-1831799039),
            StringResolver.DecodeString(-1831798991),
            StringResolver.DecodeString(-1831798821),
            StringResolver.DecodeString(-1831798787),
            StringResolver.DecodeString(-1831798812)
        };
        string value = BuildDisplayText(fieldName);
        foreach (string field in fieldNames)
            ReportTemplate.AddExcelFieldRows(rowNo, value, field, ref fields, ref rows);
    }

    internal override void ReadReportFields(string fieldName, ref string value, ref string field1, ref string field2, ref string field3, ref string field4, ref string field5, ref string field6, ref string field7)
    {
        base.ReadReportFields(fieldName, ref value, ref field1, ref field2, ref field3, ref field4, ref field5, ref field6, ref field7);
        // The base fills all outputs first; value is then overwritten with this item's display
        // text.
        value = BuildDisplayText(fieldName);
    }

    internal override string GetRangeText()
    {
        return valueText;
    }

    internal override Control CreateControl(List<string> ds, string fieldName, List<string> extra, bool readOnly, bool isChanged)
    {
        // When RtfHelpers.SameTextAndFormatting matches the field name against a resource string,
        // the choice list is replaced by the current value alone.
        if (RtfHelpers.SameTextAndFormatting(fieldName, StringResolver.DecodeString(-1831816343)))
        {
            ds = new List<string>();
            ds.Add(valueText);
        }
        ThreadInfoUserControl control = new ThreadInfoUserControl(valueText, isGoNoGo, classInt, classChar, ds, isChanged);
        AttachEvents(ref control);
        if (readOnly)
            control.DisableInputs();
        return control;
    }

    internal override Control CreateControlFor(List<string> ds, string fieldName, List<string> extra, ItemBase reference, bool readOnly)
    {
        if (RtfHelpers.SameTextAndFormatting(fieldName, StringResolver.DecodeString(-1831816343)))
        {
            ds = new List<string>();
            ds.Add(valueText);
        }
        ThreadInfoUserControl control;
        // The control is flagged as changed when the reference is of another type or, for a thread
        // item, has a different value text; differences in go/no-go or class do not count.
        bool isChanged = !GetType().Equals(reference.GetType());
        if (!isChanged)
        {
            ThreadInfoItem other = (ThreadInfoItem)reference;
            isChanged = !valueText.Equals(other.valueText);
        }
        control = new ThreadInfoUserControl(valueText, isGoNoGo, classInt, classChar, ds, isChanged);
        AttachEvents(ref control);
        if (readOnly)
            control.DisableInputs();
        return control;
    }

    /// <summary>
    /// Event holder
    /// </summary>
    private void AttachEvents(ref ThreadInfoUserControl control)
    {
        // Each control event copies one property into its field and raises an item-changed
        // notification with this ID; a value change passes 1 as the second number, the other
        // events pass 0.
        control.ValueChanged += new EventHandler(OnValueChanged);
        control.IsGoNotGo_ValueChanged += new EventHandler(OnGoNoGoChanged);
        control.ClassChar_ValueChanged += new EventHandler(OnClassCharChanged);
        control.ClassInt_ValueChanged += new EventHandler(OnClassIntChanged);
    }

    private void OnClassCharChanged(object sender, EventArgs e)
    {
        classChar = ((ThreadInfoUserControl)sender).ClassChar;
        TelmeNix.IGManager.RaiseItemChanged(this, new KeyValuePair<int, int>(ID, 0));
    }

    private void OnClassIntChanged(object sender, EventArgs e)
    {
        classInt = ((ThreadInfoUserControl)sender).ClassInt;
        TelmeNix.IGManager.RaiseItemChanged(this, new KeyValuePair<int, int>(ID, 0));
    }

    private void OnGoNoGoChanged(object sender, EventArgs e)
    {
        isGoNoGo = ((ThreadInfoUserControl)sender).IsGoNoTGO;
        TelmeNix.IGManager.RaiseItemChanged(this, new KeyValuePair<int, int>(ID, 0));
    }

    private void OnValueChanged(object sender, EventArgs e)
    {
        valueText = ((ThreadInfoUserControl)sender).Value;
        TelmeNix.IGManager.RaiseItemChanged(this, new KeyValuePair<int, int>(ID, 1));
    }

    internal override void ParseFromText(string text, string fieldName)
    {
        base.ParseFromText(valueText, fieldName);
        // The first match of the value pattern becomes valueText, or empty when nothing matches,
        // and every occurrence of it is removed from the text, so the class pattern only sees what
        // remains.
        string pattern = StringResolver.DecodeString(-1831859224);
        Match valueMatch = new Regex(pattern).Match(text);
        valueText = valueMatch.Value;
        if (valueText.Length > 0)
            text = text.Replace(valueText, string.Empty);
        Match classMatch = new Regex(StringResolver.DecodeString(-1831859633)).Match(text);
        // A class match is split into its last character for classChar and everything before it
        // for classInt, so 6H gives 6 and H; int.Parse throws if that leading part is not an
        // integer. Without a match, the class fields keep their earlier values.
        if (classMatch.Success)
        {
            classInt = int.Parse(classMatch.Value.Remove(classMatch.Length - 1));
            classChar = char.Parse(classMatch.Value.Substring(classMatch.Length - 1));
        }
    }
}
