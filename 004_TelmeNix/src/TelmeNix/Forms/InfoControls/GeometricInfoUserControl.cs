/*
 * Shows a geometric scheme as five read-only rich-text rows, each with a pick button beside it:
 * two type rows in the upper group and three axis rows (centre, semi-major, semi-minor) in the
 * lower one. The constructor builds the controls, localizes the captions, loads each row's RTF
 * from the scheme, may hide the pick column, and then tints the rows flagged as edited. Each pick
 * button passes its box by reference, with the row index that ApplyScheme read it from, to one of
 * two pick helpers: the type rows use the multi-string helper and the axis rows the single one.
 * DisableEditing later locks every box and pick button together.
 */
using System;
using System.Windows.Forms;

namespace TelmeNix.Forms.InfoControls
{
    public partial class GeometricInfoUserControl : UserControl
    {
        /// <summary>
        /// Scheme passed to the constructor; its rows and ValuesOnly flag drive the initial
        /// display.
        /// </summary>
        private GeometricBehavior geometricScheme;
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label3;
        private Label label4;
        private Button button4;
        private Button button3;
        private GroupBox groupBox3;
        private TableLayoutPanel tableLayoutPanel3;
        private Button button6;
        private Label label5;
        private Label label6;
        private Button button7;
        private Button button5;
        private Label label1;
        private RichTextBox rtbMeasType;
        private RichTextBox rtbCelType;
        private RichTextBox rtbCelSMinor;
        private RichTextBox rtbCelSMajor;
        private RichTextBox rtbCelH;

