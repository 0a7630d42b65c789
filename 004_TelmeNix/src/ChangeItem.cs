/*
 * Turns one XML change node into a typed item that can report its name, kind and description, and
 * can add itself as a row to a three-column grid. Create reads the kind attribute and picks a
 * subclass, with one set for drawing sources and another for text sources. A kind that matches
 * nothing falls back to a plain ChangeItem, whose kind field keeps the enum default Insert. The
 * base constructor only reads the name attribute, and each subclass constructor then sets kind.
 * InsertedDrawingItem also parses the node into a drawing object, and that object drives its
 * description, plain text and grid row.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using TelmeNix.Drawing;

/// <summary>
/// A single changed item of a change list.
/// </summary>
internal partial class ChangeItem
{
    /// <summary>
    /// Read from an attribute in the constructor; the list classes match it against selected names
    /// and export column keys.
    /// </summary>
    protected string name;
    /// <summary>
    /// The base constructor never assigns this, so a bare ChangeItem from the fallback in Create
    /// reports Insert, the value 0.
    /// </summary>
    protected ChangeKind kind;

    public ChangeItem(XmlNode node)
    {
        // Neither the attribute collection nor the attribute lookup is checked, so a node without
        // this attribute throws here.
        name = node.Attributes[StringResolver.DecodeString(-1831816448)].Value;
    }

    public string GetKindText()
    {
        return kind.ToString();
    }

    public string GetName()
    {
        return name;
    }

    internal static ChangeItem Create(XmlNode node, ChangeSource source)
    {
        // The kind text is compared with the enum member names, so matching is exact and
        // case-sensitive.
        string kindText = node.Attributes[StringResolver.DecodeString(-1831828614)].Value;
        // Any source other than Drawing takes the text branch below.
        if (source == ChangeSource.Drawing)
        {
            if (kindText.Equals(ChangeKind.Insert.ToString()))
            {
                return new InsertedDrawingItem(node);
            }
            if (kindText.Equals(ChangeKind.Removed.ToString()))
            {
                return new RemovedChangeItem(node);
            }
            if (kindText.Equals(ChangeKind.Changed.ToString()))
            {
                return new RtfChangeItem(node);
            }
        }
        else
        {
            if (kindText.Equals(ChangeKind.Insert.ToString()))
            {
                return new InsertTextItem(node);
            }
            if (kindText.Equals(ChangeKind.Removed.ToString()))
            {
                return new RemovedChangeItem(node);
            }
            if (kindText.Equals(ChangeKind.Changed.ToString()))
            {
                return new ChangedTextItem(node);
            }
        }
        // Kind text that is not an enum name yields a plain item with an empty description.
        return new ChangeItem(node);
    }

    /// <summary>
    /// The three values are in grid column order: name, kind, description. The base description is
    /// always empty.
    /// </summary>
    internal virtual string[] GetValues()
    {
        string[] values = new string[3];
        values[0] = name;
        values[1] = kind.ToString();
        values[2] = string.Empty;
        return values;
    }

    /// <summary>
    /// Subclasses treat -1 as "no position prefix"; the base returns an empty string for any
    /// position.
    /// </summary>
    internal virtual string GetDisplayText(int position)
    {
        return string.Empty;
    }

    /// <summary>
    /// Plain text is the display text without a position prefix.
    /// </summary>
    internal virtual string GetPlainText()
    {
        return GetDisplayText(-1);
    }

    /// <summary>
    /// Fills one row from GetValues, so the grid needs at least three columns.
    /// </summary>
    internal virtual void AddRow(ref DataGridView grid)
    {
        grid.Rows.Add((object[])GetValues());
    }

    protected enum ChangeKind : int
    {
        Insert = 0,
        Changed = 1,
        Removed = 2,
    }
}

/// <summary>
/// An item that was removed.
/// </summary>
internal sealed class RemovedChangeItem : ChangeItem
{
    public RemovedChangeItem(XmlNode node) : base(node)
    {
        kind = ChangeKind.Removed;
    }
}

/// <summary>
/// A drawing object that was inserted.
/// </summary>
internal sealed class InsertedDrawingItem : ChangeItem
{
    /// <summary>
    /// Parsed from the node's last child. It decides the description, which for surfaces is an
    /// image rather than text.
    /// </summary>
    private DrawingObject drawing;

    public InsertedDrawingItem(XmlNode node) : base(node)
    {
        kind = ChangeKind.Insert;
        // Only the last child is parsed, so any earlier child nodes are ignored.
        XmlNode drawingNode = node.LastChild;
        drawing = DrawingObject.GetDrawingObject(drawingNode);
    }

    internal override string[] GetValues()
    {
        string[] values = new string[3];
        values[0] = name;
        values[1] = kind.ToString();
        values[2] = drawing.GetRtfString();
        return values;
    }

    internal override string GetPlainText()
    {
        // For surfaces, plain text is a fixed prefix plus the surface code. An empty code gives an
        // empty string rather than the prefix alone.
        if (drawing.GetObjectKind() == DrawingObject.ObjectKind.Surface || drawing.GetObjectKind() == DrawingObject.ObjectKind.JisSurface)
        {
            string surfaceText = ((DrawingSurface)drawing).GetSurfaceCode();
            if (!surfaceText.Equals(string.Empty))
            {
                return StringResolver.DecodeString(-1831799621) + surfaceText;
            }
            return string.Empty;
        }
        return GetDisplayText(-1);
    }

    internal override string GetDisplayText(int position)
    {
        if (drawing.GetObjectKind() == DrawingObject.ObjectKind.JisSurface || drawing.GetObjectKind() == DrawingObject.ObjectKind.Surface)
        {
            // Surfaces get a fixed text, preceded by the position and a separator unless the
            // position is -1.
            return (position != -1 ? position + StringResolver.DecodeString(-1831799068) : string.Empty) + StringResolver.DecodeString(-1831805937);
        }
        string rtf = drawing.GetRtfString();
        // RTF is merged into a single-line RichTextBox, so the position prefix, the drawing's RTF
        // and the suffix come out as one RTF document.
        if (RtfHelpers.IsRtfText(rtf))
        {
            RichTextBox textBox = new RichTextBox();
            textBox.Multiline = false;
            Font originalFont = textBox.Font;
            if (position != -1)
            {
                textBox.AppendText(position + StringResolver.DecodeString(-1831859407));
            }
            // Putting the caret at the end and setting SelectionFont before SelectedRtf applies
            // the 12-point font to the inserted RTF. The original font is then restored for the
            // suffix.
            textBox.Select(textBox.Text.Length, 0);
            textBox.SelectionFont = new Font(StringResolver.DecodeString(-1831815337), 12f);
            textBox.SelectedRtf = rtf;
            textBox.Select(textBox.Text.Length, 0);
            textBox.SelectionFont = originalFont;
            if (position != -1)
            {
                textBox.AppendText(StringResolver.DecodeString(-1831818725));
            }
            // The combined RTF is read before the box is cleared.
            string result = textBox.Rtf;
            textBox.Clear();
            textBox = null;
            return result;
        }
        // Text that is not RTF is prefixed the same way as the surface case.
        return (position != -1 ? position + StringResolver.DecodeString(-1831799068) : string.Empty) + rtf;
    }

    internal override void AddRow(ref DataGridView grid)
    {
        if (drawing.GetObjectKind() == DrawingObject.ObjectKind.Surface || drawing.GetObjectKind() == DrawingObject.ObjectKind.JisSurface)
        {
            int rowIndex = grid.Rows.Add();
            grid[0, rowIndex].Value = name;
            grid[1, rowIndex].Value = kind.ToString();
            Image surfaceImage = ((DrawingSurface)drawing).CreateImageTypeFromSurface();
            // When the surface yields no image, the row keeps only its name and kind cells.
            if (surfaceImage != null)
            {
                // The text cell is swapped for an image cell, and the row is made three pixels
                // taller than the image; for example, a 40-pixel image gives a 43-pixel row.
                grid[2, rowIndex] = new DataGridViewImageCell();
                grid[2, rowIndex].Value = surfaceImage;
                grid.Rows[rowIndex].Height = surfaceImage.Height + 3;
                return;
            }
        }
        else
        {
            base.AddRow(ref grid);
        }
    }
}
