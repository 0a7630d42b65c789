/*
 * Borderless settings page holding a folder path in a text box, which the user can type or pick
 * with a folder dialog. ProjectHomeDirctory returns the box text without any check.
 */
using System;
using System.Windows.Forms;

namespace TelmeNix.Settings.Setting_Group_Forms
{
    /// <summary>
    /// Settings page: the folder new projects are created in.
    /// </summary>
    public class ProjHomeDirSettingsForm : Form
    {
        private readonly TextBox dirTextBox;

        public ProjHomeDirSettingsForm(string projectHomeDirectory)
        {
            FormBorderStyle = FormBorderStyle.None;
            Label label = new Label { Text = "Projects folder:", Dock = DockStyle.Top, Height = 20 };
            dirTextBox = new TextBox { Text = projectHomeDirectory, Dock = DockStyle.Top };
            Button browseButton = new Button { Text = "...", Dock = DockStyle.Top, Width = 30 };
            browseButton.Click += BrowseButton_Click;
            // Top-docked controls are stacked starting from the last one added, giving the label,
            // text box and button from top to bottom.
            Controls.Add(browseButton);
            Controls.Add(dirTextBox);
            Controls.Add(label);
        }

        public string ProjectHomeDirctory
        {
            get { return dirTextBox.Text; }
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            // The dialog starts at the current text, and cancelling keeps that text.
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = dirTextBox.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    dirTextBox.Text = dialog.SelectedPath;
            }
        }
    }
}
