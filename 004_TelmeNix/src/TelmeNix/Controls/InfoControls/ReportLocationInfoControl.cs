using TelmeNix.Data_objects;
using static TelmeNix.Data_objects.Report;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace TelmeNix.Controls.InfoControls
{
    public partial class ReportLocationInfoControl : UserControl
    {         
        #region Constructors

        /// <summary>
        /// The three result sets are listed in a fixed order (location, tolerance, geometry), each
        /// under its own header row.
        /// </summary>
        public ReportLocationInfoControl(ref IEnumerable<DimResult> locMeasResults,
                                         ref IEnumerable<DimResult> shapeMeasResults,
                                         ref IEnumerable<DimResult> geoMeasResults,
                                         int reportNum,
                                         int reportAmount,
                                         LocationData ld,
                                         ShapeData sd)
        {
            InitializeComponent();
            this.reportNumLbl.Text = IGManager.Strings.GetString("reportDataInfoControlLblReportNum", IGManager.Culture);
            this.STagDescLoc.HeaderText = IGManager.Strings.GetString("reportDataInfoControlDgvStagCol", IGManager.Culture);
            this.ltTempT.HeaderText = IGManager.Strings.GetString("reportDataInfoControlDgvReqCol", IGManager.Culture);
            this.TolDescLoc.HeaderText = IGManager.Strings.GetString("reportDataInfoControlDgvTolCol", IGManager.Culture);
            
            // Guards the SelectedIndex assignment below so that filling the combo box does not
            // raise ReportNumber_Changed.
            locationOnLoad = true;
            locationId = ld.ID;
            locationIndex = ld.Index;
            currMId = -1;

            // The combo box holds the strings "1" to reportAmount; with reportAmount 3 it lists
            // "1", "2", "3". Zero or less leaves it empty.
            for (int i = 1; i < reportAmount + 1; i++)
                this.reportNumCmb.Items.Add(i + "");

            // If reportNum is not among the items, IndexOf gives -1 and the selection stays empty,
            // so ReportNumber would then fail on a null SelectedItem.
            this.reportNumCmb.SelectedIndex = this.reportNumCmb.Items.IndexOf(reportNum + "");
            this.AddMeasuresResultsToDataGridView(ref locMeasResults, "Location (L)", ld, sd);
            this.AddMeasuresResultsToDataGridView(ref shapeMeasResults, "Tolerance (T)", ld, sd);
            this.AddMeasuresResultsToDataGridView(ref geoMeasResults, "Geometry (G)", ld, sd);
            locationOnLoad = false;
        }

        #endregion

        #region Public Event

        /// <summary>
        /// Fire to the main that focus of one of dataGridViewMeasures has been changed
        /// </summary>
        public event GeneralEventHandler DimensionOnFocus;

        /// <summary>
        /// When value of dimension is changed (used for out of range control).
        /// </summary>
        public event ReportDimensionEventHandler DimOutRngChanged;

        /// <summary>
        /// When value of dimension is changed (used to inform the main).
        /// </summary>
        public event ReportDimensionEventHandler DimResultChanged;

        /// <summary>
        /// When value of Reporte Number is changed
        /// </summary>
        public event EventHandler ReportNumber_Changed;

        #endregion

        #region Private Fields

        private int currMId;
        private int locationId;
        private int locationIndex;
        private bool locationOnLoad;

        #endregion

        #region Public Properties

        /// <summary>
        /// CurrMId Pattern get
        /// </summary>
        public int CurrentMId
        {
            get { return currMId; }
        }

        /// <summary>
        /// locationId Pattern get
        /// </summary>
        public int LocationId
        {
            get { return locationId; }
        }

        /// <summary>
        /// locationIndex Pattern get
        /// </summary>
        public int LocationIndex
        {
            get { return locationIndex; }
        }

        /// <summary>
        /// Report Number Pattern get
        /// </summary>
        public int ReportNumber
        {
            get
            {
                // Parses the selected item text, which the constructor always fills with integer
                // strings.
                return int.Parse(this.reportNumCmb.SelectedItem.ToString());
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Shows the info control of the measure in the entered row.
        /// </summary>
        private void dataGridViewEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0, row 2 of tlpMain is the slot for the info control of the focused measure.
            int originalControlXLocation = 0;
            int originalControlYLocation = 2;
            Control originalControl = this.tlpMain.GetControlFromPosition(originalControlXLocation, originalControlYLocation);

            // The previous control is removed before the id is checked, so entering a header row
            // leaves the slot empty.
            if (originalControl != null)
                this.tlpMain.Controls.Remove(originalControl);

            // Header rows hold "" in column 0, so parsing fails and currMId becomes -1 with no
            // info control shown.
            if (!int.TryParse(this.dataGridView[0, e.RowIndex].Value.ToString(), out currMId))
            {
                currMId = -1;
                return;
            }

            // With several subscribers only the last handler's return value arrives here, and a
            // result that is not a Control makes the cast throw.
            Control newControl = (Control)this.DimInfoRequest(this);

            if (newControl != null)
            {
                this.tlpMain.Controls.Add(newControl, originalControlXLocation, originalControlYLocation);
                newControl.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Adds a header row and a row for each measure result to the data grid
        /// </summary>
        /// <param name="dimensionsConstResult">Contains the measures to be added in tolerance data grid</param>
        /// <param name="rowHeaderText">Text for Tolerance row header</param>
        private void AddMeasuresResultsToDataGridView(ref IEnumerable<DimResult> dimensionsConstResult,
                                                      string rowHeaderText,
                                                      LocationData ld,
                                                      ShapeData sd)
        {
            // The header row spans no measure; its empty id cell is what marks it as a header
            // elsewhere.
            int tempRowIndex = this.dataGridView.Rows.Add();

            this.dataGridView[0, tempRowIndex].Value = "";
            this.dataGridView[1, tempRowIndex].Value = rowHeaderText;

            // The result cell is swapped for a plain read-only text cell so the header row takes
            // no input in the Required column.
            this.dataGridView[2, tempRowIndex] = new DataGridViewTextBoxCell();
            this.dataGridView[2, tempRowIndex].ReadOnly = true;
            
            this.dataGridView[3, tempRowIndex].ReadOnly = true;

            foreach (DimResult tolRes in dimensionsConstResult)
            {
                tempRowIndex = this.dataGridView.Rows.Add();
                this.dataGridView[0, tempRowIndex].Value = tolRes.mid;  //mId
                
                int tempIndex = -1;
                // The shape data is searched first and the location data only when that returns
                // null; tempIndex is filled by whichever lookup matches.
                var mData = sd.GetMeasurementById(tolRes.mid, ref tempIndex) ?? ld.GetMeasurementById(tolRes.mid, ref tempIndex);
                // The index is turned into a negative argument, e.g. tempIndex 2 gives -3 and 0
                // gives -1.
                this.dataGridView[1, tempRowIndex].Value = mData.GetFormattedValueString(-(tempIndex + 1));

                this.dataGridView[2, tempRowIndex].Value = tolRes.result;  //result

                // Only measure rows get a checkbox in column 3; header rows keep the text cell
                // made read-only above.
                this.dataGridView[3, tempRowIndex] = new DataGridViewCheckBoxCell();
                this.dataGridView[3, tempRowIndex].Value = tolRes.outOfRange;  //is measur out of rang (required)
            }
        }

        /// <summary>
        /// Event trigger method
        /// </summary>
        /// <param name="sender"></param>
        /// <remarks></remarks>
        private object DimInfoRequest(object sender)
        {
            if (DimensionOnFocus != null)
            {
                return DimensionOnFocus(sender);
            }
            return null;
        }

        /// <summary>
        /// Event controler
        /// </summary>
        /// <remarks></remarks>
        private void MeasOutOfRangeChanged(object sender, int reportNumber, int locationId, int measureId, double result, bool isOutOfRange)
        {
            if (DimOutRngChanged != null)
            {
                DimOutRngChanged(sender, reportNumber, locationId, measureId, result, isOutOfRange);
            }
        }

        private void MeasureChanged(object sender, int reportNumber, int locationId, int measureId, double result, bool isOutOfRange)
        {
            if (DimResultChanged != null)
            {
                DimResultChanged(sender, reportNumber, locationId, measureId, result, isOutOfRange);
            }
        }

        private void OnReportNumber_Changed(object sender, EventArgs e)
        {
            if (ReportNumber_Changed != null)
                ReportNumber_Changed(this, e);
        }

        /// <summary>
        /// Raised only after construction, when the user picks a different report.
        /// </summary>
        private void cmbLocationReports_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.locationOnLoad)
                this.OnReportNumber_Changed(this, e);
        }

        #endregion

        private void dataGridViewLocationMeasures_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // These indices match the grid's column order: id, shape tag, result, out-of-range
            // flag.
            const int resultIndex = 2;
            const int outOfRangeIndex = 3;

            // Edits in either column read both the result and the flag from the row; a result that
            // is empty or not numeric is not reported, or passed on as 0 with the flag.
            switch (e.ColumnIndex)
            {
                case resultIndex:
                    //Measure results
                    double result;
                    if (!Double.TryParse(string.Concat(this.dataGridView[resultIndex, e.RowIndex].Value), out result))
                        break;
                    bool isOutOfRange = Boolean.Parse(this.dataGridView[outOfRangeIndex, e.RowIndex].Value.ToString());
                    // currMId is the id stored when the row was entered, not read from the edited
                    // row.
                    this.MeasureChanged(this, this.currMId, this.locationId, this.ReportNumber, result, isOutOfRange);
                    break;
                case outOfRangeIndex:
                    //Out of reange (required)
                    double outOfRangeResult;
                    Double.TryParse(string.Concat(this.dataGridView[resultIndex, e.RowIndex].Value), out outOfRangeResult);
                    bool isMyOutOfRange = Boolean.Parse(this.dataGridView[outOfRangeIndex, e.RowIndex].Value.ToString());
                    this.MeasOutOfRangeChanged(this, this.currMId, this.locationId, this.ReportNumber, outOfRangeResult, isMyOutOfRange);
                    break;
            }
        }
    }
}
