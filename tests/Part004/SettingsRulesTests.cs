/*
 * Checks the tolerance rules directly on DefaultToleranceType and on the tolerance-table and
 * configuration-list controls, with no project open. The constructor creates a SettingsDB so the
 * dialogs find their resource texts. It also sets the thread culture to invariant, so decimal
 * strings typed into the grids parse with a dot; Dispose restores the old culture. Tolerance wraps
 * GetTolerance so each case reads as min then max.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using TelmeNix.Settings;
using TelmeNix.Settings.Data_objects;
using TelmeNix.Settings.Setting_Group_Forms;
using Tests.Helpers;
using Xunit;

namespace Tests.Part004
{
    /// <summary>
    /// The rules the settings rest on: how a default tolerance is found, what the tolerance tables
    /// accept, and the names the configuration list refuses.
    /// </summary>
    public class SettingsRulesTests : System.IDisposable
    {
        /// <summary>
        /// Captured by the field initializer, which runs before the constructor body changes the
        /// culture, so Dispose can restore it.
        /// </summary>
        private readonly CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;

        public SettingsRulesTests()
        {
            // The dialogs read their texts from SettingsDB.Resources, which a SettingsDB sets up.
            new SettingsDB();
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = oldCulture;
        }

        private static double[] Tolerance(DefaultToleranceType type, double value, int precision, bool byRange)
        {
            double min, max;
            type.GetTolerance(value, precision, out min, out max, byRange);
            return new[] { min, max };
        }

        [Fact]
        public void DefaultToleranceByPrecisionTakesThatPrecisionsRuleElseTheRuleForAnyOther()
        {
            DefaultToleranceType linear = new DefaultToleranceType("Linear");
            // A rule for precision 1 and a rule keyed -1, which the test expects to apply to any
            // precision that has no rule of its own.
            linear.PrecisionPredicates.Add(new PrecPred(1, -0.2, 0.2));
            linear.PrecisionPredicates.Add(new PrecPred(-1, -0.5, 0.5));

            // Traced: 12.3 at precision 1 takes the precision-1 rule, ±0.2. 12.345 at precision 3
            // has no rule and falls to the -1 rule, ±0.5. A type with no rules gives 0 and 0.
            Assert.Equal(new[] { -0.2, 0.2 }, Tolerance(linear, 12.3, 1, false));
            Assert.Equal(new[] { -0.5, 0.5 }, Tolerance(linear, 12.345, 3, false));
            Assert.Equal(new[] { 0.0, 0.0 }, Tolerance(new DefaultToleranceType("Empty"), 12.3, 1, false));
        }

        [Fact]
        public void DefaultToleranceByRangeTakesTheRangeTheSizeFallsIn()
        {
            DefaultToleranceType linear = new DefaultToleranceType("Linear");
            // Ranges 0.5 to 3, 3 to 6, and 6 upward; -1 as an upper end is expected to mean no
            // upper limit.
            linear.RangePredicates.Add(new RangePred(0.5, 3, -0.1, 0.1));
            linear.RangePredicates.Add(new RangePred(3, 6, -0.2, 0.2));
            linear.RangePredicates.Add(new RangePred(6, -1, -0.3, 0.3));

            // Traced: both ends of the first range, 0.5 and 3, take ±0.1, so the shared end 3
            // belongs to the first range. -4 takes ±0.2, the rule for size 4. 250 falls in the
            // open range. 0.2 lies below every range and gives 0 and 0.
            Assert.Equal(new[] { -0.1, 0.1 }, Tolerance(linear, 0.5, 0, true));
            Assert.Equal(new[] { -0.1, 0.1 }, Tolerance(linear, 3, 0, true));
            Assert.Equal(new[] { -0.2, 0.2 }, Tolerance(linear, -4, 0, true));
            Assert.Equal(new[] { -0.3, 0.3 }, Tolerance(linear, 250, 0, true));
            Assert.Equal(new[] { 0.0, 0.0 }, Tolerance(linear, 0.2, 0, true));
        }

        [Fact]
        public void ToleranceTablesRefuseAMinimumAboveTheMaximumOrARangeEndingBeforeItStarts()
        {
            using (Form host = new Form())
            {
                PrecisionPredicateTable precision = new PrecisionPredicateTable();
                RangePredicateTable range = new RangePredicateTable();
                host.Controls.Add(precision);
                host.Controls.Add(range);
                host.Show();
                precision.LoadPredicates(new List<PrecPred> { new PrecPred(2, -0.1, 0.1) });
                range.LoadRanges(new List<RangePred> { new RangePred(0, 10, -0.1, 0.1) });
                DataGridView precisionGrid = SettingsTests.Field<DataGridView>(precision, "precisionGrid");
                DataGridView rangeGrid = SettingsTests.Field<DataGridView>(range, "rangeGrid");

                Assert.True(precision.AreTolerancesValid());
                // The loaded rule reads back with its precision key 2.
                Assert.Equal(2, (int)precision.BuildPredicates()[0].GetKey());
                Assert.True(range.ValidateAllRows());

                // Column 1 of the first row. In the precision grid, 0.5 as a minimum is above the
                // maximum 0.1. In the range grid, -3 as the end comes before the start 0.
                precisionGrid[1, 0].Value = "0.5";
                rangeGrid[1, 0].Value = "-3";
                Assert.False(precision.AreTolerancesValid());
                Assert.False(range.ValidateAllRows());
                // When a row is invalid, GetRanges gives null rather than a partial list.
                Assert.Null(range.GetRanges());
            }
        }

        [Fact]
        public void ConfigurationListRefusesAnEmptyOrTakenName()
        {
            // The list starts with "Shop", so that name already counts as taken.
            using (EditDTConfigListForm form = new EditDTConfigListForm(new List<string> { "Shop" }))
            {
                form.Show();
                TextBox name = SettingsTests.Field<TextBox>(form, "nameTextBox");
                Button add = SettingsTests.Button(form, "Add");

                // Each message box shown during the clicks is captured in order: one for the blank
                // name, one for the taken name, and none for the new name, which is added.
                List<string> messages = Dialogs.CaptureMessageBoxes(() =>
                {
                    // A name of whitespace only counts as empty.
                    name.Text = "  ";
                    add.PerformClick();
                    name.Text = "Shop";
                    add.PerformClick();
                    name.Text = "Export";
                    add.PerformClick();
                });
                form.DialogResult = DialogResult.OK;

                Assert.Equal(new[] { "The name can't be empty.", "This name is already used." }, messages);
                // Only "Export" is added after the starting "Shop", and it is read once the form
                // has an OK result.
                Assert.Equal(new[] { "Shop", "Export" }, form.ConfigurationNameList);
            }
        }
    }
}
