namespace TelmeNix.Controls.InfoControls
{
    partial class ReportLocationInfoControl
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.reportNumLbl = new System.Windows.Forms.ToolStripLabel();
            this.reportNumCmb = new System.Windows.Forms.ToolStripComboBox();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.ColumnmId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.STagDescLoc = new TelmeNix.AutoResizeColumn();
            this.ltTempT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TolDescLoc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.STagDesc = new TelmeNix.AutoResizeColumn();
            this.ltMeasT = new System.Windows.Forms.DataGridViewTextBoxColumn();

            this.tlpMain.SuspendLayout();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.toolStrip, 0, 0);
            this.tlpMain.Controls.Add(this.dataGridView, 0, 1);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tableLayoutPanelMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(310, 404);
            this.tlpMain.TabIndex = 1;
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reportNumLbl,
            this.reportNumCmb});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip.Size = new System.Drawing.Size(310, 27);
            this.toolStrip.TabIndex = 0;
            // 
            // lblReportNum
            // 
            this.reportNumLbl.Name = "lblReportNum";
            this.reportNumLbl.Size = new System.Drawing.Size(100, 24);
            this.reportNumLbl.Text = "Report Number:";
            // 
            // cmbReports
            // 
            this.reportNumCmb.Name = "cmbReports";
            this.reportNumCmb.Size = new System.Drawing.Size(121, 27);
            this.reportNumCmb.SelectedIndexChanged += new System.EventHandler(this.cmbLocationReports_SelectedIndexChanged);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnmId,
            this.STagDescLoc,
            this.ltTempT,
            this.TolDescLoc});
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(3, 33);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.Size = new System.Drawing.Size(304, 244);
            this.dataGridView.TabIndex = 1;
            this.dataGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewEnter);
            this.dataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewLocationMeasures_CellEndEdit);
            // 
            // ColumnmId
            // 
            this.ColumnmId.HeaderText = "mId";
            this.ColumnmId.Name = "ColumnmId";
            this.ColumnmId.ReadOnly = true;
            this.ColumnmId.Visible = false;
            this.ColumnmId.Width = 50;
            // 
            // STagDescLoc
            // 
            this.STagDescLoc.HeaderText = "Shape Tag";
            this.STagDescLoc.Name = "STagDescLoc";
            this.STagDescLoc.ReadOnly = true;
            this.STagDescLoc.Width = 140;
            // 
            // ltTempT
            // 
            dataGridViewCellStyle1.NullValue = null;
            this.ltTempT.DefaultCellStyle = dataGridViewCellStyle1;
            this.ltTempT.HeaderText = "Required";
            this.ltTempT.Name = "ltTempT";
            this.ltTempT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ltTempT.Width = 90;
            // 
            // TolDescLoc
            // 
            this.TolDescLoc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.TolDescLoc.HeaderText = "Tolerance Tag";
            this.TolDescLoc.Name = "TolDescLoc";
            this.TolDescLoc.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.TolDescLoc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // mIdColumn
            // 
            this.mIdColumn.HeaderText = "mId";
            this.mIdColumn.Name = "mIdColumn";
            this.mIdColumn.ReadOnly = true;
            this.mIdColumn.Width = 50;
            // 
            // STagDesc
            // 
            this.STagDesc.HeaderText = "Shape Tag";
            this.STagDesc.Name = "STagDesc";
            this.STagDesc.ReadOnly = true;
            this.STagDesc.Width = 140;
            // 
            // ltMeasT
            // 
            dataGridViewCellStyle2.Format = "N2";
            dataGridViewCellStyle2.NullValue = "############";
            this.ltMeasT.DefaultCellStyle = dataGridViewCellStyle2;
            this.ltMeasT.HeaderText = "Required";
            this.ltMeasT.Name = "ltMeasT";
            this.ltMeasT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ltMeasT.Width = 90;
            // 
            // ReportLocationInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.Name = "ReportLocationInfoControl";
            this.Size = new System.Drawing.Size(310, 404);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridViewTextBoxColumn TolDescLoc;
        private System.Windows.Forms.DataGridViewTextBoxColumn ltTempT;
        private System.Windows.Forms.DataGridViewTextBoxColumn ltMeasT;
        private AutoResizeColumn STagDescLoc;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnmId;
        private System.Windows.Forms.DataGridViewTextBoxColumn mIdColumn;
        private AutoResizeColumn STagDesc;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripLabel reportNumLbl;
        private System.Windows.Forms.ToolStripComboBox reportNumCmb;

    }
}
