/*
 * User control wrapping a three-column grid of precision rules. LoadPredicates fills the rows from
 * PrecPred objects and shows precision -1 as an empty cell. AreTolerancesValid checks the edited
 * rows, and BuildPredicates turns them back into PrecPred objects, mapping an empty precision back
 * to -1. BuildPredicates parses without guards, so a row that AreTolerancesValid would refuse can
 * make it throw; it should run only after validation returned true.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using TelmeNix.Settings.Data_objects;

namespace TelmeNix.Settings.Setting_Group_Forms
{
    /// <summary>
    /// Grid of precision rules: a number of decimals (empty for any other precision) and the
    /// minimum and maximum tolerance used for it.
    /// </summary>
    public class PrecisionPredicateTable : UserControl
    {
        private readonly DataGridView precisionGrid;
        private readonly DataGridViewTextBoxColumn precisionColumn;
        private readonly DataGridViewTextBoxColumn minToleranceColumn;
        private readonly DataGridViewTextBoxColumn maxToleranceColumn;

        public PrecisionPredicateTable()
        {
            precisionColumn = new DataGridViewTextBoxColumn { HeaderText = "Precision" };
            minToleranceColumn = new DataGridViewTextBoxColumn { HeaderText = "Min tolerance" };
            maxToleranceColumn = new DataGridViewTextBoxColumn { HeaderText = "Max tolerance" };
            precisionGrid = new DataGridView
            {
                Dock = DockStyle.Fill,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            precisionGrid.Columns.AddRange(precisionColumn, minToleranceColumn, maxToleranceColumn);
            Controls.Add(precisionGrid);
        }

        internal void LoadPredicates(List<PrecPred> predicates)
        {
            precisionGrid.Rows.Clear();
            // A null list just leaves the grid empty.
            foreach (PrecPred predicate in predicates ?? new List<PrecPred>())
            {
                // Key -1 is the row for any other precision and shows as an empty cell, while key
                // 2 shows as "2".
                int precision = (int)predicate.GetKey();
                // Tolerances are written in the current culture, the same culture BuildPredicates
                // parses them with.
                precisionGrid.Rows.Add(precision == -1 ? string.Empty : precision.ToString(),
                    predicate.MinTolerance.ToString(), predicate.MaxTolerance.ToString());
            }
        }

        /// <summary>Every filled row has a whole precision (or none) and a minimum not above its maximum.</summary>
        internal bool AreTolerancesValid()
        {
            foreach (DataGridViewRow row in precisionGrid.Rows)
            {
                // The grid's blank entry row and rows the helper reports as empty are skipped.
                // BuildPredicates skips the same rows, so both loops see the same set.
                if (row.IsNewRow || TolerancePredicate.IsRowEmpty(row))
                    continue;
                // Concatenating with string.Empty turns a null cell value into "" before trimming.
                string precision = (row.Cells[precisionColumn.Index].Value + string.Empty).Trim();
                int digits;
                // An empty precision is allowed; otherwise it must be a whole number of 0 or more.
                // For example, "-1" and "1.5" are both refused here.
                if ((precision.Length > 0 && (!int.TryParse(precision, out digits) || digits < 0))
                    || !TolerancePredicate.IsRangeValid(row.Cells[minToleranceColumn.Index].Value + string.Empty, row.Cells[maxToleranceColumn.Index].Value + string.Empty))
                    return false;
            }
            return true;
        }

        internal List<PrecPred> BuildPredicates()
        {
            List<PrecPred> predicates = new List<PrecPred>();
            foreach (DataGridViewRow row in precisionGrid.Rows)
            {
                if (row.IsNewRow || TolerancePredicate.IsRowEmpty(row))
                    continue;
                string precision = (row.Cells[precisionColumn.Index].Value + string.Empty).Trim();
                // An empty precision becomes -1, the same key that LoadPredicates shows as empty.
                predicates.Add(new PrecPred(precision.Length == 0 ? -1 : int.Parse(precision),
                    double.Parse(row.Cells[minToleranceColumn.Index].Value + string.Empty, NumberStyles.Number, CultureInfo.CurrentCulture),
                    double.Parse(row.Cells[maxToleranceColumn.Index].Value + string.Empty, NumberStyles.Number, CultureInfo.CurrentCulture)));
            }
            return predicates;
        }
    }
}
