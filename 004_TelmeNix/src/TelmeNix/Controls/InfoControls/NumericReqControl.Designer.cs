namespace TelmeNix.Controls.InfoControls
{
    partial class NumericReqControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tooltips_gbx = new System.Windows.Forms.GroupBox();
            this.tlpTolerance = new System.Windows.Forms.TableLayoutPanel();
            this.lbl2D_Tx = new System.Windows.Forms.Label();
            this.nudValue = new System.Windows.Forms.NumericUpDown();
            this.lbl2D_Ty = new System.Windows.Forms.Label();
            this.lbl2D_Tx2 = new System.Windows.Forms.Label();
            this.maxTol_Up = new System.Windows.Forms.NumericUpDown();
            this.minTol_Up = new System.Windows.Forms.NumericUpDown();
            this.dgvTolStringList = new System.Windows.Forms.DataGridView();
            this.TempC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Tolerance = new TelmeNix.AutoResizeColumn();
            this.tooltips_gbx.SuspendLayout();
            this.tlpTolerance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxTol_Up)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minTol_Up)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTolStringList)).BeginInit();
            this.SuspendLayout();
            // 
            // tooltips_gbx
            // 
            this.tooltips_gbx.Controls.Add(this.tlpTolerance);
            this.tooltips_gbx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tooltips_gbx.Location = new System.Drawing.Point(0, 0);
            this.tooltips_gbx.Margin = new System.Windows.Forms.Padding(0);
            this.tooltips_gbx.Name = "tooltips_gbx";
            this.tooltips_gbx.Size = new System.Drawing.Size(252, 200);
            this.tooltips_gbx.TabIndex = 0;
            this.tooltips_gbx.TabStop = false;
            // 
            // tlpTolerance
            // 
            this.tlpTolerance.ColumnCount = 2;
            this.tlpTolerance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tlpTolerance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTolerance.Controls.Add(this.lbl2D_Tx, 0, 0);
            this.tlpTolerance.Controls.Add(this.nudValue, 1, 0);
            this.tlpTolerance.Controls.Add(this.lbl2D_Ty, 0, 1);
            this.tlpTolerance.Controls.Add(this.lbl2D_Tx2, 0, 2);
            this.tlpTolerance.Controls.Add(this.maxTol_Up, 1, 1);
            this.tlpTolerance.Controls.Add(this.minTol_Up, 1, 2);
            this.tlpTolerance.Controls.Add(this.dgvTolStringList, 0, 3);
            this.tlpTolerance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTolerance.Location = new System.Drawing.Point(3, 16);
            this.tlpTolerance.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTolerance.Name = "tlpTolerance";
            this.tlpTolerance.RowCount = 4;
            this.tlpTolerance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpTolerance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpTolerance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpTolerance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTolerance.Size = new System.Drawing.Size(246, 181);
            this.tlpTolerance.TabIndex = 0;
            // 
            // lbl2D_Tx
            // 
            this.lbl2D_Tx.AutoSize = true;
            this.lbl2D_Tx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl2D_Tx.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lbl2D_Tx.Location = new System.Drawing.Point(3, 0);
            this.lbl2D_Tx.Name = "lbl2D_Tx";
            this.lbl2D_Tx.Size = new System.Drawing.Size(104, 25);
            this.lbl2D_Tx.TabIndex = 0;
            this.lbl2D_Tx.Text = "Value:";
            this.lbl2D_Tx.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudValue
            // 
            this.nudValue.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nudValue.DecimalPlaces = 2;
            this.nudValue.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.nudValue.Location = new System.Drawing.Point(113, 3);
            this.nudValue.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudValue.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.nudValue.Name = "nudValue";
            this.nudValue.Size = new System.Drawing.Size(130, 20);
            this.nudValue.TabIndex = 3;
            this.nudValue.ThousandsSeparator = true;
            this.nudValue.Validated += new System.EventHandler(this.nudValue_Validated);
            // 
            // lbl2D_Ty
            // 
            this.lbl2D_Ty.AutoSize = true;
            this.lbl2D_Ty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl2D_Ty.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lbl2D_Ty.Location = new System.Drawing.Point(3, 25);
            this.lbl2D_Ty.Name = "lbl2D_Ty";
            this.lbl2D_Ty.Size = new System.Drawing.Size(104, 25);
            this.lbl2D_Ty.TabIndex = 2;
            this.lbl2D_Ty.Text = "Return tolerance:";
            this.lbl2D_Ty.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl2D_Tx2
            // 
            this.lbl2D_Tx2.AutoSize = true;
            this.lbl2D_Tx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl2D_Tx2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lbl2D_Tx2.Location = new System.Drawing.Point(3, 50);
            this.lbl2D_Tx2.Name = "lbl2D_Tx2";
            this.lbl2D_Tx2.Size = new System.Drawing.Size(104, 25);
            this.lbl2D_Tx2.TabIndex = 1;
            this.lbl2D_Tx2.Text = "Forward tolerance:";
            this.lbl2D_Tx2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // maxTol_Up
            // 
            this.maxTol_Up.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.maxTol_Up.DecimalPlaces = 2;
            this.maxTol_Up.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.maxTol_Up.Location = new System.Drawing.Point(113, 28);
            this.maxTol_Up.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.maxTol_Up.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.maxTol_Up.Name = "maxTol_Up";
            this.maxTol_Up.Size = new System.Drawing.Size(130, 20);
            this.maxTol_Up.TabIndex = 5;
            this.maxTol_Up.ThousandsSeparator = true;
            this.maxTol_Up.Validating += new System.ComponentModel.CancelEventHandler(this.maxTol_Up_Validating);
            // 
            // minTol_Up
            // 
            this.minTol_Up.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.minTol_Up.DecimalPlaces = 2;
            this.minTol_Up.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.minTol_Up.Location = new System.Drawing.Point(113, 53);
            this.minTol_Up.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.minTol_Up.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.minTol_Up.Name = "minTol_Up";
            this.minTol_Up.Size = new System.Drawing.Size(130, 20);
            this.minTol_Up.TabIndex = 4;
            this.minTol_Up.ThousandsSeparator = true;
            this.minTol_Up.Validated += new System.EventHandler(this.minTol_Up_Validated);
            // 
            // dgvTolStringList
            // 
            this.dgvTolStringList.AllowUserToAddRows = false;
            this.dgvTolStringList.AllowUserToDeleteRows = false;
            this.dgvTolStringList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTolStringList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TempC,
            this.Tolerance});
            this.tlpTolerance.SetColumnSpan(this.dgvTolStringList, 2);
            this.dgvTolStringList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTolStringList.Location = new System.Drawing.Point(3, 78);
            this.dgvTolStringList.Name = "dgvTolStringList";
            this.dgvTolStringList.ReadOnly = true;
            this.dgvTolStringList.RowHeadersVisible = false;
            this.dgvTolStringList.Size = new System.Drawing.Size(240, 100);
            this.dgvTolStringList.TabIndex = 6;
            // 
            // TempC
            // 
            this.TempC.HeaderText = "#";
            this.TempC.Name = "TempC";
            this.TempC.ReadOnly = true;
            this.TempC.Width = 40;
            // 
            // Tolerance
            // 
            this.Tolerance.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Tolerance.HeaderText = "Tolerance";
            this.Tolerance.Name = "Tolerance";
            this.Tolerance.ReadOnly = true;
            // 
            // NumericReqControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tooltips_gbx);
            this.Name = "NumericReqControl";
            this.Size = new System.Drawing.Size(252, 200);
            this.tooltips_gbx.ResumeLayout(false);
            this.tlpTolerance.ResumeLayout(false);
            this.tlpTolerance.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxTol_Up)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minTol_Up)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTolStringList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox tooltips_gbx;
        private System.Windows.Forms.Label lbl2D_Tx;
        private System.Windows.Forms.Label lbl2D_Ty;
        private System.Windows.Forms.Label lbl2D_Tx2;
        private System.Windows.Forms.NumericUpDown minTol_Up;
        private System.Windows.Forms.NumericUpDown maxTol_Up;
        private System.Windows.Forms.NumericUpDown nudValue;
        private System.Windows.Forms.TableLayoutPanel tlpTolerance;
        private System.Windows.Forms.DataGridView dgvTolStringList;
        private System.Windows.Forms.DataGridViewTextBoxColumn TempC;
        private AutoResizeColumn Tolerance;

    }
}
