/*
 * Borderless settings page holding a template file path in a text box, which the user can type or
 * fill from a file dialog. DocTemplatePath returns the box text as it stands, without checking
 * that the file exists.
 */
using System;
using System.Windows.Forms;

namespace TelmeNix.Settings.Setting_Group_Forms
{
    /// <summary>
    /// Settings page: the MS-Word template the reports are merged into.
    /// </summary>
    public class DocTemplateSettingForm : Form
    {
        private readonly TextBox pathTextBox;

        public DocTemplateSettingForm(string docTemplatePath)
        {
            FormBorderStyle = FormBorderStyle.None;
            Label label = new Label { Text = "Report document template:", Dock = DockStyle.Top, Height = 20 };
            pathTextBox = new TextBox { Text = docTemplatePath, Dock = DockStyle.Top };
            Button browseButton = new Button { Text = "...", Dock = DockStyle.Top, Width = 30 };
            browseButton.Click += BrowseButton_Click;
            // Top-docked controls are stacked starting from the last one added, so the label, path
            // box and button appear from top to bottom.
            Controls.Add(browseButton);
            Controls.Add(pathTextBox);
            Controls.Add(label);
        }

        public string DocTemplatePath
        {
            get { return pathTextBox.Text; }
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            // The dialog opens at the current path and lists Word documents and templates.
            // Cancelling leaves the box unchanged.
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Word templates|*.dot;*.dotx;*.doc;*.docx", FileName = pathTextBox.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    pathTextBox.Text = dialog.FileName;
            }
        }
    }
}
