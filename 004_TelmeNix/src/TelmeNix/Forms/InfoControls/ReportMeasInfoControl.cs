/*
 * Shows one measurement's result and out-of-range flag for a chosen report, with the measurement's
 * own detail grid below, and relays user changes as events. The constructor localizes the labels,
 * then calls SetToolTip, which fills every control while _isLoading is true so that no change
 * handler raises an event during setup. After setup, ReportNumber_Changed, IsInRange_Checked and
 * ResultHadChanged each fire with this control as sender. Subscribers read the new values back
 * through ReportNum, IsOutOfRange and Result.
 */
using System;
using System.Windows.Forms;
using TelmeNix.Data_objects;
using TelmeNix.Tools;
namespace TelmeNix.Forms.InfoControls
{
    public class ReportMeasInfoControl : UserControl
    {
        private int _mId;
        private OwnerDrawToolTip mLongNameToolTip;
        private ToolTip mToolTip;
        /// <summary>
        /// True only inside SetToolTip; all three change handlers check it before raising their
        /// events.
        /// </summary>
        private bool _isLoading;
        private System.ComponentModel.IContainer components;
        private GroupBox ErrorGroupBox;
        private TableLayoutPanel ErrorTLP;
        private TableLayoutPanel TableLayout;
        private ToolStripComboBox ReportNumCB;
        private ToolStripLabel TableToolStrip;
        private ToolStrip TableStrip;
        private CheckBox OutOfRangeCB;
        private Label ResultLabel;
        private NumericUpDown ResultValueNUD;
        
        public ReportMeasInfoControl(
            double result, 
            bool isOutRange, 
            int reportNum,
            int reportAmount,
            MeasurmentData md)
        {
            
            InitializeComponent();
            TableToolStrip.Text = IGManager.Strings.GetString("Report", IGManager.Culture);
            ErrorGroupBox.Text = IGManager.Strings.GetString("ErrorGB", IGManager.Culture);
            ResultLabel.Text = IGManager.Strings.GetString("Result", IGManager.Culture);
            OutOfRangeCB.Text = IGManager.Strings.GetString("OutOfRange", IGManager.Culture);


            SetToolTip(result, isOutRange, reportNum, reportAmount, md);
        }
        public bool IsOutOfRange { get { return OutOfRangeCB.Checked; } }
        public int MId { get { return _mId; } }
        /// <summary>
        /// Throws when no item is selected, which happens when reportNum was outside 1 to
        /// reportAmount.
        /// </summary>
        public int ReportNum { get { return int.Parse(ReportNumCB.SelectedItem.ToString()); } }
        /// <summary>
        /// Converts the decimal control value back to double; for example, a displayed 1.250 gives
        /// 1.25.
        /// </summary>
        public double Result { get { return Convert.ToDouble(ResultValueNUD.Value); } }
        
        #region Interface
            
        /// <summary>
        /// Adds the grid from md.CreateInfoGrid to row 2 of TableLayout, where it is read-only and
        /// fills the remaining height, and hooks its cell events to the tooltip handlers.
        /// NumericUpDown rejects values outside its Minimum and Maximum, so a result beyond the
        /// range set in InitializeComponent makes the assignment to ResultValueNUD.Value throw.
        /// </summary>
        private void SetToolTip(double result, bool isOutRange, int reportNum, int reportAmount, MeasurmentData md)
         {
             _isLoading = true;

                _mId = md.ID;
                var measDetailsTable = md.CreateInfoGrid();
                measDetailsTable.CellMouseEnter += MeasurementElementsTable_CellMouseEnter;
                measDetailsTable.CellMouseLeave += MeasurementElementsTable_CellMouseLeave;
                measDetailsTable.ShowCellToolTips = false;
                TableLayout.Controls.Add(measDetailsTable, 0, 2);
                measDetailsTable.Dock = DockStyle.Fill;
                measDetailsTable.ScrollBars = ScrollBars.Both;
                measDetailsTable.ReadOnly = true;
                for (int i = 1; i < reportAmount + 1; i++)
                {
                    ReportNumCB.Items.Add(i + string.Empty);
                }
                ReportNumCB.SelectedIndex = ReportNumCB.Items.IndexOf(reportNum.ToString());

                ResultValueNUD.DecimalPlaces = GlobalFunctions.GetDecimalPlaces(result);
                ResultValueNUD.Value = Convert.ToDecimal(result);
                OutOfRangeCB.Checked = isOutRange;

            _isLoading = false;
        }
        
