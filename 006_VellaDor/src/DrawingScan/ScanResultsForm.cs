/*
 * Shows the given text in a read-only, vertically scrolling box, with an OK button that closes the
 * dialog.
 */
using System.Windows.Forms;

namespace VellaDor.DrawingScan
{
    /// <summary>
    /// Shows the scanner's summary (callouts found, scanned, failed and the failure list) in a
    /// read-only text box.
    /// </summary>
    public class ScanResultsForm : Form
    {
        private System.Windows.Forms.TextBox resultsTextBox;
        private System.Windows.Forms.Button okButton;

        public ScanResultsForm(string text)
        {
            InitializeComponent();
            // This must come after InitializeComponent, since the text box only exists once that
            // has run.
            resultsTextBox.Text = text;
        }

        private void InitializeComponent()
        {
            this.resultsTextBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // resultsTextBox
            // 
            this.resultsTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultsTextBox.Multiline = true;
            this.resultsTextBox.Name = "resultsTextBox";
            this.resultsTextBox.ReadOnly = true;
            this.resultsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.okButton.Name = "okButton";
            this.okButton.Text = "OK";
            // 
            // ScanResultsForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.resultsTextBox);
            this.Controls.Add(this.okButton);
            this.Name = "ScanResultsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Scan Results";
            this.ResumeLayout(false);
        }
    }
}