        /// <summary>
        /// The five flags choose which rows get the need-approval background; scheme is passed by
        /// reference but only read here.
        /// </summary>
        internal GeometricInfoUserControl(ref GeometricBehavior scheme, bool isMeasEdit, bool isBtnEdit, bool isMassCenterEdit, bool isSemiMajorEdit, bool isSemiMinorEdit)
        {
            // Must run first, because it creates every control that the caption, scheme and style
            // steps below assign to.
            InitializeComponent();

            groupBox1.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831810806), IGManager.Culture);
            groupBox3.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831810776), IGManager.Culture);
            label4.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831810616), IGManager.Culture);
            label3.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831810584), IGManager.Culture);
            label6.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831810680), IGManager.Culture);
            label5.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831810646), IGManager.Culture);
            label1.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831811003), IGManager.Culture);

            geometricScheme = scheme;
            ApplyScheme(scheme);

            // When ValuesOnly is set, the third column of both tables shrinks to zero width and every
            // pick button is hidden, so the panel shows values only.
            if (scheme.ValuesOnly)
            {
                // ColumnStyles[2] is the 30-pixel absolute column that holds the pick buttons in
                // each table.
                tableLayoutPanel2.ColumnStyles[2].Width = 0;
                button3.Visible = false;
                button4.Visible = false;
                tableLayoutPanel3.ColumnStyles[2].Width = 0;
                button5.Visible = false;
                button6.Visible = false;
                button7.Visible = false;
            }

            ApplyStyle(isMeasEdit, isBtnEdit, isMassCenterEdit, isSemiMajorEdit, isSemiMinorEdit);
        }

        /// <summary>
        /// Each flag maps to one box, with isBtnEdit marking the body-type row and isMassCenterEdit
        /// the centre row. A false flag leaves the box's colour as it is rather than resetting it,
        /// so this method only ever adds the tint.
        /// </summary>
        private void ApplyStyle(bool isMeasEdit, bool isBtnEdit, bool isMassCenterEdit, bool isSemiMajorEdit, bool isSemiMinorEdit)
        {
            if (isMeasEdit) rtbMeasType.BackColor = GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
            if (isBtnEdit) rtbCelType.BackColor = GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
            if (isMassCenterEdit) rtbCelH.BackColor = GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
            if (isSemiMajorEdit) rtbCelSMajor.BackColor = GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
            if (isSemiMinorEdit) rtbCelSMinor.BackColor = GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
        }

        /// <summary>
        /// GetTypeRow supplies the two type rows (index 0 is the measurement type, 1 is the body type),
        /// and GetValueRow supplies the axis rows (0 centre, 1 semi-major, 2 semi-minor). An empty string
        /// keeps the box's current text rather than loading empty RTF.
        /// </summary>
        private void ApplyScheme(GeometricBehavior scheme)
        {
            string rtfMeasType = scheme.GetTypeRow(0);
            if (!rtfMeasType.Equals(string.Empty))
            {
                rtbMeasType.Rtf = rtfMeasType;
            }
            string rtfCelType = scheme.GetTypeRow(1);
            if (!rtfCelType.Equals(string.Empty))
            {
                rtbCelType.Rtf = rtfCelType;
            }
            
            string rtfCelH = scheme.GetValueRow(0);
            if (!rtfCelH.Equals(string.Empty))
            {
                rtbCelH.Rtf = rtfCelH;
            }
            string rtfCelSMajor = scheme.GetValueRow(1);
            if (!rtfCelSMajor.Equals(string.Empty))
            {
                rtbCelSMajor.Rtf = rtfCelSMajor;
            }
            string rtfCelSMinor = scheme.GetValueRow(2);
            if (!rtfCelSMinor.Equals(string.Empty))
            {
                rtbCelSMinor.Rtf = rtfCelSMinor;
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Index 0 matches GetTypeRow(0) in ApplyScheme, which fills the same measurement-type
            // box.
            PickClickHandlerMultiString(ref rtbMeasType, 0);
        }

        private void button4_Click(object sender, EventArgs e)
        {
            PickClickHandlerMultiString(ref rtbCelType, 1);
        }

        private void button7_Click(object sender, EventArgs e)
        {
            // Axis indices 0, 1 and 2 in these handlers match the GetValueRow indices used to fill
            // the same boxes.
            PickClickHandler(ref rtbCelH, 0);
        }

        private void button6_Click(object sender, EventArgs e)
        {
            PickClickHandler(ref rtbCelSMajor, 1);
        }

        private void button5_Click(object sender, EventArgs e)
        {
            PickClickHandler(ref rtbCelSMinor, 2);
        }

        /// <summary>
        /// Disables the five rows and all five pick buttons; labels and group boxes stay enabled,
        /// and buttons hidden by ValuesOnly stay hidden.
        /// </summary>
        internal void DisableEditing()
        {
            rtbMeasType.Enabled = false;
            rtbCelType.Enabled = false;
            rtbCelH.Enabled = false;
            rtbCelSMajor.Enabled = false;
            rtbCelSMinor.Enabled = false;
            button4.Enabled = false;
            button3.Enabled = false;
            button6.Enabled = false;
            button5.Enabled = false;
            button7.Enabled = false;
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

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            groupBox1 = new System.Windows.Forms.GroupBox();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            rtbCelType = new System.Windows.Forms.RichTextBox();
            button4 = new System.Windows.Forms.Button();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            button3 = new System.Windows.Forms.Button();
            rtbMeasType = new System.Windows.Forms.RichTextBox();
            groupBox3 = new System.Windows.Forms.GroupBox();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            button5 = new System.Windows.Forms.Button();
            button6 = new System.Windows.Forms.Button();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            button7 = new System.Windows.Forms.Button();
            label1 = new System.Windows.Forms.Label();
            rtbCelH = new System.Windows.Forms.RichTextBox();
            rtbCelSMajor = new System.Windows.Forms.RichTextBox();
            rtbCelSMinor = new System.Windows.Forms.RichTextBox();
            tableLayoutPanel1.SuspendLayout();
            groupBox1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            groupBox3.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(groupBox1, 0, 0);
            tableLayoutPanel1.Controls.Add(groupBox3, 0, 1);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = StringResolver.DecodeString(-1831807845);
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(271, 189);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(tableLayoutPanel2);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox1.Location = new System.Drawing.Point(3, 3);
            groupBox1.Name = StringResolver.DecodeString(-1831810969);
            groupBox1.Size = new System.Drawing.Size(265, 74);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = StringResolver.DecodeString(-1831811063);
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 3;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35.49784F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 64.50216F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel2.Controls.Add(rtbCelType, 1, 1);
            tableLayoutPanel2.Controls.Add(button4, 2, 1);
            tableLayoutPanel2.Controls.Add(label3, 0, 1);
            tableLayoutPanel2.Controls.Add(label4, 0, 0);
            tableLayoutPanel2.Controls.Add(button3, 2, 0);
            tableLayoutPanel2.Controls.Add(rtbMeasType, 1, 0);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            tableLayoutPanel2.Name = StringResolver.DecodeString(-1831811016);
            tableLayoutPanel2.RowCount = 2;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            tableLayoutPanel2.Size = new System.Drawing.Size(259, 55);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // rtbCelType
            // 
            rtbCelType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            rtbCelType.Dock = System.Windows.Forms.DockStyle.Fill;
            rtbCelType.Font = new System.Drawing.Font(StringResolver.DecodeString(-1831813284), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rtbCelType.Location = new System.Drawing.Point(84, 31);
            rtbCelType.Name = StringResolver.DecodeString(-1831811033);
            rtbCelType.ReadOnly = true;
            rtbCelType.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            rtbCelType.Size = new System.Drawing.Size(141, 22);
            rtbCelType.TabIndex = 7;
            rtbCelType.Text = "";
            // 
            // button4
            // 
            button4.Font = new System.Drawing.Font(StringResolver.DecodeString(-1831813284), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            button4.Location = new System.Drawing.Point(229, 29);
            button4.Margin = new System.Windows.Forms.Padding(1);
            button4.Name = StringResolver.DecodeString(-1831810860);
            button4.Size = new System.Drawing.Size(24, 25);
            button4.TabIndex = 5;
            button4.Text = StringResolver.DecodeString(-1831824923);
            button4.UseVisualStyleBackColor = true;
            button4.Click += new System.EventHandler(button4_Click);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = System.Windows.Forms.DockStyle.Fill;
            label3.Location = new System.Drawing.Point(3, 28);
            label3.Name = StringResolver.DecodeString(-1831810819);
            label3.Size = new System.Drawing.Size(75, 28);
            label3.TabIndex = 1;
            label3.Text = StringResolver.DecodeString(-1831810838);
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Dock = System.Windows.Forms.DockStyle.Fill;
            label4.Location = new System.Drawing.Point(3, 0);
            label4.Name = StringResolver.DecodeString(-1831810924);
            label4.Size = new System.Drawing.Size(75, 28);
            label4.TabIndex = 0;
            label4.Text = StringResolver.DecodeString(-1831810883);
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button3
            // 
            button3.Font = new System.Drawing.Font(StringResolver.DecodeString(-1831813284), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            button3.Location = new System.Drawing.Point(229, 1);
            button3.Margin = new System.Windows.Forms.Padding(1);
            button3.Name = StringResolver.DecodeString(-1831810897);
            button3.Size = new System.Drawing.Size(24, 23);
            button3.TabIndex = 4;
            button3.Text = StringResolver.DecodeString(-1831824923);
            button3.UseVisualStyleBackColor = true;
            button3.Click += new System.EventHandler(button3_Click);
            // 
            // rtbMeasType
            // 
            rtbMeasType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            rtbMeasType.Dock = System.Windows.Forms.DockStyle.Fill;
            rtbMeasType.Font = new System.Drawing.Font(StringResolver.DecodeString(-1831813284), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rtbMeasType.Location = new System.Drawing.Point(84, 3);
            rtbMeasType.Name = StringResolver.DecodeString(-1831810220);
            rtbMeasType.ReadOnly = true;
            rtbMeasType.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            rtbMeasType.Size = new System.Drawing.Size(141, 22);
            rtbMeasType.TabIndex = 6;
            rtbMeasType.Text = "";
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(tableLayoutPanel3);
            groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            groupBox3.Location = new System.Drawing.Point(3, 83);
            groupBox3.Name = StringResolver.DecodeString(-1831810235);
            groupBox3.Size = new System.Drawing.Size(265, 101);
            groupBox3.TabIndex = 1;
            groupBox3.TabStop = false;
            groupBox3.Text = StringResolver.DecodeString(-1831810189);
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 3;
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.64378F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.35622F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel3.Controls.Add(rtbCelSMinor, 0, 2);
            tableLayoutPanel3.Controls.Add(rtbCelSMajor, 1, 1);
            tableLayoutPanel3.Controls.Add(rtbCelH, 1, 0);
            tableLayoutPanel3.Controls.Add(button5, 2, 2);
            tableLayoutPanel3.Controls.Add(button6, 2, 1);
            tableLayoutPanel3.Controls.Add(label5, 0, 1);
            tableLayoutPanel3.Controls.Add(label6, 0, 0);
            tableLayoutPanel3.Controls.Add(button7, 2, 0);
            tableLayoutPanel3.Controls.Add(label1, 0, 2);
            tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            tableLayoutPanel3.Name = StringResolver.DecodeString(-1831815961);
            tableLayoutPanel3.RowCount = 3;
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            tableLayoutPanel3.Size = new System.Drawing.Size(259, 82);
            tableLayoutPanel3.TabIndex = 1;
            // 
            // button5
            // 
            button5.Font = new System.Drawing.Font(StringResolver.DecodeString(-1831813284), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            button5.Location = new System.Drawing.Point(229, 57);
            button5.Margin = new System.Windows.Forms.Padding(1);
            button5.Name = StringResolver.DecodeString(-1831810202);
            button5.Size = new System.Drawing.Size(24, 23);
            button5.TabIndex = 8;
            button5.Text = StringResolver.DecodeString(-1831824923);
            button5.UseVisualStyleBackColor = true;
            button5.Click += new System.EventHandler(button5_Click);
            // 
            // button6
            // 
            button6.Font = new System.Drawing.Font(StringResolver.DecodeString(-1831813284), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            button6.Location = new System.Drawing.Point(229, 29);
            button6.Margin = new System.Windows.Forms.Padding(1);
            button6.Name = StringResolver.DecodeString(-1831810293);
            button6.Size = new System.Drawing.Size(24, 23);
            button6.TabIndex = 5;
            button6.Text = StringResolver.DecodeString(-1831824923);
            button6.UseVisualStyleBackColor = true;
            button6.Click += new System.EventHandler(button6_Click);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Dock = System.Windows.Forms.DockStyle.Fill;
            label5.Location = new System.Drawing.Point(3, 28);
            label5.Name = StringResolver.DecodeString(-1831810260);
            label5.Size = new System.Drawing.Size(109, 28);
            label5.TabIndex = 1;
            label5.Text = StringResolver.DecodeString(-1831810085);
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Dock = System.Windows.Forms.DockStyle.Fill;
            label6.Location = new System.Drawing.Point(3, 0);
            label6.Name = StringResolver.DecodeString(-1831810111);
            label6.Size = new System.Drawing.Size(109, 28);
            label6.TabIndex = 0;
            label6.Text = StringResolver.DecodeString(-1831810065);
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button7
            // 
            button7.Font = new System.Drawing.Font(StringResolver.DecodeString(-1831813284), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            button7.Location = new System.Drawing.Point(229, 1);
            button7.Margin = new System.Windows.Forms.Padding(1);
            button7.Name = StringResolver.DecodeString(-1831810149);
            button7.Size = new System.Drawing.Size(24, 23);
            button7.TabIndex = 4;
            button7.Text = StringResolver.DecodeString(-1831824923);
            button7.UseVisualStyleBackColor = true;
            button7.Click += new System.EventHandler(button7_Click);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = System.Windows.Forms.DockStyle.Fill;
            label1.Location = new System.Drawing.Point(3, 56);
            label1.Name = StringResolver.DecodeString(-1831810114);
            label1.Size = new System.Drawing.Size(109, 28);
            label1.TabIndex = 6;
            label1.Text = StringResolver.DecodeString(-1831810144);
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rtbCelSMinor
            // 
            rtbCelSMinor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            rtbCelSMinor.Dock = System.Windows.Forms.DockStyle.Fill;
            rtbCelSMinor.Font = new System.Drawing.Font(StringResolver.DecodeString(-1831813284), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rtbCelSMinor.Location = new System.Drawing.Point(118, 59);
            rtbCelSMinor.Name = StringResolver.DecodeString(-1831810460);
            rtbCelSMinor.ReadOnly = true;
            rtbCelSMinor.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            rtbCelSMinor.Size = new System.Drawing.Size(107, 22);
            rtbCelSMinor.TabIndex = 11;
            rtbCelSMinor.Text = "";
            // 
            // rtbCelSMajor
            // 
            rtbCelSMajor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            rtbCelSMajor.Dock = System.Windows.Forms.DockStyle.Fill;
            rtbCelSMajor.Font = new System.Drawing.Font(StringResolver.DecodeString(-1831813284), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rtbCelSMajor.Location = new System.Drawing.Point(118, 31);
            rtbCelSMajor.Name = StringResolver.DecodeString(-1831810437);
            rtbCelSMajor.ReadOnly = true;
            rtbCelSMajor.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            rtbCelSMajor.Size = new System.Drawing.Size(107, 22);
            rtbCelSMajor.TabIndex = 10;
            rtbCelSMajor.Text = "";
            // 
            // rtbCelH
            // 
            rtbCelH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            rtbCelH.Dock = System.Windows.Forms.DockStyle.Fill;
            rtbCelH.Font = new System.Drawing.Font(StringResolver.DecodeString(-1831813284), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rtbCelH.Location = new System.Drawing.Point(118, 3);
            rtbCelH.Name = StringResolver.DecodeString(-1831810481);
            rtbCelH.ReadOnly = true;
            rtbCelH.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            rtbCelH.Size = new System.Drawing.Size(107, 22);
            rtbCelH.TabIndex = 9;
            rtbCelH.Text = "";
            // 
            // GeometricInfoUserControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoScroll = true;
            Controls.Add(tableLayoutPanel1);
            Name = StringResolver.DecodeString(-1831810544);
            Size = new System.Drawing.Size(271, 189);
            tableLayoutPanel1.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            groupBox3.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