        #region MeasurementElementsTable

        /// <summary>
        /// Uses the owner-drawn tooltip only for RTF text in column 1. Everything else, including
        /// plain text in column 1, goes to the standard tooltip, which appears at the cell's
        /// bottom-right corner for 5000 ms.
        /// </summary>
        private void MeasurementElementsTable_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            DataGridView dgv = (DataGridView)sender;

            string toolTip = string.Concat(dgv[e.ColumnIndex, e.RowIndex].Value);
            System.Drawing.Rectangle rect = dgv.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            if ((e.ColumnIndex == 1) && (RtfHelpers.IsRtfText(toolTip)))
            {
                mLongNameToolTip.Show(toolTip, dgv, rect.X + rect.Size.Width, rect.Y + rect.Size.Height, 5000);
            }
            else
            {
                mToolTip.Show(toolTip, dgv, rect.X + rect.Size.Width, rect.Y + rect.Size.Height, 5000);
            }
        }

        /// <summary>
        /// Repeats the column and RTF test on the cell's value, so the tooltip it hides is the one
        /// CellMouseEnter showed.
        /// </summary>
        private void MeasurementElementsTable_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            DataGridView dgv = (DataGridView)sender;

            var toolTip = string.Concat(dgv[e.ColumnIndex, e.RowIndex].Value);
            if ((e.ColumnIndex == 1) && (RtfHelpers.IsRtfText(toolTip)))
            {
                mLongNameToolTip.Hide(dgv);
            }
            else
            {
                mToolTip.Hide(dgv);
            }
        }

        #endregion

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.TableStrip = new System.Windows.Forms.ToolStrip();
            this.TableToolStrip = new System.Windows.Forms.ToolStripLabel();
            this.ReportNumCB = new System.Windows.Forms.ToolStripComboBox();
            this.ErrorGroupBox = new System.Windows.Forms.GroupBox();
            this.ErrorTLP = new System.Windows.Forms.TableLayoutPanel();
            this.ResultLabel = new System.Windows.Forms.Label();
            this.ResultValueNUD = new System.Windows.Forms.NumericUpDown();
            this.OutOfRangeCB = new System.Windows.Forms.CheckBox();
            this.mLongNameToolTip = new OwnerDrawToolTip();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.TableLayout.SuspendLayout();
            this.TableStrip.SuspendLayout();
            this.ErrorGroupBox.SuspendLayout();
            this.ErrorTLP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ResultValueNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // TableLayout
            // 
            this.TableLayout.ColumnCount = 1;
            this.TableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayout.Controls.Add(this.TableStrip, 0, 0);
            this.TableLayout.Controls.Add(this.ErrorGroupBox, 0, 1);
            this.TableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayout.Location = new System.Drawing.Point(0, 0);
            this.TableLayout.Name = "ControlTLP";
            this.TableLayout.RowCount = 3;
            this.TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayout.Size = new System.Drawing.Size(296, 370);
            this.TableLayout.TabIndex = 0;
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
            this.TableStrip.Size = new System.Drawing.Size(296, 25);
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
            // ErrorGroupBox
            // 
            this.ErrorGroupBox.Controls.Add(this.ErrorTLP);
            this.ErrorGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ErrorGroupBox.Location = new System.Drawing.Point(3, 33);
            this.ErrorGroupBox.Name = "ErrorGroupBox";
            this.ErrorGroupBox.Size = new System.Drawing.Size(290, 64);
            this.ErrorGroupBox.TabIndex = 1;
            this.ErrorGroupBox.TabStop = false;
            this.ErrorGroupBox.Text = "Error";
            // 
            // ErrorTLP
            // 
            this.ErrorTLP.ColumnCount = 2;
            this.ErrorTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.ErrorTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ErrorTLP.Controls.Add(this.ResultLabel, 0, 0);
            this.ErrorTLP.Controls.Add(this.ResultValueNUD, 1, 0);
            this.ErrorTLP.Controls.Add(this.OutOfRangeCB, 1, 1);
            this.ErrorTLP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ErrorTLP.Location = new System.Drawing.Point(3, 16);
            this.ErrorTLP.Name = "ErrorTLP";
            this.ErrorTLP.RowCount = 2;
            this.ErrorTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ErrorTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ErrorTLP.Size = new System.Drawing.Size(284, 45);
            this.ErrorTLP.TabIndex = 0;
            // 
            // ResultLabel
            // 
            this.ResultLabel.AutoSize = true;
            this.ResultLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ResultLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ResultLabel.Location = new System.Drawing.Point(3, 0);
            this.ResultLabel.Name = "ResultLabel";
            this.ResultLabel.Size = new System.Drawing.Size(94, 22);
            this.ResultLabel.TabIndex = 0;
            this.ResultLabel.Text = "Comments";
            this.ResultLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ResultValueNUD
            // 
            this.ResultValueNUD.DecimalPlaces = 3;
            this.ResultValueNUD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ResultValueNUD.Location = new System.Drawing.Point(103, 3);
            this.ResultValueNUD.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.ResultValueNUD.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
            this.ResultValueNUD.Name = "ResultValueNUD";
            this.ResultValueNUD.Size = new System.Drawing.Size(178, 20);
            this.ResultValueNUD.TabIndex = 3;
            this.ResultValueNUD.Validated += new System.EventHandler(this.ResultValueNUD_Validated);
            // 
            // OutOfRangeCB
            // 
            this.OutOfRangeCB.AutoSize = true;
            this.OutOfRangeCB.Location = new System.Drawing.Point(103, 25);
            this.OutOfRangeCB.Name = "OutOfRangeCB";
            this.OutOfRangeCB.Size = new System.Drawing.Size(85, 17);
            this.OutOfRangeCB.TabIndex = 4;
            this.OutOfRangeCB.Text = "Out of range";
            this.OutOfRangeCB.UseVisualStyleBackColor = true;
            this.OutOfRangeCB.CheckedChanged += new System.EventHandler(this.OutOfRangeCB_CheckedChanged);
            // 
            // mLongNameToolTip
            // 
            this.mLongNameToolTip.OwnerDraw = true;
            // 
            // ReportMeasInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TableLayout);
            this.Name = "ReportMeasInfoControl";
            this.Size = new System.Drawing.Size(296, 370);
            this.TableLayout.ResumeLayout(false);
            this.TableLayout.PerformLayout();
            this.TableStrip.ResumeLayout(false);
            this.TableStrip.PerformLayout();
            this.ErrorGroupBox.ResumeLayout(false);
            this.ErrorTLP.ResumeLayout(false);
            this.ErrorTLP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ResultValueNUD)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Evets
        /// <summary>
        /// Raised whenever the out-of-range check box changes in either direction; read
        /// IsOutOfRange for the new state.
        /// </summary>
        public event EventHandler IsInRange_Checked;
        private void OnIsInRangeChecked(object sender, EventArgs e)
        {
            IsInRange_Checked?.Invoke(sender, e);
        }

        public event EventHandler ReportNumber_Changed;

        private void OnReportNumberChanged(object sender, EventArgs e)
        {
            ReportNumber_Changed?.Invoke(this, e);
        }

        public event EventHandler ResultHadChanged;

        private void OnResultChanged(object sender, EventArgs e)
        {
            ResultHadChanged?.Invoke(sender, e);
        }
        #endregion

        private void ReportNumCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isLoading == false)
            {
                OnReportNumberChanged(this, e);
            }
        }

        private void OutOfRangeCB_CheckedChanged(object sender, EventArgs e)
        {
            if (_isLoading == false)
            {
                OnIsInRangeChecked(this, e);
            }
        }

        /// <summary>
        /// Validated fires when focus leaves the box after validation succeeds, not on each arrow
        /// click or keystroke. It also fires when the value was left unchanged.
        /// </summary>
        private void ResultValueNUD_Validated(object sender, EventArgs e)
        {
            if (_isLoading == false)
            {
                OnResultChanged(this, e);
            }
        }
    }
}
