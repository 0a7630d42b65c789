/*
 * A combo box that a DataGridView can host as a cell's in-place editor. The grid assigns itself
 * and the row index, pushes the cell's style and formatted value in, and reads the text back as
 * the formatted value. Any text change flags the edit as changed and marks the grid's current cell
 * dirty, so the grid knows there is a value to commit.
 */
using System;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

internal sealed class GridComboEditor : ComboBox, IDataGridViewEditingControl
{
    private DataGridView dataGridView;
    private bool valueChanged;
    private int rowIndex;

    public GridComboEditor()
    {
        base.TabStop = false;
    }

    public void ApplyCellStyleToEditingControl(DataGridViewCellStyle cellStyle)
    {
        this.Font = cellStyle.Font;
        this.BackColor = cellStyle.BackColor;
        this.ForeColor = cellStyle.ForeColor;
    }

    public DataGridView EditingControlDataGridView
    {
        get
        {
            return this.dataGridView;
        }
        set
        {
            this.dataGridView = value;
        }
    }

    public object EditingControlFormattedValue
    {
        get
        {
            return this.Text;
        }
        set
        {
            // Only strings are applied; any other value, including null, leaves the current text
            // unchanged.
            if (value is string)
            {
                this.Text = (string)value + string.Empty;
            }
        }
    }

    public int EditingControlRowIndex
    {
        get
        {
            return this.rowIndex;
        }
        set
        {
            this.rowIndex = value;
        }
    }

    public bool EditingControlValueChanged
    {
        get
        {
            return this.valueChanged;
        }
        set
        {
            this.valueChanged = value;
        }
    }

    public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
    {
        // Masking with KeyCode drops the modifier bits, so Shift+Down or Ctrl+Home count as their
        // plain keys. These navigation keys stay with the combo box for moving through its list or
        // text. Every other key returns false and is left to the grid, whatever
        // dataGridViewWantsInputKey says.
        switch (keyData & Keys.KeyCode)
        {
            case Keys.End:
            case Keys.Home:
            case Keys.Left:
            case Keys.Up:
            case Keys.Right:
            case Keys.Down:
            case Keys.Prior:
            case Keys.Next:
                return true;
        }
        return false;
    }

    public Cursor EditingPanelCursor
    {
        get
        {
            return Cursors.Default;
        }
    }

    public object GetEditingControlFormattedValue(
      DataGridViewDataErrorContexts context)
    {
        return this.EditingControlFormattedValue;
    }

    public void PrepareEditingControlForEdit(bool selectAll)
    {
    }

    /// <summary>
    /// Returning false tells the grid not to lay the editor out again each time its value changes.
    /// </summary>
    public bool RepositionEditingControlOnValueChange
    {
        get
        {
            return false;
        }
    }

    protected override void OnTextChanged(EventArgs e)
    {
        // Set before notifying, so the grid sees the edit as changed when it asks. This step
        // relies on EditingControlDataGridView having been assigned first.
        this.valueChanged = true;
        this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
        base.OnTextChanged(e);
    }
}
