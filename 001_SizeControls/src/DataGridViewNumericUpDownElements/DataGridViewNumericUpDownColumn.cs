/*
 * A grid column whose cells are edited with a NumericUpDown capped at a per-column Maximum. The
 * column stores Maximum on its cell template, and the cell copies it to each clone and into the
 * editing control when an edit starts. The editing control passes its value to the grid as a
 * string and marks the current cell dirty whenever the number changes.
 */
using System;
using System.Windows.Forms;

namespace DataGridViewNumericUpDownElements
{
    /// <summary>
    /// Grid column whose cells hold a whole number edited with a NumericUpDown from 0 to Maximum.
    /// </summary>
    public class DataGridViewNumericUpDownColumn : DataGridViewColumn
    {
        /// <summary>
        /// The cell passed here becomes CellTemplate, which the Maximum property below casts and
        /// reads.
        /// </summary>
        public DataGridViewNumericUpDownColumn() : base(new DataGridViewNumericUpDownCell())
        {
        }

        /// <summary>
        /// Largest value the cells accept; applied to the cell template, so new rows take it too.
        /// </summary>
        public decimal Maximum
        {
            get { return ((DataGridViewNumericUpDownCell)CellTemplate).Maximum; }
            set { ((DataGridViewNumericUpDownCell)CellTemplate).Maximum = value; }
        }
    }

    public class DataGridViewNumericUpDownCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Cells start with a limit of 100 until the column sets Maximum.
        /// </summary>
        private decimal maximum = 100m;

        public decimal Maximum
        {
            get { return maximum; }
            set { maximum = value; }
        }

        public override Type EditType
        {
            get { return typeof(DataGridViewNumericUpDownEditingControl); }
        }

        public override Type ValueType
        {
            // Declaring decimal makes the grid parse the edited text into a decimal before storing
            // it.
            get { return typeof(decimal); }
        }

        public override object Clone()
        {
            DataGridViewNumericUpDownCell cell = (DataGridViewNumericUpDownCell)base.Clone();
            // The grid makes cells for new rows by cloning the template, so copying maximum here
            // keeps the column's limit on those rows.
            cell.Maximum = maximum;
            return cell;
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // Mono's text-box cell puts its own text box in as the editing control; the number is then
            // typed as text and parsed to decimal.
            NumericUpDown control = DataGridView.EditingControl as NumericUpDown;
            if (control != null)
            {
                // Maximum is set before Value so that a stored value up to the new limit is
                // accepted.
                control.Maximum = maximum;
                object value = GetValue(rowIndex);
                // An empty cell starts the spinner at 0.
                control.Value = value == null ? 0m : Convert.ToDecimal(value);
            }
        }
    }

    internal class DataGridViewNumericUpDownEditingControl : NumericUpDown, IDataGridViewEditingControl
    {
        private DataGridView dataGridView;
        private bool valueChanged;
        private int rowIndex;

        public DataGridView EditingControlDataGridView
        {
            get { return dataGridView; }
            set { dataGridView = value; }
        }

        public object EditingControlFormattedValue
        {
            get { return Value.ToString(); }
            // The string is parsed with the current culture; text that is not a number raises
            // FormatException.
            set { Value = decimal.Parse((string)value); }
        }

        public int EditingControlRowIndex
        {
            get { return rowIndex; }
            set { rowIndex = value; }
        }

        public bool EditingControlValueChanged
        {
            get { return valueChanged; }
            set { valueChanged = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return Cursors.Default; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            // Returning false keeps the grid from repositioning the control each time the value
            // changes.
            get { return false; }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            ForeColor = dataGridViewCellStyle.ForeColor;
            BackColor = dataGridViewCellStyle.BackColor;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // The control keeps the arrow, Home and End keys for spinning and caret movement; it
            // takes any other key only when the grid does not want it.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            // Marking the cell dirty lets the grid commit the new value. The null check covers
            // value changes made before the control is attached to a grid.
            valueChanged = true;
            if (dataGridView != null)
            {
                dataGridView.NotifyCurrentCellDirty(true);
            }
        }
    }
}
