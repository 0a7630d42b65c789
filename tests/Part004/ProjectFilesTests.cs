using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TelmeNix;
using TelmeNix.Data_objects;
using Xunit;

namespace Tests.Part004
{
    /// <summary>
    /// Project files: a project for a drawing, its objects put into the template, a revision added,
    /// saved, closed and reopened from the files.
    /// </summary>
    public class ProjectFilesTests
    {
        /// <summary>A Dimension element of the drawing-objects XML (extra: e.g. a Tolerance element).</summary>
        internal static string Dimension(string name, int balloon, string value, string extra = "")
        {
            return "<Dimension><FullName>" + name + "@Drawing View1</FullName><Name>" + name + "</Name><Sheet>Sheet1</Sheet>" +
                "<View>Drawing View1</View><Ballon>" + balloon + "</Ballon><ToBeInspected>True</ToBeInspected>" +
                "<Text><Above></Above><Prefix></Prefix><Suffix></Suffix><Under></Under></Text>" +
                "<Rozm-value>" + value + "</Rozm-value><Precision-round>2</Precision-round>" + extra +
                "<Position><X>0.1</X><Y>0.2</Y></Position></Dimension>";
        }

        internal static string Tolerance(string lower, string upper)
        {
            return "<Tolerance><LowerValue>" + lower + "</LowerValue><UpperValue>" + upper + "</UpperValue></Tolerance>";
        }

        internal static string Drawing(params string[] objects)
        {
            return "<Drawing>" + string.Concat(objects) + "</Drawing>";
        }

        internal static SortedList<int, DimentionObject> Objects(ReportTemplate template)
        {
            return (SortedList<int, DimentionObject>)typeof(ReportTemplate)
                .GetField("dimentionObjects", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(template);
        }

        /// <summary>Each item as id, drawing name, balloon and requirement text.</summary>
        private static List<string> Items(ReportTemplate template)
        {
            return Objects(template).Values.Select(d => d.ID + " " + d.SWName + " " + d.Ballon + " " + ((MeasurmentData)d).ReqCellStr).ToList();
        }

        [Fact]
        public void ProjectIsRevisedSavedAndReopenedWithItsItems()
        {
            using (ProjectFixture f = ProjectFixture.Create(Drawing(Dimension("D1", 1, "10.5", Tolerance("-0.1", "0.2")), Dimension("D2", 2, "20"))))
            {
                int first = f.CurrentRevision;
                List<string> revisionA = Items(f.Project.GetCurrentTemplate());
                Assert.Equal(2, revisionA.Count);
                Assert.StartsWith("1 D1@Drawing View1 1 10.5", revisionA[0]);
                Assert.Contains("-0.1", revisionA[0]);
                Assert.Contains("0.2", revisionA[0]);

                f.AddDrawingRevision("B", Drawing(Dimension("D1", 1, "10.5"), Dimension("D2", 2, "20"), Dimension("D3", 3, "30")));
                int second = f.CurrentRevision;
                List<string> revisionB = Items(f.Project.GetCurrentTemplate());
                Assert.Equal(3, revisionB.Count);
                f.Manager.CloseProject();

                Assert.Equal(f.ProjectPath, f.Manager.OpenProject(false, f.ProjectPath, 20));
                Assert.Equal(second, f.CurrentRevision);
                // The add-in opens the revision's drawing, which loads its scanned objects.
                f.Manager.LoadDrawingDB(f.Drawing);
                Assert.Equal(revisionB, Items(f.Project.GetCurrentTemplate()));
                Assert.Equal(revisionA, Items(f.Project.LoadTemplateRevision(first, f.Folder)));
            }
        }
    }
}
