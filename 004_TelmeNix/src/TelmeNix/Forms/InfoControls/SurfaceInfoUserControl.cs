/*
 * A Windows Forms control that shows one labelled drop-down of choices, preselects a given value
 * when the list holds it, and can tint the drop-down with
 * GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR. When the drop-down passes validation with an
 * item selected, it raises ValueChanged. The host then reads the chosen text through Value, or
 * locks the choice with DisableValueSelector.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelmeNix.Forms.InfoControls
{
    public class SurfaceInfoUserControl : UserControl
    {
        private IContainer components;
        private ComboBox comboBox;
        private GroupBox groupBox;
        private Label label;
        private TableLayoutPanel tableLayoutPanel;

        /// <summary>
        /// InitializeComponent must run first so the controls exist before the label text, items
        /// and selection are set. A val missing from valueList leaves the drop-down with
        /// SelectedIndex -1.
        /// </summary>
        public SurfaceInfoUserControl(string val, List<string> valueList, bool highlightValue)
        {
            this.InitializeComponent();

            label.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831822083), IGManager.Culture);
            foreach (string str in valueList)
            {
                comboBox.Items.Add(str);
            }
            if (comboBox.Items.Contains(val))
            {
                comboBox.SelectedIndex = comboBox.Items.IndexOf(val);
            }
            if (highlightValue)
            {
                comboBox.BackColor = GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
            }
        }

        /// <summary>
        /// Reports after validation rather than on each selection change, and stays silent while
        /// nothing is selected, so handlers can always read Value.
        /// </summary>
        private void combobox_Validated(object sender, EventArgs e)
        {
            if (comboBox.SelectedIndex != -1)
            {
                this.OnValueChanged(this, e);
            }
        }

        public event EventHandler ValueChanged;

        protected virtual void OnValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(sender, e);
            }
        }

        /// <summary>
        /// Meant to be read only when an item is selected, because it indexes Items by
        /// SelectedIndex; ValueChanged is raised only in that state.
        /// </summary>
        public string Value
        {
            get
            {
                return comboBox.Items[comboBox.SelectedIndex].ToString();
            }
        }

        internal void DisableValueSelector()
        {
            this.comboBox.Enabled = false;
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
            this.groupBox.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();

            this.groupBox.Controls.Add(this.tableLayoutPanel);
            this.groupBox.Dock = DockStyle.Fill;
            this.groupBox.Location = new Point(0, 0);
            this.groupBox.Name = StringResolver.DecodeString(-1831806500);
            this.groupBox.Size = new Size(222, 47);
            this.groupBox.TabIndex = 0;
            this.groupBox.TabStop = false;

            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.label, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.comboBox, 1, 0);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new Point(3, 16);
            this.tableLayoutPanel.Name = StringResolver.DecodeString(-1831815961);
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new Size(216, 28);
            this.tableLayoutPanel.TabIndex = 0;

            this.label.AutoSize = true;
            this.label.Dock = DockStyle.Fill;
            this.label.Font = new Font(StringResolver.DecodeString(-1831813284), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            this.label.Location = new Point(3, 0);
            this.label.Name = StringResolver.DecodeString(-1831822334);
            this.label.Size = new Size(64, 28);
            this.label.TabIndex = 0;
            this.label.Text = StringResolver.DecodeString(-1831804331);
            this.label.TextAlign = ContentAlignment.MiddleLeft;

            this.comboBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.comboBox.FormattingEnabled = true;
            this.comboBox.Location = new Point(73, 3);
            this.comboBox.Name = StringResolver.DecodeString(-1831806523);
            this.comboBox.Size = new Size(140, 21);
            this.comboBox.TabIndex = 1;
            this.comboBox.Validated += new EventHandler(this.combobox_Validated);

            this.Controls.Add(this.groupBox);
            this.Name = StringResolver.DecodeString(-1831806480);
            this.Size = new Size(222, 47);
            this.groupBox.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
