/*
 * Shows a small dialog that offers an update download as a 32-bit or 64-bit build. The constructor
 * builds the controls, then replaces their texts with localized strings looked up in
 * IGManager.Strings for IGManager.Culture, and keeps the given UpdateInfo. Each download button
 * passes its own URL from that UpdateInfo to OpenDownloadLink and then closes the dialog, while
 * Cancel only closes it.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Text;
using TelmeNix.Data_objects;

namespace TelmeNix.Forms {
    public class UpdateForm : Form {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button32Bit;
        private System.Windows.Forms.Button button64Bit;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Label label;

        private UpdateInfo updateInfo;



        /// <summary>
        /// The localized texts are set after InitializeComponent, because that method creates the
        /// controls and assigns their designer texts, which would otherwise overwrite these.
        /// </summary>
        public UpdateForm(UpdateInfo uInfo) {
            InitializeComponent();
            Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831803801),
                    IGManager.Culture);
            label.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831803892),
                    IGManager.Culture);
            buttonCancel.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831813861),
                    IGManager.Culture);
            button32Bit.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831803845),
                    IGManager.Culture);
            button64Bit.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831803861),
                    IGManager.Culture);
            updateInfo = uInfo;
        }


        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Designer
        
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager c =
                new System.ComponentModel.ComponentResourceManager(
                        typeof(UpdateForm));
            button32Bit = new System.Windows.Forms.Button();
            button64Bit = new System.Windows.Forms.Button();
            buttonCancel = new System.Windows.Forms.Button();
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            panel = new System.Windows.Forms.Panel();
            pictureBox = new System.Windows.Forms.PictureBox();
            label = new System.Windows.Forms.Label();
            tableLayoutPanel.SuspendLayout();
            panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) pictureBox).BeginInit();
            SuspendLayout();
            button32Bit.Dock = System.Windows.Forms.DockStyle.Fill;
            button32Bit.Location = new System.Drawing.Point(3, 60);
            button32Bit.Name = StringResolver.DecodeString(-1831803454);
            button32Bit.Size = new System.Drawing.Size(89, 29);
            button32Bit.TabIndex = 0;
            button32Bit.Text = StringResolver.DecodeString(-1831803454);
            button32Bit.UseVisualStyleBackColor = true;
            button32Bit.Click += button32Bit_Click;
            button64Bit.Dock = System.Windows.Forms.DockStyle.Fill;
            button64Bit.Location = new System.Drawing.Point(98, 60);
            button64Bit.Name = StringResolver.DecodeString(-1831803412);
            button64Bit.Size = new System.Drawing.Size(90, 29);
            button64Bit.TabIndex = 1;
            button64Bit.Text = StringResolver.DecodeString(-1831803412);
            button64Bit.UseVisualStyleBackColor = true;
            button64Bit.Click += button64Bit_Click;
            buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonCancel.Location = new System.Drawing.Point(194, 60);
            buttonCancel.Name = StringResolver.DecodeString(-1831827449);
            buttonCancel.Size = new System.Drawing.Size(91, 29);
            buttonCancel.TabIndex = 2;
            buttonCancel.Text = StringResolver.DecodeString(-1831827449);
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(
                    new System.Windows.Forms.ColumnStyle(
                            System.Windows.Forms.SizeType.Percent, 33.33332F));
            tableLayoutPanel.ColumnStyles.Add(
                    new System.Windows.Forms.ColumnStyle(
                            System.Windows.Forms.SizeType.Percent, 33.33334F));
            tableLayoutPanel.ColumnStyles.Add(
                    new System.Windows.Forms.ColumnStyle(
                            System.Windows.Forms.SizeType.Percent, 33.33334F));
            tableLayoutPanel.Controls.Add(buttonCancel, 2, 1);
            tableLayoutPanel.Controls.Add(button32Bit, 0, 1);
            tableLayoutPanel.Controls.Add(button64Bit, 1, 1);
            tableLayoutPanel.Controls.Add(panel, 0, 0);
            tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Name = StringResolver.DecodeString(-1831815961);
            tableLayoutPanel.RowCount = 2;
            tableLayoutPanel.RowStyles.Add(
                    new System.Windows.Forms.RowStyle(
                            System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(
                    new System.Windows.Forms.RowStyle(
                            System.Windows.Forms.SizeType.Absolute, 35F));
            tableLayoutPanel.Size = new System.Drawing.Size(288, 92);
            tableLayoutPanel.TabIndex = 4;
            panel.BackColor = System.Drawing.Color.White;
            tableLayoutPanel.SetColumnSpan(panel, 3);
            panel.Controls.Add(pictureBox);
            panel.Controls.Add(label);
            panel.Dock = System.Windows.Forms.DockStyle.Fill;
            panel.Location = new System.Drawing.Point(0, 0);
            panel.Margin = new System.Windows.Forms.Padding(0);
            panel.Name = StringResolver.DecodeString(-1831814156);
            panel.Size = new System.Drawing.Size(288, 57);
            panel.TabIndex = 3;
            pictureBox.Image = ((System.Drawing.Image)(c.GetObject(StringResolver.DecodeString(-1831803490))));
            pictureBox.Location = new System.Drawing.Point(12, 3);
            pictureBox.Name = StringResolver.DecodeString(-1831803514);
            pictureBox.Size = new System.Drawing.Size(57, 49);
            pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pictureBox.TabIndex = 1;
            pictureBox.TabStop = false;
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(95, 20);
            label.Name = StringResolver.DecodeString(-1831803550);
            label.Size = new System.Drawing.Size(139, 13);
            label.TabIndex = 0;
            label.Text = StringResolver.DecodeString(-1831803472);
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(288, 92);
            Controls.Add(tableLayoutPanel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringResolver.DecodeString(-1831803824);
            ShowIcon = false;
            Text = StringResolver.DecodeString(-1831803837);
            tableLayoutPanel.ResumeLayout(false);
            panel.ResumeLayout(false);
            panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) pictureBox).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private void buttonCancel_Click(object c, EventArgs e) {
            Close();
        }



        private void button32Bit_Click(object c, EventArgs e) {
            OpenDownloadLink(updateInfo.url32);
            Close();
        }


        private void button64Bit_Click(object c, EventArgs e) {
            OpenDownloadLink(updateInfo.url64);
            Close();
        }

        /// <summary>
        /// Hands the URL to the shell only when it parses as an absolute http or https address. A
        /// null, relative or other-scheme URL is silently ignored, and the dialog still closes.
        /// </summary>
        private static void OpenDownloadLink(string url) {
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri)
                    && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)) {
                System.Diagnostics.Process.Start(uri.AbsoluteUri);
            }
        }
    }
}
