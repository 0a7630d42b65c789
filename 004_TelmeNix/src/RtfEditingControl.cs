/*
 * A RichTextBox acts as a DataGridView cell editor for values that may be RTF or plain text. The
 * grid writes the cell value through EditingControlFormattedValue, which loads it as RTF when
 * RtfHelpers.IsRtfText accepts it and as plain text otherwise. Reading the value always gives back
 * Rtf markup. Each text change sets valueChanged and marks the grid's current cell dirty, so the
 * grid commits the edit. Navigation keys and Return stay with the editor, and typed characters
 * take the control's font, which the cell style sets.
 */
using System;
using System.Windows.Forms;

sealed class RtfEditingControl : System.Windows.Forms.RichTextBox, IDataGridViewEditingControl
{
    DataGridView dataGridView;
    private int rowIndex;
    private bool valueChanged;

    public RtfEditingControl()
    {
        this.Multiline = true;
        this.WordWrap = true;
        this.BorderStyle = BorderStyle.FixedSingle;
    }

    public DataGridView EditingControlDataGridView
    {
        get { return dataGridView; }
        set { dataGridView = value; }
    }

    public object EditingControlFormattedValue
    {
        // Returns markup even when a plain value was loaded, so a plain cell comes back as RTF
        // after editing.
        get { return this.Rtf; }
        set
        {
            if (RtfHelpers.IsRtfText(value.ToString()))
                this.Rtf = value.ToString();
            else
                this.Text = value.ToString();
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

    public System.Windows.Forms.Cursor EditingPanelCursor
    {
        get { return this.Cursor; }
    }

    public bool RepositionEditingControlOnValueChange
    {
        // True asks the grid to reposition the editor whenever its value changes.
        get { return true; }
    }

    public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
    {
        this.Font = dataGridViewCellStyle.Font;
    }

    public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
    {
        // Masking with KeyCode drops modifiers, so Shift+Left or Ctrl+End match the same cases.
        switch (key & Keys.KeyCode)
        {
            case Keys.Left:
            case Keys.Up:
            case Keys.Down:
            case Keys.Right:
            case Keys.Home:
            case Keys.End:
            case Keys.PageUp:
            case Keys.PageDown:
            // Keeping Return lets Enter add a line in this multiline box instead of the grid
            // moving to another row.
            case Keys.Return:
                return true;
            default:
                // Every other key, such as Tab or Escape, is left to the grid.
                return false;
        }
    }

    public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
    {
        return EditingControlFormattedValue;
    }

    // Implements the IDataGridViewEditingControl.PrepareEditingControlForEdit 
    // method.
    public void PrepareEditingControlForEdit(bool selectAll)
    {
        // No preparation needs to be done.
    }

    protected override void OnTextChanged(EventArgs e)
    {
        // Notify the DataGridView that the contents of the cell
        // have changed.

        valueChanged = true;
        // Marking the cell dirty makes the grid read GetEditingControlFormattedValue when the edit
        // ends.
        this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
        base.OnTextChanged(e);
        
    }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        base.OnKeyPress(e);

        // Character code 8 is Backspace. Every other typed character resets the font at the caret
        // to the control's font.
        if (e.KeyChar != 8)
            this.SelectionFont = this.Font;
    }
}
