/*
 * Borderless settings page that edits a caller's list of CompanySetting objects in place. The list
 * box shows the same instances, and Add and Remove change both the list and the box so the two
 * stay in step. Add takes the trimmed name from the text box and refuses it when it is empty or
 * already used. Remove drops the selected company. Properties opens a dialog for the selected
 * company and merges the dialog's list back into it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelmeNix.Settings.Data_objects;

namespace TelmeNix.Settings.Setting_Group_Forms
{
    /// <summary>
    /// Settings page of the customer companies, edited in the given list: add a company (an empty
    /// or taken name is refused), remove one, edit the report fields of one.
    /// </summary>
    public class CompaniesCustomPropertiesForm : Form
    {
        private readonly List<CompanySetting> companies;
        private readonly ListBox companiesListBox;
        private readonly TextBox nameTextBox;

        public CompaniesCustomPropertiesForm(List<CompanySetting> companysList)
        {
            // The list is kept by reference, not copied, so every add and remove shows up in the
            // caller's list at once.
            companies = companysList;
            FormBorderStyle = FormBorderStyle.None;
            companiesListBox = new ListBox { Dock = DockStyle.Fill };
            // The box holds the very same CompanySetting instances and displays each one by its
            // ToString.
            companiesListBox.Items.AddRange(companies.ToArray());
            nameTextBox = new TextBox { Dock = DockStyle.Top };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32 };
            Button addButton = new Button { Text = "Add", AutoSize = true };
            Button removeButton = new Button { Text = "Remove", AutoSize = true };
            Button editButton = new Button { Text = "Properties...", AutoSize = true };
            addButton.Click += AddButton_Click;
            removeButton.Click += RemoveButton_Click;
            editButton.Click += EditButton_Click;
            buttons.Controls.AddRange(new Control[] { addButton, removeButton, editButton });
            // The Fill list box is added first so that it is laid out last. It then takes only the
            // space the top text box and the bottom button bar leave free.
            Controls.Add(companiesListBox);
            Controls.Add(nameTextBox);
            Controls.Add(buttons);
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            // Trimming means a name of only spaces counts as empty, and " ABC " clashes with an
            // existing "ABC".
            string name = nameTextBox.Text.Trim();
            if (name.Length == 0)
            {
                MessageBox.Show(SettingsDB.Resources.GetString("EMPTY_PROPNAME_TIP", IGManager.Culture));
                return;
            }
            // string.Equals is exact and case-sensitive, so "ABC" and "abc" are both accepted.
            if (companies.Exists(c => c.Name.Equals(name)))
            {
                MessageBox.Show(SettingsDB.Resources.GetString("PROP_NAME_REPEAT_TIP", IGManager.Culture));
                return;
            }
            CompanySetting company = new CompanySetting(name);
            // The same instance goes into both collections, which keeps Remove able to take it out
            // of each.
            companies.Add(company);
            companiesListBox.Items.Add(company);
            nameTextBox.Clear();
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            // With nothing selected this is null and the click does nothing.
            CompanySetting company = companiesListBox.SelectedItem as CompanySetting;
            if (company != null)
            {
                companies.Remove(company);
                companiesListBox.Items.Remove(company);
            }
        }

        /// <summary>Opens the company's report fields; the fields it adds join the company.</summary>
        private void EditButton_Click(object sender, EventArgs e)
        {
            CompanySetting company = companiesListBox.SelectedItem as CompanySetting;
            if (company == null)
                return;
            using (CustomPropertiesLocalForm dialog = new CustomPropertiesLocalForm(company))
            {
                dialog.ShowDialog(this);
                // The merge runs after the dialog closes whatever it returned, because the result
                // of ShowDialog is not checked.
                company.MergeProperties(dialog.PropertiesList);
            }
        }
    }
}
