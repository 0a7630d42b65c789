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

        /// <summary>
        /// An element of another kind (Datum, GeometricDimension, Surface): the common
        /// fields, the text prefix, then the kind's own fields.
        /// </summary>
        internal static string Symbol(string kind, string name, int balloon, string prefix, string fields)
        {
            return "<" + kind + "><FullName>" + name + "@Drawing View1</FullName><Name>" + name + "</Name><Sheet>Sheet1</Sheet>" +
                "<View>Drawing View1</View><Ballon>" + balloon + "</Ballon><ToBeInspected>True</ToBeInspected>" +
                "<Text><Above></Above><Prefix>" + prefix + "</Prefix><Suffix></Suffix><Under></Under></Text>" +
                "<Position><X>0.1</X><Y>0.2</Y></Position>" + fields + "</" + kind + ">";
        }

        /// <summary>A ChamferDimension element: its length and angle, each with its precision (hidden element names), no tolerance or fit.</summary>
        internal static string Chamfer(string name, int balloon, string length, int lengthPrecision, string angle, int anglePrecision)
        {
            return Symbol("ChamferDimension", name, balloon, string.Empty, Hidden(-1831823562, length) + Hidden(-1831807041, lengthPrecision) +
                Hidden(-1831816363, angle) + Hidden(-1831860572, anglePrecision));
        }

        /// <summary>An element whose name is hidden: the placeholder the decoder gives for id.</summary>
        private static string Hidden(int id, object value)
        {
            string tag = StringResolver.DecodeString(id);
            return "<" + tag + ">" + value + "</" + tag + ">";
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
            return Objects(template).Values.Select(d => d.ID + " " + d.SWName + " " + d.Ballon + " " + d.GetType().Name + " " +
                (d is MeasurmentData ? ((MeasurmentData)d).ReqCellStr : string.Empty)).ToList();
        }

        [Fact]
        public void ProjectIsRevisedSavedAndReopenedWithItsItems()
        {
            string drawing = Drawing(Dimension("D1", 1, "10.5", Tolerance("-0.1", "0.2")),
                Symbol("Datum", "A1", 2, "A", "<Kind>One</Kind><Type></Type><Value></Value>"),
                Symbol("GeometricDimension", "G1", 3, string.Empty, "<Symbol-geo>POS</Symbol-geo><Tolerance-value-1><Value-tolerance>0.05</Value-tolerance>" +
                    "</Tolerance-value-1><Tolerance-value-2></Tolerance-value-2><Datum-1>A</Datum-1>"),
                Symbol("Surface", "S1", 4, string.Empty, "<All>True</All><P>Ra</P><G>1.6</G><M></M><Mn></Mn><Mx></Mx><T></T><L></L><Lay>Parallel</Lay>"));
            using (ProjectFixture f = ProjectFixture.Create(drawing))
            {
                int first = f.CurrentRevision;
                string drawingA = f.Drawing;
                List<string> revisionA = Items(f.Project.GetCurrentTemplate());
                // Put into the template in name order, each with the requirement read from the drawing.
                Assert.Equal("1 A1@Drawing View1 2 MeasurmentData A", revisionA[0]);
                Assert.StartsWith("2 D1@Drawing View1 1 MeasurmentData 10.5", revisionA[1]);
                Assert.Contains("-0.1", revisionA[1]);
                Assert.EndsWith(" 3 MeasurmentData POS | 0.05 | A", revisionA[2]);
                Assert.EndsWith("Ra 1.6 Parallel", revisionA[3]);
                Assert.Equal(4, revisionA.Count);

                f.AddDrawingRevision("B", Drawing(Dimension("D1", 1, "10.5"), Dimension("D3", 5, "30")));
                int second = f.CurrentRevision;
                List<string> revisionB = Items(f.Project.GetCurrentTemplate());
                Assert.Equal(2, revisionB.Count);
                f.Manager.CloseProject();

                Assert.Equal(f.ProjectPath, f.Manager.OpenProject(false, f.ProjectPath, 20));
                Assert.Equal(second, f.CurrentRevision);
                // The add-in opens the revision's drawing, which loads its scanned objects.
                f.Manager.LoadDrawingDB(f.Drawing);
                Assert.Equal(revisionB, Items(f.Project.GetCurrentTemplate()));
                f.Manager.LoadDrawingDB(drawingA);
                Assert.Equal(revisionA, Items(f.Project.LoadTemplateRevision(first, f.Folder)));
            }
        }
    }
}
