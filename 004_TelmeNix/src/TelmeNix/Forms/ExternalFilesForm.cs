/*
 * Displays a revision's attached files and turns Add and Remove into events, leaving every change
 * to the list to the event handlers. The form keeps the caller's list object rather than a copy.
 * After each handler returns, RefreshList rebuilds the rows from that list, so the rows show
 * whatever the handler changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TelmeNix.Data_objects;

namespace TelmeNix.Forms
{
    /// <summary>
    /// Lists the files attached to a revision (name and description). "Add" hands the chosen
    /// paths to FilesAdded, "Remove" the selected names to FilesRemoved; the host changes the
    /// revision's list (the same list object this form shows) and the form shows it again.
    /// </summary>
    public class ExternalFilesForm : Form
    {
        private readonly int revision;
        private readonly List<ExternalFile> files;
        private ListView fileList;
        private Button addButton;
        private Button removeButton;
        private Button closeButton;
        private OpenFileDialog openFileDialog;

        public ExternalFilesForm(int rev, List<ExternalFile> exFilesInCurrentTemplate)
        {
            InitializeComponent();
            revision = rev;
            // With null the form gets an empty list of its own, which the caller cannot reach.
            files = exFilesInCurrentTemplate ?? new List<ExternalFile>();
            Text = Text + " - " + rev;
            RefreshList();
        }

        /// <summary>
        /// Revision whose files are shown.
        /// </summary>
        public int Revision
        {
            get { return revision; }
        }

        /// <summary>
        /// Raised with the list (List&lt;string&gt;) of full paths the user chose to attach.
        /// </summary>
        public event ExternalFilesFormEventHandler FilesAdded;

        /// <summary>
        /// Raised with the list (List&lt;string&gt;) of file names the user chose to remove.
        /// </summary>
        public event ExternalFilesFormEventHandler FilesRemoved;

        /// <summary>
        /// Shows the revision's list again.
        /// </summary>
        public void RefreshList()
        {
            fileList.Items.Clear();
            foreach (ExternalFile file in files)
            {
                // The file name is the first column, which removeButton_Click reads back through
                // item.Text.
                fileList.Items.Add(new ListViewItem(new string[] { file.fileName, file.description }));
            }
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            // Cancelling the file dialog raises nothing and leaves the rows unchanged.
            if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                return;
            if (FilesAdded != null)
                FilesAdded(this, new List<string>(openFileDialog.FileNames));
            RefreshList();
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            List<string> names = new List<string>();
            foreach (ListViewItem item in fileList.SelectedItems)
            {
                // Files are identified for removal by the text of the file-name column.
                names.Add(item.Text);
            }
            // With no row selected, no event is raised and no refresh is needed.
            if (names.Count == 0)
                return;
            if (FilesRemoved != null)
                FilesRemoved(this, names);
            RefreshList();
        }

        /// <summary>
        /// The close button carries DialogResult OK and serves as both the accept and the cancel
        /// button, so Enter and Escape also close the form.
        /// </summary>
        private void InitializeComponent()
        {
            fileList = new ListView();
            addButton = new Button();
            removeButton = new Button();
            closeButton = new Button();
            openFileDialog = new OpenFileDialog();
            SuspendLayout();
            fileList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            fileList.Columns.Add("File", 200);
            fileList.Columns.Add("Description", 180);
            fileList.FullRowSelect = true;
            fileList.HideSelection = false;
            fileList.Location = new Point(12, 12);
            fileList.Name = "fileList";
            fileList.Size = new Size(400, 220);
            fileList.View = View.Details;
            addButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            addButton.Location = new Point(12, 242);
            addButton.Name = "addButton";
            addButton.Size = new Size(80, 25);
            addButton.Text = "Add...";
            addButton.Click += new EventHandler(addButton_Click);
            removeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            removeButton.Location = new Point(98, 242);
            removeButton.Name = "removeButton";
            removeButton.Size = new Size(80, 25);
            removeButton.Text = "Remove";
            removeButton.Click += new EventHandler(removeButton_Click);
            closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            closeButton.DialogResult = DialogResult.OK;
            closeButton.Location = new Point(332, 242);
            closeButton.Name = "closeButton";
            closeButton.Size = new Size(80, 25);
            closeButton.Text = "Close";
            openFileDialog.Multiselect = true;
            AcceptButton = closeButton;
            CancelButton = closeButton;
            ClientSize = new Size(424, 279);
            Controls.AddRange(new Control[] { fileList, addButton, removeButton, closeButton });
            MinimizeBox = false;
            Name = "ExternalFilesForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "External files";
            ResumeLayout(false);
        }
    }
}
