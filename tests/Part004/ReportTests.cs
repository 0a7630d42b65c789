/*
 * Fills a report in a project built by ProjectFixture and checks that a value reaches the report
 * file. It then closes and reopens the project and reads the values back through the report's
 * measurement info controls. Reopening needs OpenProject and then LoadDrawingDB on the fixture's
 * last drawing before the controls are asked for.
 */
using System.IO;
using TelmeNix.Data_objects;
using TelmeNix.Forms.InfoControls;
using Xunit;

namespace Tests.Part004
{
    /// <summary>
    /// Reports: a report added for a revision, measured values entered, saved, and read back after
    /// the project is reopened.
    /// </summary>
    public class ReportTests
    {
        [Fact]
        public void ReportIsFilledSavedAndReloaded()
        {
            string drawing = ProjectFilesTests.Drawing(ProjectFilesTests.Dimension("D1", 1, "10.5", ProjectFilesTests.Tolerance("-0.1", "0.2")),
                ProjectFilesTests.Dimension("D2", 2, "20"));
            using (ProjectFixture f = ProjectFixture.Create(drawing))
            {
                int revision = f.CurrentRevision;
                // Report numbers start at 1, and a second call for the same revision is expected
                // to give 2. Only report 1 is filled, so report 2 reads back as 0 at the end.
                int report = f.Project.CreateRevisionReport(revision, f.Folder);
                Assert.Equal(1, report);
                Assert.Equal(2, f.Project.CreateRevisionReport(revision, f.Folder));

                // -1 is passed first in each call; the measurement id is the second argument and
                // the report number the third. Measurement 1 also gets a true bool value after its
                // number.
                f.Project.SetReportDoubleValueForRevision(-1, 1, report, 10.62, f.Folder);
                f.Project.SetReportBoolValueForRevision(-1, 1, report, true, f.Folder);
                f.Project.SetReportDoubleValueForRevision(-1, 2, report, 20.01, f.Folder);
                // The report file's path comes from the revision key built from revision, folder
                // and the project name P100.
                string file = Report.GetRevReportPath(ReportProjectManager.BuildRevisionKey(revision, f.Folder, "P100"), report);
                Assert.Contains("10.62", File.ReadAllText(file));
                // After CloseProject, the values below are read from a reopened project and not
                // from the one that took them.
                f.Manager.CloseProject();

                f.Manager.OpenProject(false, f.ProjectPath, 20);
                f.Manager.LoadDrawingDB(f.Drawing);
                // The test expects measurement 1 to read as out of range and measurement 2 as in
                // range.
                ReportMeasInfoControl first = (ReportMeasInfoControl)f.Project.GetMeasurementInfoControl(revision, report, 1, f.Folder);
                Assert.Equal(10.62, first.Result);
                Assert.True(first.IsOutOfRange);
                ReportMeasInfoControl second = (ReportMeasInfoControl)f.Project.GetMeasurementInfoControl(revision, report, 2, f.Folder);
                Assert.Equal(20.01, second.Result);
                Assert.False(second.IsOutOfRange);
                Assert.Equal(0, ((ReportMeasInfoControl)f.Project.GetMeasurementInfoControl(revision, 2, 1, f.Folder)).Result);
            }
        }
    }
}
