/*
 * A modal three-button dialog that remembers which button closed it. Every button goes through
 * Choose, which stores the choice, sets DialogResult (OK for create or select, Cancel for cancel)
 * and closes the form. Closing from the title bar leaves the initial Cancel in place.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelmeNix.Custom_Form
{
    /// <summary>
    /// Asked when the output folder's parent does not exist: create the path, choose another
    /// folder, or cancel. The answer is read from CloseReason after ShowDialog.
    /// </summary>
    public class OutputDirNotExistForm : Form
    {
        /// <summary>
        /// What the user chose.
        /// </summary>
        public enum ClosingReason
        {
            Cancel,
            CreatePath,
            SelectNewPath
        }

        private Label messageLabel;
        private Button createButton;
        private Button selectButton;
        private Button cancelButton;
        private ClosingReason closeReason = ClosingReason.Cancel;

        public OutputDirNotExistForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The user's choice; Cancel when the dialog was closed any other way.
        /// </summary>
        public new ClosingReason CloseReason
        {
            get { return closeReason; }
        }

        private void Choose(ClosingReason reason)
        {
            closeReason = reason;
            DialogResult = reason == ClosingReason.Cancel ? DialogResult.Cancel : DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Enter presses "Create path" through AcceptButton, and Escape presses "Cancel" through
        /// CancelButton, so both keys also go through Choose.
        /// </summary>
        private void InitializeComponent()
        {
            messageLabel = new Label();
            createButton = new Button();
            selectButton = new Button();
            cancelButton = new Button();
            SuspendLayout();
            messageLabel.Location = new Point(12, 12);
            messageLabel.Size = new Size(330, 40);
            messageLabel.Text = "The output folder does not exist.";
            createButton.Location = new Point(12, 60);
            createButton.Size = new Size(105, 25);
            createButton.Text = "Create path";
            createButton.Click += (s, e) => Choose(ClosingReason.CreatePath);
            selectButton.Location = new Point(125, 60);
            selectButton.Size = new Size(105, 25);
            selectButton.Text = "Select new path";
            selectButton.Click += (s, e) => Choose(ClosingReason.SelectNewPath);
            cancelButton.Location = new Point(238, 60);
            cancelButton.Size = new Size(105, 25);
            cancelButton.Text = "Cancel";
            cancelButton.Click += (s, e) => Choose(ClosingReason.Cancel);
            AcceptButton = createButton;
            CancelButton = cancelButton;
            ClientSize = new Size(355, 97);
            Controls.AddRange(new Control[] { messageLabel, createButton, selectButton, cancelButton });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "OutputDirNotExistForm";
            ResumeLayout(false);
        }
    }
}
