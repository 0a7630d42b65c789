/*
 * Shows a list of RangePred entries in a four-column grid (start, end, minimum tolerance, maximum
 * tolerance) and turns the edited rows back into RangePred objects. LoadRanges fills the grid from
 * the range keys and tolerances. GetRanges first runs ValidateAllRows and then parses the rows
 * back. While the user edits, cell validation checks each end value and tolerance pair through
 * TolerancePredicate. Ending an edit in the end column rebuilds the rows after it. An end of -1 is
 * shown and read back as the marker string from DecodeString(-1831861365).
 */
using TelmeNix.Settings.Data_objects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
namespace TelmeNix.Settings.Setting_Group_Forms {
    public class RangePredicateTable : UserControl {
        private IContainer components;
        private DataGridView rangeGrid;
        private DataGridViewTextBoxColumn startColumn;
        private DataGridViewTextBoxColumn endColumn;
        private DataGridViewTextBoxColumn minToleranceColumn;
        private DataGridViewTextBoxColumn maxToleranceColumn;
        public RangePredicateTable() {
            InitializeComponent();
            // These localized headers replace the ones set in InitializeComponent. They must come
            // after that call, because the columns are created there.
            startColumn.HeaderText = SettingsDB.Resources.GetString(StringResolver.DecodeString(-1831829473), IGManager.Culture);
            endColumn.HeaderText = SettingsDB.Resources.GetString(StringResolver.DecodeString(-1831829459), IGManager.Culture);
            minToleranceColumn.HeaderText = SettingsDB.Resources.GetString(StringResolver.DecodeString(-1831829500), IGManager.Culture);
            maxToleranceColumn.HeaderText = SettingsDB.Resources.GetString(StringResolver.DecodeString(-1831829286), IGManager.Culture);
        }
        internal void LoadRanges(List<RangePred> ranges) {
            ClearRows();
            if (ranges == null) {
                ranges = new List<RangePred>();
            }
            // A null or empty list still produces one default row, so the user always has a row to
            // edit.
            if (ranges.Count == 0) {
                ranges.Add(new RangePred());
            }
            var rowIndex = 0;
            var key = new double[0];
            string endText;
            foreach (var range in ranges) {
                rowIndex = rangeGrid.Rows.Add();
                // The key is cast to double[], with the start at index 0 and the end at index 1.
                // An end of -1 is displayed as the marker string instead of a number.
                key = (double[])range.GetKey();
                rangeGrid[startColumn.Index, rowIndex].Value = key[0] + string.Empty;
                endText = (key[1] == -1) ? StringResolver.DecodeString(-1831861365) : key[1] + string.Empty;
                rangeGrid[endColumn.Index, rowIndex].Value = endText;
                rangeGrid[maxToleranceColumn.Index, rowIndex].Value = range.MaxTolerance + string.Empty;
                rangeGrid[minToleranceColumn.Index, rowIndex].Value = range.MinTolerance + string.Empty;
            }
        }
        internal void ClearRows() {
            rangeGrid.Rows.Clear();
        }
        /// <summary>
        /// Setting Cancel keeps the edit open in the invalid cell. Each tolerance is checked
        /// against the other tolerance already stored in the same row, with the minimum always
        /// passed first. The start column is not checked here because it is read-only.
        /// </summary>
        private void RangeGrid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
            string value = (string)e.FormattedValue;
            var valid = true;
            if (e.ColumnIndex == endColumn.Index) {
                valid = IsEndValid(e.RowIndex, value);
            } else {
                if (e.ColumnIndex == minToleranceColumn.Index) {
                    string maxText = rangeGrid[maxToleranceColumn.Index, e.RowIndex].Value.ToString();
                    valid = TolerancePredicate.IsRangeValid(value, maxText);
                } else {
                    if (e.ColumnIndex == maxToleranceColumn.Index) {
                        string minText = rangeGrid[minToleranceColumn.Index, e.RowIndex].Value.ToString();
                        valid = TolerancePredicate.IsRangeValid(minText, value);
                    }
                }
            }
            if (!valid) {
                e.Cancel = true;
                var message = StringResolver.DecodeString(-1831802496);
                MessageBox.Show(message);
            }
        }
        /// <summary>
        /// The marker string always passes. Any other end must form a valid pair with the row's
        /// start, checked through IsRangeValid.
        /// </summary>
        private bool IsEndValid(int rowIndex, string endText) {
            if (endText.Equals(StringResolver.DecodeString(-1831861365))) {
                return true;
            }
            string startText = rangeGrid[startColumn.Index, rowIndex].Value.ToString();
            return TolerancePredicate.IsRangeValid(startText, endText);
        }
        /// <summary>
        /// Rows that IsRowEmpty reports as empty are skipped. For every other row, both the end and
        /// the tolerance pair must pass. The loop stops at the first failing row, so the result is
        /// false as soon as any row fails.
        /// </summary>
        internal bool ValidateAllRows() {
            var valid = true;
            string endText, minText, maxText;
            foreach (DataGridViewRow row in rangeGrid.Rows) {
                if (!TolerancePredicate.IsRowEmpty(row)) {
                    endText = string.Empty + row.Cells[endColumn.Index].Value;
                    valid = IsEndValid(row.Index, endText);
                    minText = string.Empty + row.Cells[minToleranceColumn.Index].Value;
                    maxText = string.Empty + row.Cells[maxToleranceColumn.Index].Value;
                    valid &= TolerancePredicate.IsRangeValid(minText, maxText);
                    if (!valid) {
                        break;
                    }
                }
            }
            return valid;
        }
        /// <summary>
        /// Returns null rather than an empty list when validation fails, so callers must check for
        /// null before using the result.
        /// </summary>
        internal List<RangePred> GetRanges() {
            if (!ValidateAllRows()) {
                return null;
            }
            var ranges = new List<RangePred>();
            double start;
            string endText;
            int end;
            double minTolerance, maxTolerance;
            foreach (DataGridViewRow row in rangeGrid.Rows) {
                if (!TolerancePredicate.IsRowEmpty(row)) {
                    start = double.Parse(row.Cells[startColumn.Index].Value + string.Empty);
                    endText = row.Cells[endColumn.Index].Value + string.Empty;
                    // The marker maps back to -1, the reverse of the display rule in LoadRanges.
                    // Any other end is parsed as an int.
                    end = endText.Equals(StringResolver.DecodeString(-1831861365)) ? -1 : int.Parse(endText);
                    // Tolerances are parsed with NumberStyles.Number in the current culture, so
                    // group separators and the local decimal mark are accepted.
                    minTolerance = double.Parse(row.Cells[minToleranceColumn.Index].Value + string.Empty, NumberStyles.Number,
                                     CultureInfo.CurrentCulture);
                    maxTolerance = double.Parse(row.Cells[maxToleranceColumn.Index].Value + string.Empty, NumberStyles.Number,
                                     CultureInfo.CurrentCulture);
                    RangePred range;
                    range = new RangePred(start, end, minTolerance, maxTolerance);
                    ranges.Add(range);
                }
            }
            return ranges;
        }
        /// <summary>
        /// Only edits to the end column matter here. Every row below the edited one is removed. If
        /// the new end is not the marker, a row is appended that starts at that end, has the marker
        /// as its end and zero tolerances. For example, with rows [0–10] and [10–marker], setting
        /// row 0's end to 5 gives [0–5] and [5–marker, 0, 0].
        /// </summary>
        private void RangeGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            if (e.ColumnIndex != endColumn.Index) {
                return;
            }
            var index = 0;
            if (e.RowIndex < rangeGrid.Rows.Count - 1) {
                for (index = rangeGrid.Rows.Count - 1; index > e.RowIndex; index--) {
                    rangeGrid.Rows.RemoveAt(index);
                }
            }
            string endText = rangeGrid[e.ColumnIndex, e.RowIndex].Value.ToString();
            if (!endText.Equals(StringResolver.DecodeString(-1831861365))) {
                var newRow = rangeGrid.Rows.Add();
                rangeGrid[startColumn.Index, newRow].Value = rangeGrid[e.ColumnIndex, e.RowIndex].Value;
                rangeGrid[endColumn.Index, newRow].Value = StringResolver.DecodeString(-1831861365);
                rangeGrid[minToleranceColumn.Index, newRow].Value = 0 + string.Empty;
                rangeGrid[maxToleranceColumn.Index, newRow].Value = 0 + string.Empty;
            }
        }
        /// <summary>
        /// Releases the designer container's components before the base control disposes.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Users cannot add or delete rows directly, so rows change only through LoadRanges and the
        /// end-cell handler. The start column is read-only, so each start comes from loaded data or
        /// from the previous row's end.
        /// </summary>
        private void InitializeComponent() {
            rangeGrid = new DataGridView();
            startColumn = new DataGridViewTextBoxColumn();
            endColumn = new DataGridViewTextBoxColumn();
            minToleranceColumn = new DataGridViewTextBoxColumn();
            maxToleranceColumn = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)rangeGrid).BeginInit();
            SuspendLayout();
            rangeGrid.AllowUserToAddRows = false;
            rangeGrid.AllowUserToDeleteRows = false;
            rangeGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            rangeGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            rangeGrid.Columns.AddRange(startColumn, endColumn, minToleranceColumn, maxToleranceColumn);
            rangeGrid.Dock = DockStyle.Fill;
            rangeGrid.Location = new Point(0, 0);
            rangeGrid.Name = StringResolver.DecodeString(-1831861315);
            rangeGrid.RowHeadersVisible = false;
            rangeGrid.Size = new Size(412, 269);
            rangeGrid.TabIndex = 1;
            rangeGrid.CellValidating += RangeGrid_CellValidating;
            rangeGrid.CellEndEdit += RangeGrid_CellEndEdit;
            startColumn.HeaderText = StringResolver.DecodeString(-1831861331);
            startColumn.Name = StringResolver.DecodeString(-1831861671);
            startColumn.ReadOnly = true;
            endColumn.HeaderText = StringResolver.DecodeString(-1831861689);
            endColumn.Name = StringResolver.DecodeString(-1831861645);
            minToleranceColumn.HeaderText = StringResolver.DecodeString(-1831802541);
            minToleranceColumn.Name = StringResolver.DecodeString(-1831861735);
            maxToleranceColumn.HeaderText = StringResolver.DecodeString(-1831802595);
            maxToleranceColumn.Name = StringResolver.DecodeString(-1831861757);
            AutoScaleDimensions = new SizeF(6, 13);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(rangeGrid);
            Name = StringResolver.DecodeString(-1831861723);
            Size = new Size(412, 269);
            ((ISupportInitialize)rangeGrid).EndInit();
            ResumeLayout(false);
        }
    }
}
