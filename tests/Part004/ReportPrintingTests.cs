/*
 * Builds a project with ProjectFixture from scanned drawing XML, fills in a revision report and
 * checks what each printing route makes of it. The first test stores two measured values, writes
 * Excel rows through a two-column report template and MSExcelIO into a workbook it made itself,
 * then checks the XSL-FO frame and table text and the revision merge field. The second test adds a
 * default tolerance to a measurement type before the project exists, then reads three min-value
 * columns of the Excel rows for one chamfer.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using AlbIO;
using ClosedXML.Excel;
using ExcelEntriesDefinitionSetting.DataObjects;
using TelmeNix.Data_objects;
using TelmeNix.Settings.Data_objects;
using Xunit;

namespace Tests.Part004
{
    /// <summary>
    /// Printing: the outputs of a filled report, Excel through a report template and
    /// AlbIO.MSExcelIO, the XSL-FO text of the PDF report, and the Word merge fields.
    /// </summary>
    public class ReportPrintingTests
    {
        [Fact]
        public void ReportIsPrintedToExcelXslFoAndWordFields()
        {
            // D1 has nominal 10.5 with limits -0.1 and +0.2; D2 has nominal 20 and no tolerance of
            // its own.
            string drawing = ProjectFilesTests.Drawing(ProjectFilesTests.Dimension("D1", 1, "10.5", ProjectFilesTests.Tolerance("-0.1", "0.2")),
                ProjectFilesTests.Dimension("D2", 2, "20"));
            using (ProjectFixture f = ProjectFixture.Create(drawing))
            {
                // CurrentRevision is read by reflection from IGManager's private field, so it is
                // whatever revision the fixture's last AddDrwRev made current.
                int revision = f.CurrentRevision;
                // The returned report number is used for both stored values and for GetReport
                // below.
                int number = f.Project.CreateRevisionReport(revision, f.Folder);
                // The item argument 1 puts 10.62 in the row whose column A reads "1", as the
                // workbook checks show; 2 does the same for 19.97.
                f.Project.SetReportDoubleValueForRevision(-1, 1, number, 10.62, f.Folder);
                f.Project.SetReportDoubleValueForRevision(-1, 2, number, 19.97, f.Folder);
                ReportTemplate template = f.Project.GetCurrentTemplate();
                Report report = template.GetReport(number);

                // Excel: balloon and result columns of a report template, from row 3.
                string xlsx = Path.Combine(f.Root, "report.xlsx");
                // A1 is filled before the template is applied so the checks can show that
                // ProduceDocument keeps content above the table.
                using (XLWorkbook book = new XLWorkbook())
                {
                    book.AddWorksheet("Report").Cell("A1").Value = "Inspection";
                    book.SaveAs(xlsx);
                }
                ExcelTemplate excel = new ExcelTemplate("R", xlsx, ExcelTemplate.TemplateType.Template, ExcelTemplate.ALLCOMPANIES);
                // The column A field is named by a decoded string-table entry; the checks below
                // expect it to print each item's number.
                excel.TableDefinition.Add(new TableEntryDefine("A", new Field(StringResolver.DecodeString(-1831816420), Field.FieldTypes.Text, "1")));
                excel.TableDefinition.Add(new TableEntryDefine("B", new Field(StringResolver.DecodeString(-1831828595), Field.FieldTypes.Text, "0")));
                SortedList<string, string[]> rows = new SortedList<string, string[]>();
                // WriteExcelRows fills rows keyed by cell address and returns a row number; with
                // data in rows 2 and 3 the test expects 4.
                int end = template.WriteExcelRows(excel, ref report, ref rows);
                // No single cells and no picture sizes are given, so only the table rows are
                // written, starting at TableStartingRow, into the same file.
                Assert.True(MSExcelIO.ProduceDocument(new SortedList<string, string[]>(), rows, string.Empty,
                    new SortedList<string, Size>(), excel.TableStartingRow, xlsx, end));
                using (XLWorkbook book = new XLWorkbook(xlsx))
                {
                    IXLWorksheet sheet = book.Worksheet(1);
                    Assert.Equal("Inspection", sheet.Cell("A1").GetString());
                    Assert.Equal("1", sheet.Cell("A2").GetString());
                    Assert.Equal("10.62", sheet.Cell("B2").GetString());
                    Assert.Equal("2", sheet.Cell("A3").GetString());
                    Assert.Equal("19.97", sheet.Cell("B3").GetString());
                }
                // Two data rows from row 2 end before row 4.
                Assert.Equal(4, end);

                // XSL-FO of the PDF report: its frame and its measurement table.
                string frame = template.BuildXmlReport(ref report);
                // Page offset 0 and no extra column texts; the table must still carry both
                // measured values.
                string table = template.BuildReportTable(ref report, 0, new string[0]);
                Assert.StartsWith("<fo:table", frame);
                Assert.Contains("10.62", table);
                Assert.Contains("19.97", table);

                // Word merge fields.
                SortedDictionary<string, TypeValueMergePair> fields = template.GetMergeFields(f.Folder);
                // The merge field holds the revision number as text, e.g. revision 1 gives "1".
                Assert.Equal(revision.ToString(), fields[XMLStringTables.MS_WORD_REVISION_NUMBER].Value);
            }
        }

        [Fact]
        public void ChamferWithADefaultToleranceIsPrintedWithItsIndependentLimits()
        {
            // Settings: the chamfer type's length takes the default tolerance Linear (+/-0.1); its
            // angle has none.
            string drawing = ProjectFilesTests.Drawing(ProjectFilesTests.Chamfer("C1", 1, "2", 0, "45", 0));
            // The settings callback runs on IGManager.Options before CreateNewProject, so the new
            // project copies the edited types and tolerances.
            using (ProjectFixture f = ProjectFixture.Create(drawing, settings: options =>
            {
                DefaultToleranceType linear = new DefaultToleranceType("Linear");
                // A predicate with limits -0.1 and +0.1 gives the +/-0.1 the test expects.
                linear.PrecisionPredicates.Add(new PrecPred(-1, -0.1, 0.1));
                options.defaultToleraceDefaultConfig.AddToleranceType(linear);
                // Find throws if no type has the decoded name, so the test fails before any
                // project work.
                options.measlist.Find(m => m.Name == StringResolver.DecodeString(-1831815800)).DefaultToleranceName = "Linear";
            }))
            {
                ReportTemplate template = f.Project.GetCurrentTemplate();
                Report report = template.GetReport(f.Project.CreateRevisionReport(f.CurrentRevision, f.Folder));
                ExcelTemplate excel = new ExcelTemplate("R", Path.Combine(f.Root, "report.xlsx"), ExcelTemplate.TemplateType.Template, ExcelTemplate.ALLCOMPANIES);
                // Each of the three fields is read for the same chamfer so the rows show how they
                // differ.
                excel.TableDefinition.Add(new TableEntryDefine("A", new Field("IndependentDimensionMinValue", Field.FieldTypes.Text, "1")));
                excel.TableDefinition.Add(new TableEntryDefine("B", new Field("DefaultDimensionMinValue", Field.FieldTypes.Text, "1")));
                excel.TableDefinition.Add(new TableEntryDefine("C", new Field("DefaultIndependentDimensionMinValue", Field.FieldTypes.Text, "1")));
                SortedList<string, string[]> rows = new SortedList<string, string[]>();
                template.WriteExcelRows(excel, ref report, ref rows);

                // The independent limits are the nominal plus the default limit; the default
                // min/max cell keeps the limit itself, and nothing for the angle.
                Assert.Equal("1.9 x 45°", rows["A2"][2]);
                // Only the length's limit -0.1 appears; the angle part after " x " stays empty.
                Assert.Equal("-0.1 x ", rows["B2"][2]);
                Assert.Equal("1.9 x 45°", rows["C2"][2]);
            }
        }
    }
}
