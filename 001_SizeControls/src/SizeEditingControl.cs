/*
 * Lets a DataGridView cell edit a System.Drawing.Size through a SizeSelector by implementing the
 * grid's editing-control contract. The grid assigns the owning grid and row index, applies the
 * cell style and reads the formatted text. When the selector's value changes, the control flags
 * itself as changed and marks the grid's current cell dirty.
 */
using System.Windows.Forms;
using SizeControls;

// ReSharper disable once CheckNamespace
internal sealed class SizeEditingControl : SizeSelector, IDataGridViewEditingControl
{
	private DataGridView dataGridView;
	private bool valueChanged;
	private int rowIndex;

	public SizeEditingControl() => TabStop = false;

	public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
	{
		Font = dataGridViewCellStyle.Font;
		BackColor = dataGridViewCellStyle.BackColor;
		ForeColor = dataGridViewCellStyle.ForeColor;
	}

	public DataGridView EditingControlDataGridView
	{
		get => dataGridView;
		set => dataGridView = value;
	}

	public object EditingControlFormattedValue
	{
		get
		{
			var size = (System.Drawing.Size)Value;
			return string.Concat(size.Width, StringTable.bo(1213895668), size.Height);
		}
		set
		{
			// Values that are not strings are ignored, so the selector keeps its current Value.
			if (!(value is string)) return;
			SetText((string)value);
		}
	}

	public int EditingControlRowIndex
	{
		get => rowIndex;
		set => rowIndex = value;
	}

	public bool EditingControlValueChanged
	{
		get => valueChanged;
		set => valueChanged = value;
	}

	public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
	{
		// Masking with Keys.KeyCode drops modifiers, so Shift+Left is still handled by the control
		// and not by the grid.
		switch (keyData & Keys.KeyCode)
		{
			case Keys.Prior:
			case Keys.Next:
			case Keys.End:
			case Keys.Home:
			case Keys.Left:
			case Keys.Up:
			case Keys.Right:
			case Keys.Down: return true;
			default: return false;
		}
	}

	public Cursor EditingPanelCursor => Cursors.Default;

	public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) => EditingControlFormattedValue;

	public void PrepareEditingControlForEdit(bool selectAll)
	{
	}

	public bool RepositionEditingControlOnValueChange => false;

	protected override void OnValueChanged(System.EventArgs e)
	{
		valueChanged = true;
		// The owning grid must be assigned before any value change, since it is dereferenced here.
		EditingControlDataGridView.NotifyCurrentCellDirty(true);
		base.OnValueChanged(e);
	}
}
