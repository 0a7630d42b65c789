using System;
using System.Drawing;
using System.Windows.Forms;

namespace SizeControls
{
    /// <summary>
    /// Grid cell holding a Size that is edited through SizeEditingControl.
    /// </summary>
    public class SizeSelectorCell : DataGridViewTextBoxCell
    {
        public SizeSelectorCell() : base() { }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            // With any other editing control the "as" cast gives null and the next assignment
            // throws.
            SizeEditingControl control = DataGridView.EditingControl as SizeEditingControl;

            // A new or empty cell starts the editor at 0x0 instead of passing null.
            if (Value == null)
            {
                control.Value = (Size)DefaultNewRowValue;
            }
            else
            {
                control.Value = this.Value;
            }

        }

        // needed for designer selection
        public override System.Type EditType
        {
            get
            {
                // this cell uses the size selector editing control
                return typeof(SizeEditingControl);
            }
        }

        // needed for designer selection
        public override System.Type ValueType
        {
            get
            {
                // return the type of the value that the cell contains.
                return typeof(Size);
            }
        }

        /// <summary>
        /// A new boxed empty Size is returned on each call, so rows never share one box.
        /// </summary>
        public override Object DefaultNewRowValue
        {
            get
            {
                Object value;
                value = new Size();
                return value;
            }
        }
    }
}
