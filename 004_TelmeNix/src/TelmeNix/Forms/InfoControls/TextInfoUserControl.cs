/*
 * A Windows Forms control that wraps a rich text box in a group box, fills it with the given text,
 * and can tint it with GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR. Each time the text box
 * passes validation it raises valueChanged. The host reads the current text through value, or
 * blocks editing with DisableTextInput.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelmeNix.Forms.InfoControls
{
    public class TextInfoUserControl : UserControl
    {
        private IContainer components;
        private GroupBox groupBox;
        private RichTextBox textBox;

        /// <summary>
        /// After InitializeComponent, the group box caption is fetched from IGManager.Strings for
        /// IGManager.Culture, replacing the designer caption.
        /// </summary>
        public TextInfoUserControl(string text, bool highlightValue)
        {
            this.InitializeComponent();

            groupBox.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831822083), IGManager.Culture);
            if (highlightValue)
            {
                textBox.BackColor = GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
            }
            textBox.Text = text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox = new GroupBox();
            this.textBox = new RichTextBox();
            this.groupBox.SuspendLayout();
            this.SuspendLayout();

            this.groupBox.Controls.Add(this.textBox);
            this.groupBox.Dock = DockStyle.Fill;
            this.groupBox.Location = new Point(0, 0);
            this.groupBox.Name = StringResolver.DecodeString(-1831798094);
            this.groupBox.Size = new Size(241, 141);
            this.groupBox.TabIndex = 1;
            this.groupBox.TabStop = false;
            this.groupBox.Text = StringResolver.DecodeString(-1831823562);

            this.textBox.Dock = DockStyle.Fill;
            this.textBox.Location = new Point(3, 16);
            this.textBox.Name = StringResolver.DecodeString(-1831806710);
            this.textBox.Size = new Size(235, 122);
            this.textBox.TabIndex = 2;
            this.textBox.Text = string.Empty;
            this.textBox.Validated += new EventHandler(this.textBox_Validated);

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox);
            this.Name = StringResolver.DecodeString(-1831806662);
            this.Size = new Size(241, 141);
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public event EventHandler valueChanged;

        protected virtual void OnValueChanged(object sender, EventArgs e)
        {
            if (valueChanged != null)
            {
                valueChanged(sender, e);
            }
        }

        /// <summary>
        /// Fires on every validation, even when the text is unchanged or empty.
        /// </summary>
        private void textBox_Validated(object sender, EventArgs e)
        {
            this.OnValueChanged(this, e);
        }

        public string value
        {
            get
            {
                return textBox.Text;
            }
        }

        internal void DisableTextInput()
        {
            this.textBox.Enabled = false;
        }
    }
}
