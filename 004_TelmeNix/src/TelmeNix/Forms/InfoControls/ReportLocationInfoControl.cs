/*
 * Shows the measurement results of one location for a chosen report in a grid, and reports user
 * edits back through events. The constructor fills a report-number combo box, then calls
 * CreateTable once per result group; each group starts with a read-only header row whose id cell
 * is empty. Entering a row stores its measurement id in _currentMeasId and asks DimensionOnFocus
 * subscribers for a control to show below the grid. Later edits to the result or out-of-range
 * cells raise DimResultChanged or DimOutRngChanged with that id, the location id and the selected
 * report number. _isLoading keeps the combo box from raising ReportNumber_Changed while the
 * constructor runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelmeNix.Data_objects;
using static TelmeNix.Data_objects.Report;
using TelmeNix.Tools;
namespace TelmeNix.Forms.InfoControls
{    
    public class ReportLocationInfoControl : UserControl
    {
        /// <summary>
        /// -1 means no measurement row is current. MeasurementDataTable_RowEnter sets it, and it is
        /// read when a cell edit is reported.
        /// </summary>
        private int _currentMeasId = -1;
        /// <summary>
        /// True only while a constructor fills the controls, so the initial combo box selection
        /// does not raise ReportNumber_Changed.
        /// </summary>
        private bool _isLoading;
        private int _locId;
        private int _locIndex;
        #region Constructor
        /// <summary>
        /// Builds three groups in this order: location, shape and geo results. If reportNum is
        /// outside 1 to reportAmount, IndexOf returns -1 and nothing is selected, so reading
        /// ReportNumber then throws because SelectedItem is null.
        /// </summary>
        public ReportLocationInfoControl(
            ref IEnumerable<DimResult> locMeasResults,
            ref IEnumerable<DimResult> shapeMeasResults,
            ref IEnumerable<DimResult> geoMeasResults,
            int reportNum,
            int reportAmount,
            LocationData ld,
            ShapeData sd)
        {
            InitializeComponent();
            TableToolStrip.Text = IGManager.Strings.GetString("Report", IGManager.Culture);
            CommentCol.HeaderText = IGManager.Strings.GetString("MeasurementComment", IGManager.Culture);
            MeasCol.HeaderText = IGManager.Strings.GetString("Measurement", IGManager.Culture);
            ResultCol.HeaderText = IGManager.Strings.GetString("Result", IGManager.Culture);

            // Set before the report number is selected so that ReportNumCB_SelectedIndexChanged
            // ignores that selection.
            _isLoading = true;
            _locId = ld.ID;
            _locIndex = ld.Index;
            _currentMeasId = -1;

            // For reportAmount 3 the items are "1", "2" and "3", which are matched as strings
            // against reportNum.ToString().
            for (int i = 1; i < reportAmount + 1; i++)
            {
                ReportNumCB.Items.Add(i + String.Empty);
            }
            ReportNumCB.SelectedIndex = ReportNumCB.Items.IndexOf(reportNum.ToString());

            CreateTable(ref locMeasResults, "Locations", ref ld, ref sd);
            CreateTable(ref shapeMeasResults, "Shapes", ref ld, ref sd);
            CreateTable(ref geoMeasResults, "Geos", ref ld, ref sd);

            _isLoading = false;
        }
        /// <summary>
        /// Same as the other constructor but without the location group, so the grid holds only the
        /// shape and geo groups.
        /// </summary>
        public ReportLocationInfoControl(
            ref IEnumerable<DimResult> shapeMeasResults,
            ref IEnumerable<DimResult> geoMeasResults,
            int reportNum,
            int reportAmount,
            LocationData ld,
            ShapeData sd)
        {
            InitializeComponent();
            TableToolStrip.Text = IGManager.Strings.GetString("Report", IGManager.Culture);
            CommentCol.HeaderText = IGManager.Strings.GetString("MeasurementComment", IGManager.Culture);
            MeasCol.HeaderText = IGManager.Strings.GetString("Measurement", IGManager.Culture);
            ResultCol.HeaderText = IGManager.Strings.GetString("Result", IGManager.Culture);

            _isLoading = true;
            _locId = ld.ID;
            _locIndex = ld.Index;
            _currentMeasId = -1;

            for(int i = 1; i < reportAmount + 1; i++)
            {
                ReportNumCB.Items.Add(i + String.Empty);
            }
            ReportNumCB.SelectedIndex = ReportNumCB.Items.IndexOf(reportNum.ToString());

            CreateTable(ref shapeMeasResults, "Shapes", ref ld, ref sd);
            CreateTable(ref geoMeasResults, "Geos", ref ld, ref sd);

            _isLoading = false;
        }
        #endregion

        /// <summary>
        /// Measurement id of the row last entered, or -1 when no row has been entered yet or the
        /// entered row was a header row.
        /// </summary>
        public int CurrentMId => _currentMeasId;
        public int LocationId => _locId;
        public int LocationIndex => _locIndex;
        /// <summary>
        /// Read from the combo box each time, so it reflects the user's current choice rather than
        /// the constructor's reportNum.
        /// </summary>
        public int ReportNumber => int.Parse(ReportNumCB.SelectedItem.ToString());

        #region OnFocus

        public event GeneralEventHandler DimensionOnFocus;
        /// <summary>
        /// Returns whatever the DimensionOnFocus handler returns, or null when there is no
        /// subscriber. With several subscribers, the multicast delegate yields the last one's
        /// result.
        /// </summary>
        private object OnFocus(object sender)
        {
            return DimensionOnFocus?.Invoke(sender);
        }

        #endregion

        #region OutOfRangeChanged

        public event ReportDimensionEventHandler DimOutRngChanged;

        private void OnOutOfRngChanged(
            object sender,
            int mid,
            int locid, 
            int reportNum, 
            double measResult, 
            bool newOut)
        {
            DimOutRngChanged?.Invoke(sender, mid, locid, reportNum, measResult, newOut);
        }
        #endregion

        #region ValueChanged

        public event ReportDimensionEventHandler DimResultChanged;

        private void OnResultChanged(
            object sender,
            int mid,
            int locid,
            int reportNum,
            double measResult,
            bool newOut)
        {
            DimResultChanged?.Invoke(sender, mid, locid, reportNum, measResult, newOut);
        }
        #endregion

        /// <summary>
        /// Raised with this control as sender when the user picks another report, and never during
        /// construction.
        /// </summary>
        public event EventHandler ReportNumber_Changed;
        private void OnChanged(object sender, EventArgs e)
        {
            ReportNumber_Changed?.Invoke(this, e);
        }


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
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ControlTLP = new System.Windows.Forms.TableLayoutPanel();
            this.TableStrip = new System.Windows.Forms.ToolStrip();
            this.TableToolStrip = new System.Windows.Forms.ToolStripLabel();
            this.ReportNumCB = new System.Windows.Forms.ToolStripComboBox();
            this.MeasurementDataTable = new System.Windows.Forms.DataGridView();
            this.MeasIdCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MeasCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CommentCol = new DescriptionColumn();
            this.idMeasurement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.measNameElement = new DescriptionColumn();
            this.ResultCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isOutOfRange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LongNameToolTip = new OwnerDrawToolTip();
            this.DataToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.ControlTLP.SuspendLayout();
            this.TableStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MeasurementDataTable)).BeginInit();
            this.SuspendLayout();
            // 
            // ControlTLP
            // 
            this.ControlTLP.ColumnCount = 1;
            this.ControlTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ControlTLP.Controls.Add(this.TableStrip, 0, 0);
            this.ControlTLP.Controls.Add(this.MeasurementDataTable, 0, 1);
            this.ControlTLP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlTLP.Location = new System.Drawing.Point(0, 0);
            this.ControlTLP.Name = "ControlTLP";
            this.ControlTLP.RowCount = 3;
            this.ControlTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ControlTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.ControlTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ControlTLP.Size = new System.Drawing.Size(310, 404);
            this.ControlTLP.TabIndex = 1;
            // 
            // TableStrip
            // 
            this.TableStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.TableStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TableToolStrip,
            this.ReportNumCB});
            this.TableStrip.Location = new System.Drawing.Point(0, 0);
            this.TableStrip.Name = "TableStrip";
            this.TableStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.TableStrip.Size = new System.Drawing.Size(310, 25);
            this.TableStrip.TabIndex = 0;
            // 
            // TableToolStrip
            // 
            this.TableToolStrip.Name = "TableToolStrip";
            this.TableToolStrip.Size = new System.Drawing.Size(72, 22);
            this.TableToolStrip.Text = "Report:";
            // 
            // ReportNumCB
            // 
            this.ReportNumCB.Name = "ReportNumCB";
            this.ReportNumCB.Size = new System.Drawing.Size(121, 25);
            this.ReportNumCB.SelectedIndexChanged += new System.EventHandler(this.ReportNumCB_SelectedIndexChanged);
            // 
            // MeasurementDataTable
            // 
            this.MeasurementDataTable.AllowUserToAddRows = false;
            this.MeasurementDataTable.AllowUserToDeleteRows = false;
            this.MeasurementDataTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MeasurementDataTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MeasIdCol,
            this.CommentCol,
            this.MeasCol,
            this.ResultCol});
            this.MeasurementDataTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MeasurementDataTable.Location = new System.Drawing.Point(3, 33);
            this.MeasurementDataTable.Name = "MeasurementDataTable";
            this.MeasurementDataTable.RowHeadersVisible = false;
            this.MeasurementDataTable.ShowCellToolTips = false;
            this.MeasurementDataTable.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.MeasurementDataTable_RowEnter);
            this.MeasurementDataTable.Size = new System.Drawing.Size(304, 244);
            this.MeasurementDataTable.TabIndex = 1;
            this.MeasurementDataTable.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.MeasurementDataTable_CellEndEdit);
            this.MeasurementDataTable.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.MeasurementDataTable_CellMouseEnter);
            this.MeasurementDataTable.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.MeasurementDataTable_CellMouseLeave);
            // 
            // MeasIdCol
            // 
            this.MeasIdCol.HeaderText = "Measurement Id";
            this.MeasIdCol.Name = "MeasIdCol";
            this.MeasIdCol.ReadOnly = true;
            this.MeasIdCol.Visible = false;
            this.MeasIdCol.Width = 50;
            // 
            // MeasCol
            // 
            dataGridViewCellStyle1.NullValue = null;
            this.MeasCol.DefaultCellStyle = dataGridViewCellStyle1;
            this.MeasCol.HeaderText = "Comments";
            this.MeasCol.Name = "MeasCol";
            this.MeasCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MeasCol.Width = 90;
            // 
            // CommentCol
            // 
            this.CommentCol.HeaderText = "Measurement";
            this.CommentCol.Name = "CommentCol";
            this.CommentCol.ReadOnly = true;
            this.CommentCol.Width = 140;
            // 
            // idMeasurement
            // 
            this.idMeasurement.HeaderText = "Measurement Id";
            this.idMeasurement.Name = "idMeasurement";
            this.idMeasurement.ReadOnly = true;
            this.idMeasurement.Width = 50;
            // 
            // measNameElement
            // 
            this.measNameElement.HeaderText = "Measurement";
            this.measNameElement.Name = "measNameElement";
            this.measNameElement.ReadOnly = true;
            this.measNameElement.Width = 140;
            // 
            // ResultCol
            // 
            this.ResultCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ResultCol.HeaderText = "Result";
            this.ResultCol.Name = "ResultCol";
            this.ResultCol.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ResultCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // isOutOfRange
            // 
            dataGridViewCellStyle2.Format = "P2";
            dataGridViewCellStyle2.NullValue = null;
            this.isOutOfRange.DefaultCellStyle = dataGridViewCellStyle2;
            this.isOutOfRange.HeaderText = "Comments";
            this.isOutOfRange.Name = "isOutOfRange";
            this.isOutOfRange.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.isOutOfRange.Width = 90;
            // 
            // LongNameToolTip
            // 
            this.LongNameToolTip.OwnerDraw = true;
            // 
            // ReportLocationInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ControlTLP);
            this.Name = "ReportLocationInfoControl";
            this.Size = new System.Drawing.Size(310, 404);
            this.ControlTLP.ResumeLayout(false);
            this.ControlTLP.PerformLayout();
            this.TableStrip.ResumeLayout(false);
            this.TableStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MeasurementDataTable)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Row 0 holds the tool strip and row 1 holds the grid at a fixed 250 pixels. Row 2 holds
        /// the control returned by DimensionOnFocus, which fills the remaining height.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel ControlTLP;
        private System.Windows.Forms.ToolStrip TableStrip;
        private System.Windows.Forms.ToolStripLabel TableToolStrip;
        private System.Windows.Forms.ToolStripComboBox ReportNumCB;
        private System.Windows.Forms.DataGridView MeasurementDataTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn MeasIdCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn MeasCol;
        private DescriptionColumn CommentCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn idMeasurement;
        private DescriptionColumn measNameElement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ResultCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn isOutOfRange;
        private OwnerDrawToolTip LongNameToolTip;
        private System.Windows.Forms.ToolTip DataToolTip;

        #endregion

        /// <summary>
        /// As CreateTable fills them, column 2 holds the numeric result and column 3 holds the
        /// out-of-range check box. Both branches send _currentMeasId, which was set when the row
        /// was entered, and the report number currently selected in the combo box.
        /// </summary>
        private void MeasurementDataTable_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            const int rResultCol = 2;
            const int rIsOutCol = 3;
            switch (e.ColumnIndex)
            {
                case rResultCol:
                {
                    // Parses both cells of the edited row; a value that is empty or not
                    // numeric is not reported.
                    double rValue;
                    if (!double.TryParse(string.Concat(MeasurementDataTable[rResultCol, e.RowIndex].Value), out rValue))
                    {
                        break;
                    }
                    // bool.Parse reads the check box value as text, such as "True". Header rows
                    // are read-only in both cells, so only measurement rows reach this point.
                    bool rIout = bool.Parse(MeasurementDataTable[rIsOutCol, e.RowIndex].Value.ToString());

                    OnResultChanged(this, _currentMeasId, _locId, ReportNumber, rValue, rIout);
                }
                    break;
                case rIsOutCol:
                {
                    // A result that is empty or not numeric is passed on as 0.
                    double rValue;
                    double.TryParse(string.Concat(MeasurementDataTable[rResultCol, e.RowIndex].Value), out rValue);
                    bool rIout = bool.Parse(MeasurementDataTable[rIsOutCol, e.RowIndex].Value.ToString());

                    OnOutOfRngChanged(this, _currentMeasId, _locId, ReportNumber, rValue, rIout);
                }
                    break;
            }
        }

        
        #region rows' subsection drawing
        /// <summary>
        /// Swaps the detail control below the grid. Any control already at cell (0, 2) of
        /// ControlTLP is removed first, so at most one is shown. Header rows have an empty id, so
        /// parsing fails, _currentMeasId becomes -1 and no new control is added.
        /// </summary>
        private void MeasurementDataTable_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            const int rColIndex = 0;
            const int rRowIndex = 2;
            Control ctrC = ControlTLP.GetControlFromPosition(rColIndex, rRowIndex);
            if (ctrC != null)
            {
                ControlTLP.Controls.Remove(ctrC);
            }

            if (!int.TryParse(MeasurementDataTable[0, e.RowIndex].Value.ToString(), out _currentMeasId))
            {
                _currentMeasId = -1;
                return;
            }

            // Subscribers return the control to show for the measurement now in _currentMeasId.
            // The result is cast to Control, so any non-null return must be a Control.
            Control c = (Control)OnFocus(this);
            if (c != null)
            {
                ControlTLP.Controls.Add(c, rColIndex, rRowIndex);
                c.Dock = DockStyle.Fill;
            }
        }
        #endregion

        /// <summary>
        /// Appends one group. It starts with a header row that has an empty id, tableName in column
        /// 1 and read-only cells in columns 2 and 3. Then it adds one row per result with its id,
        /// balloon name, result value and out-of-range flag.
        /// </summary>
        private void CreateTable(
            ref IEnumerable<DimResult> measResults,
            string tableName,
            ref LocationData ld,
            ref ShapeData sd)
        {
            int index = MeasurementDataTable.Rows.Add();
            MeasurementDataTable[0, index].Value = string.Empty;
            MeasurementDataTable[1, index].Value = tableName;
            MeasurementDataTable[2, index] = new DataGridViewTextBoxCell();
            MeasurementDataTable[2, index].ReadOnly = true;
            MeasurementDataTable[3, index].ReadOnly = true;
            foreach (var dimResult in measResults)
            {
                index = MeasurementDataTable.Rows.Add();
                MeasurementDataTable[0, index].Value = dimResult.mid;
                int tempSubIGDataId = -1;
                // The id is looked up in the shape data first and in the location data only when
                // that lookup returns null. tempSubIGDataId stays -1 unless a lookup sets it.
                MeasurmentData m = sd.FindById(dimResult.mid, ref tempSubIGDataId) ?? ld.FindById(dimResult.mid, ref tempSubIGDataId);
                // -(tempSubIGDataId + 1) maps -1 to 0 and, for example, 2 to -3.
                MeasurementDataTable[1, index].Value = ((DimentionObject)m).GetBalloonName(-(tempSubIGDataId + 1));
                MeasurementDataTable[2, index].Value = dimResult.result;
                // Column 3 of a result row is replaced by a check box cell; the header row keeps a
                // plain read-only cell.
                MeasurementDataTable[3, index] = new DataGridViewCheckBoxCell();
                MeasurementDataTable[3, index].Value = dimResult.outOfRange;
            }
        }

        private void ReportNumCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(!_isLoading)
            {
                OnChanged(this, e);
            }
        }

        /// <summary>
        /// Shows the cell's text as a tooltip at the cell's bottom-right corner for 5000 ms. Column
        /// 1 uses the owner-drawn tooltip and the other columns use the plain one. Header cells
        /// (row -1) are skipped, and the grid's own cell tooltips are off so the two do not
        /// overlap.
        /// </summary>
        private void MeasurementDataTable_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if(e.RowIndex < 0)
            {
                return;
            }
            string toolTip = string.Concat(MeasurementDataTable[e.ColumnIndex, e.RowIndex].Value);
            System.Drawing.Rectangle rect = dgv.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            if(e.ColumnIndex == 1)
            {
                LongNameToolTip.Show(toolTip, dgv, rect.X + rect.Size.Width, rect.Y + rect.Size.Height, 5000);
            }
            else
            {
                DataToolTip.Show(toolTip, dgv, rect.X + rect.Size.Width, rect.Y + rect.Size.Height, 5000);
            }

        }

        /// <summary>
        /// Hides the same tooltip that CellMouseEnter chose for this column.
        /// </summary>
        private void MeasurementDataTable_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if(e.RowIndex < 0)
            {
                return;
            }
            if(e.ColumnIndex == 1)
            {
                LongNameToolTip.Hide(MeasurementDataTable);
            }
            else
            {
                DataToolTip.Hide(MeasurementDataTable);
            }
        }
    }
}
