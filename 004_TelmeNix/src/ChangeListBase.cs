/*
 * Holds the change items of one change list and presents them in three ways: as a read-only grid
 * of name, kind and description, as a summary node for a named entry, and as a pair of export
 * rows. Two concrete lists fill the items from XML. One is keyed by a title and builds its items
 * from the text source. The other is keyed by a position number and label and builds its items
 * from the drawing source. Both filter items by a list of names and export a kinds row and a
 * values row whose slots come from a name-to-index table. The grid also wires hover handlers that
 * show RTF descriptions in a shared tooltip.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

/// <summary>
/// A list of changed items that can be shown in a grid and exported.
/// </summary>
internal abstract class ChangeListBase
{
    /// <summary>
    /// Filled by the subclass constructors in XML child order. That order matters, because
    /// CreateEntry inspects the last selected items.
    /// </summary>
    protected List<ChangeItem> changeItems;

    public abstract MeasurementNode CreateEntry(int index, string name, List<string> names);

    public abstract void ExportValues(ref ArrayList rows, ref Hashtable columns);

    public ChangeListBase()
    {
        changeItems = new List<ChangeItem>();
    }

    /// <summary>
    /// Keeps list order and returns each item whose name appears in names. Duplicate names in the
    /// argument do not duplicate items.
    /// </summary>
    protected List<ChangeItem> SelectItems(List<string> names)
    {
        List<ChangeItem> selectedItems = new List<ChangeItem>();
        foreach (ChangeItem item in changeItems)
        {
            if (names.Contains(item.GetName()))
            {
                selectedItems.Add(item);
            }
        }
        return selectedItems;
    }

    /// <summary>
    /// Builds a new grid on each call, and the title argument is not used here. Only items whose
    /// name is in names are added, each through its own AddRow, so drawing surfaces may become
    /// image cells.
    /// </summary>
    public object CreateGrid(string title, List<string> names)
    {
        DataGridView grid = new DataGridView();
        grid.ShowCellToolTips = false;
        // Built-in cell tooltips are turned off and replaced by the two hover handlers below,
        // which act only on the description column.
        grid.CellMouseEnter += new DataGridViewCellEventHandler(ShowDescriptionTooltip);
        grid.CellMouseLeave += new DataGridViewCellEventHandler(HideDescriptionTooltip);
        DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn();
        DataGridViewTextBoxColumn kindColumn = new DataGridViewTextBoxColumn();
        DescriptionColumn descriptionColumn = new DescriptionColumn();
        grid.Columns.AddRange(new DataGridViewColumn[] { nameColumn, kindColumn, descriptionColumn });
        nameColumn.ReadOnly = true;
        kindColumn.ReadOnly = true;
        descriptionColumn.ReadOnly = true;
        grid.Name = StringResolver.DecodeString(-1831860080);
        grid.RowHeadersVisible = false;
        grid.AllowUserToAddRows = false;
        grid.AllowUserToDeleteRows = false;
        grid.AllowUserToOrderColumns = false;
        grid.AllowUserToResizeRows = false;
        nameColumn.HeaderText = TelmeNix.IGManager.Strings.GetString(StringResolver.DecodeString(-1831860036), TelmeNix.IGManager.Culture);
        nameColumn.Name = StringResolver.DecodeString(-1831860061);
        kindColumn.HeaderText = TelmeNix.IGManager.Strings.GetString(StringResolver.DecodeString(-1831859373), TelmeNix.IGManager.Culture);
        kindColumn.Name = StringResolver.DecodeString(-1831859347);
        // The kind and description columns share the remaining width, while the name column keeps
        // its default width.
        kindColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        descriptionColumn.HeaderText = TelmeNix.IGManager.Strings.GetString(StringResolver.DecodeString(-1831859357), TelmeNix.IGManager.Culture);
        descriptionColumn.Name = StringResolver.DecodeString(-1831859455);
        descriptionColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        grid.Rows.Clear();
        foreach (ChangeItem item in changeItems)
        {
            if (names.Contains(item.GetName()))
            {
                item.AddRow(ref grid);
            }
        }
        return grid;
    }

    private void HideDescriptionTooltip(object sender, DataGridViewCellEventArgs e)
    {
        // Column index 2 is the description column, added third above; a negative row index means
        // the header row.
        if (e.RowIndex >= 0 && e.ColumnIndex == 2)
        {
            DataGridView grid = (DataGridView)sender;
            ExternalPropertyStore.Tooltip.Hide(grid);
        }
    }

    private void ShowDescriptionTooltip(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex >= 0 && e.ColumnIndex == 2)
        {
            DataGridView grid = (DataGridView)sender;
            // string.Concat turns a null cell value into an empty string instead of throwing.
            string text = string.Concat(grid[e.ColumnIndex, e.RowIndex].Value);
            // Only RTF descriptions get a tooltip; plain text does not.
            if (RtfHelpers.IsRtfText(text))
            {
                Rectangle cellRectangle = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                // The tooltip appears at the cell's lower-right corner plus the grid location and
                // closes after 5000 ms. For example, a grid at (10,20) with a cell at (100,30) of
                // size 80x22 gives (190,72).
                ExternalPropertyStore.Tooltip.Show(text, grid, grid.Location.X + cellRectangle.X + cellRectangle.Size.Width, grid.Location.Y + cellRectangle.Y + cellRectangle.Size.Height, 5000);
            }
        }
    }
}

/// <summary>
/// A change list that is identified by a title.
/// </summary>
internal sealed class TitledChangeList : ChangeListBase
{
    /// <summary>
    /// Stays empty when the node lacks the title child or the items child.
    /// </summary>
    private readonly string title;

    public TitledChangeList(XmlNode node)
    {
        title = string.Empty;
        XmlNode titleNode = node.SelectSingleNode(StringResolver.DecodeString(-1831816448));
        XmlNode itemsNode = node.SelectSingleNode(StringResolver.DecodeString(-1831820728));
        // With either child missing the list has no items, so CreateEntry returns null and the
        // grid and export rows carry no item data.
        if (titleNode == null || itemsNode == null)
        {
            return;
        }
        title = titleNode.InnerText;
        foreach (XmlNode itemNode in itemsNode.ChildNodes)
        {
            // Titled lists always build their items from the text source.
            ChangeItem item = ChangeItem.Create(itemNode, ChangeItem.ChangeSource.Text);
            changeItems.Add(item);
        }
    }

    public string GetTitle()
    {
        return title;
    }

    /// <summary>
    /// Returns null when no item matches, or when the only match carries the entry's own name.
    /// Otherwise it summarizes from the last matching item.
    /// </summary>
    public override MeasurementNode CreateEntry(int index, string name, List<string> names)
    {
        List<ChangeItem> items = SelectItems(names);
        if (items.Count < 1 || items.Count == 1 && items[0].GetName().Equals(name))
        {
            return null;
        }
        string text;
        MeasurementNode.NodeKind kind;
        // If the last selected item is a removal, the text comes from the item before it, because
        // a removal's display text is empty. For example, [A changed, B removed] gives a removal
        // node with A's text; with a single item, index 0 is that removal itself.
        if (items[items.Count - 1].GetType().Equals(typeof(RemovedChangeItem)))
        {
            kind = MeasurementNode.NodeKind.TitledRemoval;
            text = items[items.Count > 1 ? items.Count - 2 : 0].GetDisplayText(-1);
        }
        else
        {
            kind = MeasurementNode.NodeKind.TitledChange;
            text = items[items.Count - 1].GetDisplayText(-1);
        }
        // The node text is title, separator and item text; titled nodes carry position -1.
        text = title + StringResolver.DecodeString(-1831799068) + text;
        MeasurementNode node = new MeasurementNode(text, index, kind, -1, true);
        return node;
    }

    /// <summary>
    /// Adds two rows of columns.Count+1 cells, first filled with a filler string. Slot 0 holds the
    /// title in the kinds row and the filler in the values row. Each item whose name is a key of
    /// columns writes its kind and display text into the slot that key maps to, so the mapped
    /// indices must lie within the array.
    /// </summary>
    public override void ExportValues(ref ArrayList rows, ref Hashtable columns)
    {
        string[] kinds = new string[columns.Count + 1];
        string[] values = new string[columns.Count + 1];
        for (int i = 0; i < columns.Count + 1; i++)
        {
            kinds[i] = StringResolver.DecodeString(-1831813608);
            values[i] = StringResolver.DecodeString(-1831813608);
        }
        kinds[0] = title;
        values[0] = StringResolver.DecodeString(-1831813608);
        foreach (ChangeItem item in changeItems)
        {
            if (columns.ContainsKey(item.GetName()))
            {
                // When several items share a name, the later one overwrites the earlier one in
                // that slot.
                int column = (int)columns[item.GetName()];
                kinds[column] = item.GetKindText();
                values[column] = item.GetDisplayText(-1);
            }
        }
        rows.Add(kinds);
        rows.Add(values);
    }
}

/// <summary>
/// A change list that is identified by a position number and a label.
/// </summary>
internal sealed class NumberedChangeList : ChangeListBase
{
    private readonly int position;
    private readonly string label;

    /// <summary>
    /// Stays -1 with an empty label when any of the three child nodes is missing.
    /// </summary>
    public NumberedChangeList(XmlNode node)
    {
        position = -1;
        label = string.Empty;
        XmlNode labelNode = node.SelectSingleNode(StringResolver.DecodeString(-1831824424));
        XmlNode positionNode = node.SelectSingleNode(StringResolver.DecodeString(-1831824394));
        XmlNode itemsNode = node.SelectSingleNode(StringResolver.DecodeString(-1831820728));
        if (labelNode == null || positionNode == null || itemsNode == null)
        {
            return;
        }
        // A failed TryParse sets position to 0 before returning, so a non-numeric position ends as
        // 0, not -1, with an empty label and no items.
        if (!int.TryParse(positionNode.InnerText, out position))
        {
            return;
        }
        label = labelNode.InnerText;
        foreach (XmlNode itemNode in itemsNode.ChildNodes)
        {
            // Numbered lists always build their items from the drawing source.
            ChangeItem item = ChangeItem.Create(itemNode, ChangeItem.ChangeSource.Drawing);
            changeItems.Add(item);
        }
    }

    public int GetPosition()
    {
        return position;
    }

    public string GetLabel()
    {
        return label;
    }

    /// <summary>
    /// Uses the same selection rule as the titled list, but the display text gets the position
    /// prefix and the node carries the position.
    /// </summary>
    public override MeasurementNode CreateEntry(int index, string name, List<string> names)
    {
        List<ChangeItem> items = SelectItems(names);
        if (items.Count < 1 || items.Count == 1 && items[0].GetName().Equals(name))
        {
            return null;
        }
        string text;
        MeasurementNode.NodeKind kind;
        if (items[items.Count - 1].GetType().Equals(typeof(RemovedChangeItem)))
        {
            kind = MeasurementNode.NodeKind.NumberedRemoval;
            text = items[items.Count > 1 ? items.Count - 2 : 0].GetDisplayText(position);
        }
        else
        {
            kind = MeasurementNode.NodeKind.NumberedChange;
            text = items[items.Count - 1].GetDisplayText(position);
        }
        MeasurementNode node = new MeasurementNode(text, index, kind, position, true);
        return node;
    }

    public override void ExportValues(ref ArrayList rows, ref Hashtable columns)
    {
        string[] kinds = new string[columns.Count + 1];
        string[] values = new string[columns.Count + 1];
        for (int i = 0; i < columns.Count + 1; i++)
        {
            kinds[i] = StringResolver.DecodeString(-1831813608);
            values[i] = StringResolver.DecodeString(-1831813608);
        }
        // Slot 0 of the kinds row holds the position number as text.
        kinds[0] = position.ToString();
        values[0] = StringResolver.DecodeString(-1831813608);
        foreach (ChangeItem item in changeItems)
        {
            if (columns.ContainsKey(item.GetName()))
            {
                int column = (int)columns[item.GetName()];
                kinds[column] = item.GetKindText();
                // Unlike the titled list, values use GetPlainText, so surfaces export their
                // prefixed surface code rather than a fixed text.
                values[column] = item.GetPlainText();
            }
        }
        rows.Add(kinds);
        rows.Add(values);
    }
}
