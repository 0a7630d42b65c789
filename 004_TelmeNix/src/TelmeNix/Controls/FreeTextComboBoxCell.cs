/*
 * Grid cell that stores a plain string but edits through a GridComboEditor, so the user can pick
 * from a list or type any text. Each cell owns its items list. Clone carries the list over to the
 * new cell, and InitializeEditingControl reloads the editor's list and text from this cell each
 * time editing starts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace TelmeNix.Controls
{
    public class FreeTextComboBoxCell : DataGridViewTextBoxCell
    {       
        public FreeTextComboBoxCell() 
        {
            items = new List<string>();
        }

        public List<string> Items
        {
            get { return items; }
        }

        public override object Clone()
        {
            FreeTextComboBoxCell c = (FreeTextComboBoxCell)base.Clone();
            foreach (string s in items)
            {
                c.items.Add(s);
            }
            return c;
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);            
            GridComboEditor ctl = DataGridView.EditingControl as GridComboEditor;
            // The grid reuses one editing control, so its list is cleared before this cell's items
            // are loaded; otherwise entries from the last edited cell would remain.
            ctl.Items.Clear();
            ctl.Items.AddRange(items.ToArray());
            // Appending an empty string turns a null Value into empty text.
            ctl.Text = Value + string.Empty;
        }

        public override Type EditType
        {
            get
            {
                return typeof(GridComboEditor);
            }
        }

        public override Type ValueType
        {
            get
            {
                return typeof(string);
            }
        }

        public override object DefaultNewRowValue
        {
            get { return string.Empty; }
        }

        private List<string> items;
    }
}
