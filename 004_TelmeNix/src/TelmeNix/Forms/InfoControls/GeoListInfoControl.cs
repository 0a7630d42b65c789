/*
 * Shows one toggle button inside a group box that turns a pick mode on and off for the measurement
 * id given at construction. The button's own text holds the mode: pickButton_Click compares it
 * with one resolved string. It then disables or re-enables the layout's children and swaps the
 * text. Last, it raises PickButton_Clicked with the id and a flag that is false on entering pick
 * mode and true on leaving it.
 */
using System;
using System.Windows.Forms;

namespace TelmeNix.Forms.InfoControls
{
    public class GeoListInfoControl : UserControl
    {
        /// <summary>
        /// Id passed unchanged to every PickButton_Clicked subscriber, in both directions of the
        /// toggle.
        /// </summary>
        private int measId;
        private System.ComponentModel.IContainer components;
        private GroupBox pickGroupBox;
        private Button pickButton;
        private TableLayoutPanel layoutPanel;

        public GeoListInfoControl(int measId)
        {
            InitializeComponent();
            pickGroupBox.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831801597), IGManager.Culture);
            pickButton.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831801568), IGManager.Culture);
            this.measId = measId;
            // This text is the idle-state marker that pickButton_Click tests, so a click while it
            // is shown enters pick mode.
            pickButton.Text = StringResolver.DecodeString(-1831801401);
        }

        private void pickButton_Click(object sender, EventArgs e)
        {
            if (pickButton.Text.Equals(StringResolver.DecodeString(-1831801401)))
            {
                SetControlsEnabled(false);
                // The group box is a child of layoutPanel and was just disabled with the rest, so
                // it is re-enabled to keep the button inside clickable and let pick mode be left.
                pickGroupBox.Enabled = true;
                pickButton.Text = StringResolver.DecodeString(-1831813314);
                OnPickButton_Clicked(this, measId, false);
            }
            else
            {
                SetControlsEnabled(true);
                pickButton.Text = StringResolver.DecodeString(-1831801401);
                OnPickButton_Clicked(this, measId, true);
            }
        }

        private void SetControlsEnabled(bool enabled)
        {
            foreach (Control control in layoutPanel.Controls)
            {
                control.Enabled = enabled;
            }
        }

        public event GeoListUserControlEventHandler PickButton_Clicked;

        private void OnPickButton_Clicked(object sender, int id, object state)
        {
            if (PickButton_Clicked != null)
            {
                PickButton_Clicked(sender, id, state);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            pickGroupBox = new System.Windows.Forms.GroupBox();
            pickButton = new System.Windows.Forms.Button();
            layoutPanel = new TableLayoutPanel();
            pickGroupBox.SuspendLayout();
            layoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // pickGroupBox
            // 
            pickGroupBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left)));
            pickGroupBox.Controls.Add(this.pickButton);
            pickGroupBox.Location = new System.Drawing.Point(3, 3);
            pickGroupBox.Name = StringResolver.DecodeString(-1831800766);
            pickGroupBox.Size = new System.Drawing.Size(196, 44);
            pickGroupBox.TabIndex = 9;
            pickGroupBox.TabStop = false;
            pickGroupBox.Text = StringResolver.DecodeString(-1831801372);
            // 
            // pickButton
            // 
            pickButton.Dock = System.Windows.Forms.DockStyle.Fill;
            pickButton.Location = new System.Drawing.Point(3, 16);
            pickButton.Name = StringResolver.DecodeString(-1831801412);
            pickButton.Size = new System.Drawing.Size(190, 25);
            pickButton.TabIndex = 0;
            pickButton.Text = StringResolver.DecodeString(-1831801401);
            pickButton.UseVisualStyleBackColor = true;
            pickButton.Click += pickButton_Click;
            // 
            // layoutPanel
            // 
            layoutPanel.ColumnCount = 1;
            layoutPanel.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            layoutPanel.Controls.Add(this.pickGroupBox, 0, 0);
            layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutPanel.Location = new System.Drawing.Point(0, 0);
            layoutPanel.Margin = new System.Windows.Forms.Padding(0);
            layoutPanel.Name = StringResolver.DecodeString(-1831815961);
            layoutPanel.RowCount = 2;
            layoutPanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            layoutPanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            layoutPanel.Size = new System.Drawing.Size(287, 105);
            layoutPanel.TabIndex = 10;
            // 
            // GeoListInfoControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(this.layoutPanel);
            Name = StringResolver.DecodeString(-1831801436);
            Size = new System.Drawing.Size(287, 105);
            pickGroupBox.ResumeLayout(false);
            layoutPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
