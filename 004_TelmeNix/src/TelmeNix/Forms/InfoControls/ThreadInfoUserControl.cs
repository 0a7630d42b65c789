/*
 * A Windows Forms control for four related inputs, laid out in a three-row table inside a group
 * box: a value drop-down, a class number with a class-letter drop-down beside it, and a go/no-go
 * checkbox. The constructor fills and preselects them from its arguments. Each input then raises
 * its own event, so a host can react to one field at a time. The two drop-downs report only after
 * validation and only with an item selected, the number box after every validation, and the
 * checkbox as soon as it toggles. DisableInputs locks all four inputs together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelmeNix.Forms.InfoControls
{
    public class ThreadInfoUserControl : UserControl
    {
        private IContainer components;
        private CheckBox checkBoxIsGoNoTGO;
        private ComboBox comboBox1;
        private NumericUpDown numericUpDown;
        private ComboBox comboBox;
        private GroupBox groupBox;
        private Label label;
        private Label label1;
        private TableLayoutPanel tableLayoutPanel;

        /// <summary>
        /// Each input is set only when its argument fits, otherwise it keeps its designer default.
        /// val must appear in valueList, and classInt must be zero or more; the number box keeps
        /// the NumericUpDown default range of 0 to 100. classChar is upper-cased before matching
        /// the fixed, sorted letter list, so a lower-case letter finds its upper-case entry. Only
        /// the value drop-down is tinted when highlightValue is set.
        /// </summary>
        public ThreadInfoUserControl(string val, bool isGoNotGo, int classInt, char classChar, List<string> valueList, bool highlightValue)
        {
            this.InitializeComponent();

            label.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831822083), IGManager.Culture);
            label1.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831809500), IGManager.Culture);
            this.checkBoxIsGoNoTGO.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831809332), IGManager.Culture);
            this.checkBoxIsGoNoTGO.Checked = isGoNotGo;
            foreach (string str in valueList)
            {
                this.comboBox.Items.Add(str);
            }
            if (this.comboBox.Items.Contains(val))
            {
                this.comboBox.SelectedIndex = this.comboBox.Items.IndexOf(val);
            }
            if (classInt >= 0)
            {
                this.numericUpDown.Value = Convert.ToDecimal(classInt);
            }
            string str2 = classChar.ToString().ToUpper();
            if (this.comboBox1.Items.Contains(str2))
            {
                this.comboBox1.SelectedIndex = this.comboBox1.Items.IndexOf(str2);
            }
            if (highlightValue)
            {
                this.comboBox.BackColor = GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
            }
        }

        /// <summary>
        /// Needs a selected letter entry holding exactly one character, since the entry is
        /// converted with Convert.ToChar.
        /// </summary>
        public char ClassChar
        {
            get
            {
                return Convert.ToChar(this.comboBox1.Items[this.comboBox1.SelectedIndex]);
            }
        }

        public event EventHandler ClassChar_ValueChanged;

        protected virtual void OnClassChar_ValueChanged(object sender, EventArgs e)
        {
            if (this.ClassChar_ValueChanged != null)
            {
                this.ClassChar_ValueChanged(sender, e);
            }
        }

        public int ClassInt
        {
            get
            {
                return Convert.ToInt32(this.numericUpDown.Value);
            }
        }

        public event EventHandler ClassInt_ValueChanged;

        protected virtual void OnClassInt_ValueChanged(object sender, EventArgs e)
        {
            if (this.ClassInt_ValueChanged != null)
            {
                this.ClassInt_ValueChanged(sender, e);
            }
        }

        public bool IsGoNoTGO
        {
            get
            {
                return this.checkBoxIsGoNoTGO.Checked;
            }
        }

        public event EventHandler IsGoNotGo_ValueChanged;

        protected virtual void OnIsGoNotGo_ValueChanged(object sender, EventArgs e)
        {
            if (this.IsGoNotGo_ValueChanged != null)
            {
                this.IsGoNotGo_ValueChanged(sender, e);
            }
        }

        public string Value
        {
            get
            {
                return this.comboBox.Items[this.comboBox.SelectedIndex].ToString();
            }
        }

        public event EventHandler ValueChanged;

        protected virtual void OnValueChanged(object sender, EventArgs e)
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged(sender, e);
            }
        }

        /// <summary>
        /// Setting Checked in the constructor also raises CheckedChanged, but no outside handler
        /// can be attached yet, so that first change reaches nobody.
        /// </summary>
        private void checkBoxIsGoNoTGO_CheckedChanged(object sender, EventArgs e)
        {
            this.OnIsGoNotGo_ValueChanged(this, e);
        }

        private void comboBox_Validated(object sender, EventArgs e)
        {
            if (this.comboBox.SelectedIndex != -1)
            {
                this.OnValueChanged(this, e);
            }
        }

        private void comboBox1_Validated(object sender, EventArgs e)
        {
            if (this.comboBox1.SelectedIndex != -1)
            {
                this.OnClassChar_ValueChanged(this, e);
            }
        }

        /// <summary>
        /// Raised on every validation of the number box, with no check that the number actually
        /// changed.
        /// </summary>
        private void numericUpDown_Validated(object sender, EventArgs e)
        {
            this.OnClassInt_ValueChanged(this, e);
        }

        /// <summary>
        /// Only the four inputs are disabled; the group box and labels stay enabled.
        /// </summary>
        internal void DisableInputs()
        {
            this.comboBox.Enabled = false;
            this.numericUpDown.Enabled = false;
            this.comboBox1.Enabled = false;
            this.checkBoxIsGoNoTGO.Enabled = false;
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
            this.tableLayoutPanel = new TableLayoutPanel();
            this.label = new Label();
            this.comboBox = new ComboBox();
            this.checkBoxIsGoNoTGO = new CheckBox();
            this.label1 = new Label();
            this.numericUpDown = new NumericUpDown();
            this.comboBox1 = new ComboBox();
            this.groupBox.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDown)).BeginInit();
            this.SuspendLayout();

            this.groupBox.Controls.Add(this.tableLayoutPanel);
            this.groupBox.Dock = DockStyle.Fill;
            this.groupBox.Location = new Point(0, 0);
            this.groupBox.Name = StringResolver.DecodeString(-1831809290);
            this.groupBox.Size = new Size(278, 98);
            this.groupBox.TabIndex = 1;
            this.groupBox.TabStop = false;

            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel.Controls.Add(this.label, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.comboBox, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.checkBoxIsGoNoTGO, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.numericUpDown, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.comboBox1, 2, 1);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new Point(3, 16);
            this.tableLayoutPanel.Name = StringResolver.DecodeString(-1831815961);
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel.Size = new Size(272, 79);
            this.tableLayoutPanel.TabIndex = 0;

            this.label.Anchor = AnchorStyles.Left;
            this.label.AutoSize = true;
            this.label.Font = new Font(StringResolver.DecodeString(-1831813284), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            this.label.Location = new Point(3, 4);
            this.label.Name = StringResolver.DecodeString(-1831822334);
            this.label.Size = new Size(49, 16);
            this.label.TabIndex = 0;
            this.label.Text = StringResolver.DecodeString(-1831804331);
            this.label.TextAlign = ContentAlignment.MiddleLeft;

            this.comboBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel.SetColumnSpan(this.comboBox, 2);
            this.comboBox.FormattingEnabled = true;
            this.comboBox.Location = new Point(73, 3);
            this.comboBox.Name = StringResolver.DecodeString(-1831806523);
            this.comboBox.Size = new Size(196, 21);
            this.comboBox.TabIndex = 1;
            this.comboBox.Validated += new EventHandler(this.comboBox_Validated);

            this.checkBoxIsGoNoTGO.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.checkBoxIsGoNoTGO.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.checkBoxIsGoNoTGO, 2);
            this.checkBoxIsGoNoTGO.Font = new Font(StringResolver.DecodeString(-1831813284), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            this.checkBoxIsGoNoTGO.Location = new Point(73, 53);
            this.checkBoxIsGoNoTGO.Name = StringResolver.DecodeString(-1831809380);
            this.checkBoxIsGoNoTGO.Size = new Size(196, 20);
            this.checkBoxIsGoNoTGO.TabIndex = 2;
            this.checkBoxIsGoNoTGO.Text = StringResolver.DecodeString(-1831809401);
            this.checkBoxIsGoNoTGO.UseVisualStyleBackColor = true;
            this.checkBoxIsGoNoTGO.CheckedChanged += new EventHandler(this.checkBoxIsGoNoTGO_CheckedChanged);

            this.label1.Anchor = AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new Font(StringResolver.DecodeString(-1831813284), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            this.label1.Location = new Point(3, 29);
            this.label1.Name = StringResolver.DecodeString(-1831809359);
            this.label1.Size = new Size(48, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = StringResolver.DecodeString(-1831809373);
            this.label1.TextAlign = ContentAlignment.MiddleLeft;

            this.numericUpDown.Dock = DockStyle.Fill;
            this.numericUpDown.Location = new Point(73, 28);
            this.numericUpDown.Name = StringResolver.DecodeString(-1831810735);
            this.numericUpDown.Size = new Size(95, 20);
            this.numericUpDown.TabIndex = 4;
            this.numericUpDown.Validated += new EventHandler(this.numericUpDown_Validated);

            this.comboBox1.Dock = DockStyle.Fill;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
                StringResolver.DecodeString(-1831800036),
                StringResolver.DecodeString(-1831800044),
                StringResolver.DecodeString(-1831799806),
                StringResolver.DecodeString(-1831800052),
                StringResolver.DecodeString(-1831825472),
                StringResolver.DecodeString(-1831800060),
                StringResolver.DecodeString(-1831800004),
                StringResolver.DecodeString(-1831800012),
                StringResolver.DecodeString(-1831800020),
                StringResolver.DecodeString(-1831800028),
                StringResolver.DecodeString(-1831799844),
                StringResolver.DecodeString(-1831799852),
                StringResolver.DecodeString(-1831799750),
                StringResolver.DecodeString(-1831799860),
                StringResolver.DecodeString(-1831799868),
                StringResolver.DecodeString(-1831799594),
                StringResolver.DecodeString(-1831799812),
                StringResolver.DecodeString(-1831826924),
                StringResolver.DecodeString(-1831825464),
                StringResolver.DecodeString(-1831799820),
                StringResolver.DecodeString(-1831799828),
                StringResolver.DecodeString(-1831816335),
                StringResolver.DecodeString(-1831816355),
                StringResolver.DecodeString(-1831824493),
                StringResolver.DecodeString(-1831824501),
                StringResolver.DecodeString(-1831817080)});
            this.comboBox1.Location = new Point(174, 28);
            this.comboBox1.Name = StringResolver.DecodeString(-1831810689);
            this.comboBox1.Size = new Size(95, 21);
            this.comboBox1.Sorted = true;
            this.comboBox1.TabIndex = 5;
            this.comboBox1.Validated += new EventHandler(this.comboBox1_Validated);

            this.Controls.Add(this.groupBox);
            this.Name = StringResolver.DecodeString(-1831810714);
            this.Size = new Size(278, 98);
            this.groupBox.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)(this.numericUpDown)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
