/*
 * Checks how requirement text becomes a value, precision, fit and tolerance limits, how
 * measurements get ids and balloon numbers in a project built by ProjectFixture, and how a
 * measurement is matched against a second drawing revision. Requirement and Limits turn text into
 * a numeric-family behavior and read its limits back. The project cases build drawing XML and read
 * the current template through the ProjectFilesTests helpers. Each case opens its own fixture in a
 * using block, so its temporary project folder is removed when the case ends.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TelmeNix.Data_objects;
using TelmeNix.Definitions;
using TelmeNix.Drawing;
using TelmeNix.Settings.Data_objects;
using Xunit;

namespace Tests.Part004
{
    /// <summary>
    /// Rules the reports rest on: requirements read from text (value, fit, tolerance limits),
    /// measurement ids and balloon labels, and comparing a measurement with the next drawing
    /// revision.
    /// </summary>
    public class ReportRulesTests
    {
        /// <summary>
        /// Builds a numeric-family measurement from requirement text; 7 is passed to the
        /// MeasurmentData constructor as it stands, and the cast throws if GetBehavior returns any
        /// other behavior type.
        /// </summary>
        private static DimensionBehavior Requirement(string text)
        {
            // The family name comes from GetString on the enum's int value, and the same string is
            // given as both arguments of the type definition.
            string family = MeasurmentFamilies.GetString((int)MeasurmentFamilies.mfamilies.Numeric);
            MeasurmentData measurement = new MeasurmentData(7);
            measurement.ChangeType(new MeasurmentTypeDefintion(family, family), text, string.Empty);
            return (DimensionBehavior)measurement.GetBehavior();
        }

        /// <summary>
        /// Returns the lower limit first and the upper limit second; the tolerance type comes back
        /// through the out parameter.
        /// </summary>
        private static decimal[] Limits(DimensionBehavior requirement, out MeasurmentFamilies.ToleranceType type)
        {
            decimal min, max;
            requirement.GetValueTolerance(string.Empty, out min, out max, out type);
            return new[] { min, max };
        }

        [Fact]
        public void RequirementTextGivesValueFitAndToleranceLimits()
        {
            MeasurmentFamilies.ToleranceType type;
            // Traced: "10.5 H7 +0.2/-0.1" is expected to give value 10.5 with one decimal, hole
            // fit H7, limits -0.1 and +0.2 in min-then-max order, and Regular type.
            DimensionBehavior fitted = Requirement("10.5 H7 +0.2/-0.1");
            Assert.Equal(10.5, fitted.Value);
            Assert.Equal(1, fitted.ValuePrecision);
            Assert.Equal("H7", fitted.Fit.holeFit);
            Assert.Equal(new[] { -0.1m, 0.2m }, Limits(fitted, out type));
            Assert.Equal(MeasurmentFamilies.ToleranceType.Regular, type);

            // A symmetric +/- 0.05 gives equal limits on both sides, and the two written decimals
            // of 12.00 are kept as precision 2 even though the value is whole.
            Assert.Equal(new[] { -0.05m, 0.05m }, Limits(Requirement("12.00 +/- 0.05"), out type));
            Assert.Equal(2, Requirement("12.00 +/- 0.05").ValuePrecision);

            // A MIN requirement carries no numeric limits, so both come back as 0 and only the
            // type says Min.
            Assert.Equal(new[] { 0m, 0m }, Limits(Requirement("8 MIN"), out type));
            Assert.Equal(MeasurmentFamilies.ToleranceType.Min, type);
        }

        [Fact]
        public void MeasurementsTakeNewIdsAndKeepTheDrawingsBalloons()
        {
            // Two dimensions with balloons 5 and 7; the template keys are measurement ids, which
            // start at 1 in a new project.
            string drawing = ProjectFilesTests.Drawing(ProjectFilesTests.Dimension("D1", 5, "10"), ProjectFilesTests.Dimension("D2", 7, "20"));
            using (ProjectFixture f = ProjectFixture.Create(drawing))
            {
                Assert.Equal(new[] { 1, 2 }, ProjectFilesTests.Objects(f.Project.GetCurrentTemplate()).Keys);
                // GetDimensionText(id, 0) is expected to show the drawing's balloon number beside
                // the level text.
                Assert.Contains("5 - In First Level", f.Project.GetDimensionText(1, 0));
                Assert.Contains("7 - In First Level", f.Project.GetDimensionText(2, 0));

                // Revision B keeps D1 and replaces D2 with D9. Its template gets ids 3 and 4,
                // after the 1 and 2 already used, so ids are not reused across revisions, while
                // balloons 5 and 9 come from the new drawing.
                f.AddDrawingRevision("B", ProjectFilesTests.Drawing(ProjectFilesTests.Dimension("D1", 5, "10"), ProjectFilesTests.Dimension("D9", 9, "90")));
                SortedList<int, DimentionObject> revisionB = ProjectFilesTests.Objects(f.Project.GetCurrentTemplate());
                Assert.Equal(new[] { 3, 4 }, revisionB.Keys);
                Assert.Equal(new[] { 5, 9 }, revisionB.Values.Select(d => d.Ballon));
            }
        }

        [Fact]
        public void NextRevisionKeepsSameMeasurementsLinksChangedOnesUntilApprovedAndDropsRemovedOnes()
        {
            // Three dimensions. The next drawing keeps D1 as it is, changes D2 from 20 to 21 and
            // drops D3.
            string drawing = ProjectFilesTests.Drawing(ProjectFilesTests.Dimension("D1", 1, "10"), ProjectFilesTests.Dimension("D2", 2, "20"),
                ProjectFilesTests.Dimension("D3", 3, "30"));
            using (ProjectFixture f = ProjectFixture.Create(drawing))
            {
                string next = Path.Combine(f.Root, "next.xml");
                File.WriteAllText(next, ProjectFilesTests.Drawing(ProjectFilesTests.Dimension("D1", 1, "10"), ProjectFilesTests.Dimension("D2", 2, "21")));
                // current is the static collection that the fixture's LoadDrawingDB filled; target
                // is read from the file written above. Both go to FindMatch by ref.
                DrawingObjectCollection current = ReportProjectManager.DrawingObjects;
                DrawingObjectCollection target = new DrawingObjectCollection();
                target.Load(next);
                SortedList<int, DimentionObject> objects = ProjectFilesTests.Objects(f.Project.GetCurrentTemplate());

                // Each match gets a new id (11, 12, 13). An unchanged dimension gives a valid
                // match, a changed one an invalid match named by dimension and view, and a removed
                // one null.
                MeasurmentData same = (MeasurmentData)objects[1].FindMatch(11, ref current, ref target, "@Drawing View1", "@Drawing View1");
                MeasurmentData changed = (MeasurmentData)objects[2].FindMatch(12, ref current, ref target, "@Drawing View1", "@Drawing View1");
                Assert.Null(objects[3].FindMatch(13, ref current, ref target, "@Drawing View1", "@Drawing View1"));
                Assert.True(same.CheckValid());
                Assert.False(changed.CheckValid());
                Assert.Equal("D2@Drawing View1", changed.SWName);

                List<TelmeNix.Settings.Data_objects.Equipment> equipment = new List<TelmeNix.Settings.Data_objects.Equipment>();
                // Builds the changed measurement's info panel with an empty equipment list. The
                // approve button is found by control name anywhere in the panel tree, and clicking
                // it is expected to make the match valid.
                Control panel = changed.GetMeasurmentInfoControl(ref equipment, null, false, false);
                Button approve = All(panel).OfType<Button>().First(b => b.Name == "approveButton");
                approve.PerformClick();
                Assert.True(changed.CheckValid());
            }
        }

        /// <summary>
        /// Yields every descendant depth first, each parent before its own children; the starting
        /// control itself is not yielded.
        /// </summary>
        private static IEnumerable<Control> All(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                    yield return grandChild;
            }
        }
    }
}
