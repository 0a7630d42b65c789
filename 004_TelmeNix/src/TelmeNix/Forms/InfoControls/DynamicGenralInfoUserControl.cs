/*
 * Builds a two-column table at run time. InitializeComponent creates the empty table, the browse
 * button and the picture box. The constructor then appends rows through AddRow: the template name,
 * one row per custom property and the read-only summary, followed by the button and the picture,
 * each spanning both columns. Edits are taken on Validated, when focus leaves a box, not on every
 * key. GI_Field_Changed is a public delegate field rather than an event, so assigning it with =
 * replaces any earlier subscriber.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TelmeNix.Data_objects;

namespace TelmeNix.Forms.InfoControls
{
    /// <summary>
    /// General information panel of a revision: the template name, one box per visible company
    /// custom property (labelled with the property's text, editing the template's field), the
    /// summary report and the picture. Template name and picture changes are reported through
    /// GI_Field_Changed, as GeneralInfoUserControl does.
    /// </summary>
    public class DynamicGenralInfoUserControl : UserControl
    {
        private TableLayoutPanel layout;
        private TextBox templateNameBox;
        private TextBox summaryBox;
        private PictureBox pictureBox;
        private Button browseButton;
        private OpenFileDialog openPictureDialog;

        /// <summary>
        /// Raised with the new template name (TemplateName) or picture path (Pic_Path).
        /// </summary>
        public GeneralInfoUserControl.GeneralInfoEventHandler GI_Field_Changed;

        public DynamicGenralInfoUserControl(string picturePath, string templateName, string summaryReport,
            IEnumerable<KeyValuePair<string, GeneralField>> custList)
        {
            InitializeComponent();
            templateNameBox = AddRow(IGManager.Strings.GetString("TemplateName", IGManager.Culture), templateName);
            // The template name goes out through GI_Field_Changed and is not stored in this
            // control.
            templateNameBox.Validated += (s, e) => OnGI_Field_Changed(templateNameBox.Text, GeneralInfoUserControl.fieldName.TemplateName);
            foreach (KeyValuePair<string, GeneralField> entry in custList)
            {
                GeneralField field = entry.Value;
                // Each row is captioned with the dictionary key and starts with the field's
                // GetUserValue text.
                TextBox box = AddRow(entry.Key, field.GetUserValue());
                // field and box are declared inside the loop, so each handler writes its own box
                // to its own field, and GI_Field_Changed is not raised.
                box.Validated += (s, e) => field.Value = box.Text;
            }
            // The summary row has an empty caption.
            summaryBox = AddRow(string.Empty, summaryReport);
            summaryBox.ReadOnly = true;
            summaryBox.Multiline = true;
            summaryBox.Height = 60;
            // Added without a cell position, each control takes the next free cell, and because it
            // spans both columns it gets a row of its own below the summary.
            layout.Controls.Add(browseButton);
            layout.SetColumnSpan(browseButton, 2);
            layout.Controls.Add(pictureBox);
            layout.SetColumnSpan(pictureBox, 2);
            // A null path or a missing file leaves the picture empty.
            if (picturePath != null && File.Exists(picturePath))
            {
                pictureBox.ImageLocation = picturePath;
            }
        }

        private TextBox AddRow(string caption, string value)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            label.Text = caption;
            TextBox box = new TextBox();
            box.Dock = DockStyle.Fill;
            box.Text = value;
            // The post-increment returns the old count as the new row's index; RowCount starts at
            // 0, so the first call fills row 0 and leaves RowCount at 1.
            int row = layout.RowCount++;
            layout.Controls.Add(label, 0, row);
            layout.Controls.Add(box, 1, row);
            return box;
        }

        private void OnGI_Field_Changed(string value, GeneralInfoUserControl.fieldName field)
        {
            if (GI_Field_Changed != null)
                GI_Field_Changed(this, value, field);
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            if (openPictureDialog.ShowDialog(this) != DialogResult.OK)
                return;
            // The new picture is shown before the event, whatever the handler then does with the
            // path.
            pictureBox.ImageLocation = openPictureDialog.FileName;
            OnGI_Field_Changed(openPictureDialog.FileName, GeneralInfoUserControl.fieldName.Pic_Path);
        }

        private void InitializeComponent()
        {
            layout = new TableLayoutPanel();
            pictureBox = new PictureBox();
            browseButton = new Button();
            openPictureDialog = new OpenFileDialog();
            SuspendLayout();
            layout.AutoScroll = true;
            layout.ColumnCount = 2;
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            layout.Dock = DockStyle.Fill;
            layout.Name = "layout";
            layout.RowCount = 0;
            browseButton.AutoSize = true;
            browseButton.Name = "browseButton";
            browseButton.Text = IGManager.Strings.GetString("BrowsePic", IGManager.Culture);
            browseButton.Click += new EventHandler(browseButton_Click);
            pictureBox.BorderStyle = BorderStyle.FixedSingle;
            pictureBox.Name = "pictureBox";
            pictureBox.Size = new Size(230, 150);
            pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            openPictureDialog.Filter = "Image Files|*.jpg;*.jpeg;*.png;*.bmp;*.gif";
            Controls.Add(layout);
            Name = "DynamicGenralInfoUserControl";
            Size = new Size(290, 400);
            ResumeLayout(false);
        }
    }
}
