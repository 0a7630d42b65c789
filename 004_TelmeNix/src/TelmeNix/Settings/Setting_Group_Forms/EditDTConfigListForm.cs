/*
 * Modal dialog that edits a private copy of a list of names. The list box holds the working names,
 * and ConfigurationNameList returns them only when the dialog closed with OK. The given list is
 * copied at construction, so it is never changed while the user edits. Add refuses empty and
 * already listed names; Remove drops the current selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TelmeNix.Settings.Setting_Group_Forms
{
    /// <summary>
    /// Dialog that edits the names of the other default tolerance configurations: add a name
    /// (an empty or taken name is refused), remove the selected one. Cancel keeps the names given.
    /// </summary>
    public class EditDTConfigListForm : Form
    {
        private readonly IList<string> originalNames;
        private readonly ListBox namesListBox;
        private readonly TextBox nameTextBox;

        public EditDTConfigListForm(IList<string> keys)
        {
            // ToList makes a copy, so a cancelled dialog can hand back the names exactly as they
            // were given.
            originalNames = keys.ToList();
            Text = "Default tolerance configurations";
            StartPosition = FormStartPosition.CenterParent;
            namesListBox = new ListBox { Dock = DockStyle.Fill };
            namesListBox.Items.AddRange(originalNames.ToArray());
            nameTextBox = new TextBox { Dock = DockStyle.Top };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32 };
            Button addButton = new Button { Text = "Add" };
            Button removeButton = new Button { Text = "Remove" };
            // A button's DialogResult closes the modal form and sets the form's own DialogResult,
            // which ConfigurationNameList reads.
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            addButton.Click += AddButton_Click;
            removeButton.Click += RemoveButton_Click;
            buttons.Controls.AddRange(new Control[] { addButton, removeButton, okButton, cancelButton });
            // Enter presses OK and Escape presses Cancel.
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Controls.Add(namesListBox);
            Controls.Add(nameTextBox);
            Controls.Add(buttons);
        }

        /// <summary>The names after the dialog: the edited list on OK, the given ones otherwise.</summary>
        public IList<string> ConfigurationNameList
        {
            get
            {
                // Before closing, or after closing by Cancel, Escape or the title bar, the result
                // is not OK, so the copied originals come back.
                return DialogResult == DialogResult.OK ? namesListBox.Items.Cast<string>().ToList() : originalNames;
            }
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            string name = nameTextBox.Text.Trim();
            if (name.Length == 0)
            {
                MessageBox.Show(SettingsDB.Resources.GetString("CANCEL_EDIT", IGManager.Culture));
                return;
            }
            // Contains uses string equality, so the check is case-sensitive: "A" and "a" can both
            // be added.
            if (namesListBox.Items.Contains(name))
            {
                MessageBox.Show(SettingsDB.Resources.GetString("DUPLICATE_EDIT", IGManager.Culture));
                return;
            }
            namesListBox.Items.Add(name);
            nameTextBox.Clear();
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            if (namesListBox.SelectedItem != null)
                namesListBox.Items.Remove(namesListBox.SelectedItem);
        }
    }
}
