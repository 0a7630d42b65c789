/*
 * These tests drive IGManager through the same calls the add-in makes, using a temporary program
 * folder and project folder, and they write the drawing-objects XML that a scan would produce.
 * CreateProject runs the new-project steps in order: it creates the project, gets the next drawing
 * path parts, writes the scan and an empty drawing, adds the drawing and revision A, saves, loads
 * the scan, fills the template and refreshes the pane. The tests then host that pane in a form and
 * reach its private fields and handlers through reflection. IGManager.ProgramLocation, Options and
 * Culture are static and shared between tests, so the language test sets Culture back when it
 * ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using TelmeNix;
using TelmeNix.Forms;
using TelmeNix.Forms.InfoControls;
using Tests.Helpers;
using Xunit;

namespace Tests.Part004
{
    /// <summary>
    /// IGManager driven as the add-in drives it (006 SwAddin, CreateNewProjectForm), unlicensed, with
    /// the program folder and the project in a temporary folder. The test writes the drawing objects
    /// file the scanner would write.
    /// </summary>
    public class IGManagerTests : IDisposable
    {
        /// <summary>
        /// The tests look the dimension up by this name, and it must match the FullName written
        /// into DrawingXml, or ContainSWDim and ExternalDimWasSelected find nothing.
        /// </summary>
        private const string DimName = "D1@Drawing View1";

        /// <summary>
        /// This scan holds one dimension: balloon 1, on Sheet1 in Drawing View1, at position (0.1,
        /// 0.2). SelectionIsSyncedByName reads back Sheet1 and Y = 0.2, so those asserts must
        /// change if these values do.
        /// </summary>
        private const string DrawingXml =
            "<Drawing>" +
            "<CustomProperties><Property><Name>Revision</Name><Value>A</Value></Property></CustomProperties>" +
            "<Dimension><FullName>" + DimName + "</FullName><Name>D1</Name><Sheet>Sheet1</Sheet><View>Drawing View1</View>" +
            "<Ballon>1</Ballon><ToBeInspected>True</ToBeInspected><Rozm-value>10.5</Rozm-value><Precision-round>2</Precision-round>" +
            "<Position><X>0.1</X><Y>0.2</Y></Position></Dimension>" +
            "</Drawing>";

        /// <summary>
        /// Each test gets its own GUID-named folder, so created projects and templates never
        /// collide between tests, and Dispose removes the whole folder.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "p004ig-" + Guid.NewGuid().ToString("N"));
        private readonly string projectPath;
        /// <summary>
        /// This form is never shown; it only supplies the window handle that each IGManager is
        /// constructed with.
        /// </summary>
        private readonly Form window = new Form();

        public IGManagerTests()
        {
            string program = Path.Combine(root, "program");
            Directory.CreateDirectory(program);
            Directory.CreateDirectory(Path.Combine(root, "projects", "work"));
            // ProgramLocation is static, so it is pointed at this instance's program folder before
            // any manager is created here; the template-folder and language settings are saved
            // there and read back from it.
            IGManager.ProgramLocation = program;
            // Only the path is built here: P100 itself is not created, and CreateNewProject is
            // given it under the existing work folder.
            projectPath = Path.Combine(root, "projects", "work", "P100");
        }

        public void Dispose()
        {
            window.Dispose();
            // The recursive delete removes the program folder, the project and any template
            // folders the tests made under root.
            Directory.Delete(root, true);
        }

        /// <summary>NewProject as SwAddin and CreateNewProjectForm run it, the scan replaced by DrawingXml.</summary>
        private IGManager CreateProject(out IGMainMenu pane)
        {
            IGManager ig = new IGManager(window.Handle, 20);
            ig.CreateNewProject(projectPath, "D-100", "A", root, IGManager.Options.defaultToleraceDefaultConfig.Name);
            // The two parts are a folder and a base name. GetDrawingXmlFile and GetDrawingName
            // combine them with revision "A", and the scan must exist at that path before
            // LoadDrawingDB reads it.
            string[] paths = ig.GetNextDrawingPathComponents();
            File.WriteAllText(ig.GetDrawingXmlFile(paths[0], paths[1], "A"), DrawingXml);
            string drawing = ig.GetDrawingName(paths[0], paths[1], "LFO", "A");
            // The drawing only needs to exist as a file; an empty one is enough for AddNewDrawing
            // and LoadDrawingDB here.
            File.WriteAllText(drawing, string.Empty);
            ig.AddNewDrawing(drawing);
            // The revision is added and the project saved before the drawing's objects are loaded,
            // and only after loading do AddCustomProperties and AllDimToTemplate put them into the
            // template.
            ig.AddDrwRev("A");
            ig.SaveProject();
            ig.LoadDrawingDB(drawing);
            ig.AddCustomProperties();
            ig.AllDimToTemplate(true);
            ig.RefreshMainMenu(false, 20);
            pane = (IGMainMenu)ig.GetProjectMenu(false, -1, false);
            return ig;
        }

        /// <summary>
        /// Yields every descendant depth-first, each parent before its children, so the tests can
        /// find nested controls by name or type.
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

        private static int TreeNodeCount(Control pane)
        {
            // GetNodeCount(true) counts nested nodes too, so any tree in the pane that has one
            // item makes the total greater than zero.
            return All(pane).OfType<TreeView>().Sum(t => t.GetNodeCount(true));
        }

        [Fact]
        public void ProjectIsCreatedRevisedSavedClosedAndReopened()
        {
            IGMainMenu pane;
            IGManager ig = CreateProject(out pane);
            Assert.True(ig.IsProjectOpen());
            Assert.True(TreeNodeCount(pane) > 0);
            Assert.Equal("A", pane.CurrentDrawingRevision);

            // B is added after A, and after saving, closing and reopening, the pane shows B, so
            // the last revision added is the one the project opens on.
            ig.AddDrwRev("B");
            ig.SaveProject();
            ig.CloseProject();
            Assert.False(ig.IsProjectOpen());
            // Once the project is closed there is no pane, and GetProjectMenu returns null.
            Assert.Null(ig.GetProjectMenu(false, -1, false));

            // OpenProject returns the project path on success, and (as checked below with a fresh
            // manager) null for a folder that holds no project.
            Assert.Equal(projectPath, ig.OpenProject(false, projectPath, 20));
            // IsJustOpen is expected to be true right after a successful OpenProject.
            Assert.True(ig.IsJustOpen);
            IGMainMenu reopened = (IGMainMenu)ig.GetProjectMenu(false, -1, false);
            Assert.Equal("B", reopened.CurrentDrawingRevision);
            Assert.Null(new IGManager(window.Handle, 20).OpenProject(false, Path.Combine(root, "projects", "work", "none"), 20));
        }

        [Fact]
        public void SelectionIsSyncedByName()
        {
            IGMainMenu pane;
            IGManager ig = CreateProject(out pane);
            Assert.True(ig.ContainSWDim(DimName));
            Assert.Equal("Sheet1", ig.GetSheet(DimName));
            // Index 1 of the position is Y, which is 0.2 in DrawingXml.
            Assert.Equal(0.2, ig.GetPosition(DimName)[1]);

            // These are set inside the dialog callback while the host window is showing, and they
            // are checked only after ShowDialog returns.
            int selectedId = -1;
            string readBack = null;
            using (Form host = new Form())
            {
                host.Controls.Add(pane);
                // The callback closes the host form itself; without that, ShowDialog would never
                // return.
                Dialogs.Run(() => host.ShowDialog(), f =>
                {
                    // Selecting by the dimension's full name must move the pane to a measurement
                    // id of 0 or more, and GetSelectedDimentionSWName must return the same name.
                    ig.ExternalDimWasSelected(DimName);
                    selectedId = pane.CurrentMeasurementId;
                    readBack = ig.GetSelectedDimentionSWName();
                    f.Close();
                });
            }
            Assert.True(selectedId >= 0);
            Assert.Equal(DimName, readBack);
            Assert.False(ig.ContainSWDim("D9@Drawing View1"));
        }

        [Fact]
        public void ExcelTemplateFolderAndLanguageAreKeptForTheNextStart()
        {
            IGManager ig = new IGManager(window.Handle, 20);
            string templates = Path.Combine(root, "xls");
            Directory.CreateDirectory(templates);
            // The callback ignores any form other than the template editor. In the editor it types
            // the folder into tempDir and closes it, which is how the folder gets stored in
            // Options.
            Dialogs.Run(ig.SetXlsTemplates, f =>
            {
                if (!(f is ExcelEntriesDefinitionSetting.ExcelEntriesDefinitionForm))
                    return;
                All(f).First(c => c.Name == "tempDir").Text = templates;
                f.Close();
            });

            Dialogs.Run(ig.ChangeLanguage, f =>
            {
                if (!(f is TelmeNix.Settings.LangSettingsForm))
                    return;
                // Index 1 of the language list is the entry that later reads back as culture "he".
                All(f).OfType<ComboBox>().First().SelectedIndex = 1;
                All(f).OfType<Button>().First(b => b.Name == "ok").PerformClick();
            });

            // Culture and Options are cleared so the next constructor has to reload them from the
            // program folder, which proves both values were persisted.
            IGManager.Culture = new System.Globalization.CultureInfo("en");
            IGManager.Options = null;
            new IGManager(window.Handle, 20);
            Assert.Equal(templates, IGManager.Options.xlsTemplatesDefaultDir);
            Assert.Equal("he", IGManager.Culture.Name);
            // Culture is static, so it is set back to English so that later tests do not run in
            // Hebrew.
            IGManager.Culture = new System.Globalization.CultureInfo("en");
        }

        /// <summary>
        /// Reads a private instance field by name; if the name is wrong, GetField returns null and
        /// the call throws.
        /// </summary>
        private static object Member(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        private static void Click(object target, string handler)
        {
            // Calls a private event handler as a click would, with the target as sender and
            // EventArgs.Empty.
            target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { target, EventArgs.Empty });
        }

        /// <summary>
        /// In the editor SetXlsTemplates opens: chooses the templates folder, makes template "Inspection" from
        /// workbook, puts the drawing number in B2 and the balloon, type and view in columns A-C from row 4.
        /// </summary>
        private static void MakeTemplate(ExcelEntriesDefinitionSetting.ExcelEntriesDefinitionForm editor, string templates, string workbook)
        {
            // The folder picker is answered through BeginInvoke, so PickFolder runs once the
            // dialog's own message loop is up.
            Dialogs.Run(() => Part001.TemplateEditorTests.Find<Button>(editor, "btnTemplateDir").PerformClick(),
                d => d.BeginInvoke((Action)(() => Part001.TemplateEditorTests.PickFolder(d, templates))));
            Dialogs.Run(() => Part001.TemplateEditorTests.Find<ToolStrip>(editor, "templateToolStrip").Items["CreateTempToolButton"].PerformClick(), d =>
            {
                // In the new-template form, Browse opens a file dialog, which the DialogForm
                // branch answers with the workbook. Type 0 is then chosen and the form is
                // accepted.
                if (d is ExcelEntriesDefinitionSetting.NewTemplateForm)
                    d.BeginInvoke((Action)(() =>
                    {
                        Part001.TemplateEditorTests.Find<Button>(d, "_browseButton").PerformClick();
                        Part001.TemplateEditorTests.Find<ComboBox>(d, "_typeComboBox").SelectedIndex = 0;
                        Part001.TemplateEditorTests.Find<Button>(d, "_buttonAccept").PerformClick();
                    }));
                else if (d.GetType().Name == "DialogForm")
                    d.BeginInvoke((Action)(() => Part001.TemplateEditorTests.PickFile(d, workbook)));
            });
            TreeView definition = Part001.TemplateEditorTests.Find<TreeView>(editor, "treeView1");
            // The definition tree is addressed by index: child 1 of the first node is the header
            // definition and child 2 is the table. Reordering those nodes would break this helper.
            definition.SelectedNode = definition.Nodes[0].Nodes[1];
            DataGridView header = Part001.TemplateEditorTests.Find<DataGridView>(editor, "templateHeaderDefine");
            // The single header row maps column B, row 2, to the drawing-number field, which is
            // where the print test expects DRG-7 in B2.
            header.Rows.Add(1);
            Part001.TemplateEditorTests.Type(header, 0, 0, "B");
            Part001.TemplateEditorTests.Type(header, 1, 0, 2);
            Part001.TemplateEditorTests.Type(header, 2, 0, AlbIO.XMLStringTables.XML_DRG_NO_TAG_STRING);
            definition.SelectedNode = definition.Nodes[0].Nodes[2];
            // Table rows start at 4, so the first view row lands on row 4 and the first item on
            // row 5.
            Part001.TemplateEditorTests.Find<NumericUpDown>(editor, "fROw").Value = 4;
            DataGridView table = Part001.TemplateEditorTests.Find<DataGridView>(editor, "templateTableDefine");
            string[] fields = { StringResolver.DecodeString(-1831816420), "Type", AlbIO.XMLStringTables.XML_VIEW_TAG_STRING };
            table.Rows.Add(fields.Length);
            for (int i = 0; i < fields.Length; i++)
            {
                // 'A' + i gives columns A, B and C for the three fields in order.
                Part001.TemplateEditorTests.Type(table, 0, i, ((char)('A' + i)).ToString());
                Part001.TemplateEditorTests.Type(table, 1, i, fields[i]);
            }
            Part001.TemplateEditorTests.Find<Button>(editor, "submitButton").PerformClick();
            editor.Close();
        }

        [Fact]
        public void PrintWritesTheReportWithATemplateMadeInTheEditor()
        {
            // The fixture's drawing holds one dimension, D1, with balloon 1 and value 10.5.
            using (ProjectFixture f = ProjectFixture.Create(ProjectFilesTests.Drawing(ProjectFilesTests.Dimension("D1", 1, "10.5"))))
            using (Form host = new Form())
            {
                string templates = Path.Combine(f.Root, "xls");
                Directory.CreateDirectory(templates);
                string workbook = Path.Combine(f.Root, "Inspection.xlsx");
                using (XLWorkbook book = new XLWorkbook())
                {
                    // A1 is written so the test can check that the printed copy keeps the
                    // workbook's own contents.
                    book.AddWorksheet("Report").Cell("A1").Value = "Inspection";
                    book.SaveAs(workbook);
                }
                // MakeTemplate runs through BeginInvoke inside the editor's modal loop, since the
                // editor must be showing for its controls and dialogs to work.
                Dialogs.Run(f.Manager.SetXlsTemplates, e =>
                {
                    if (e is ExcelEntriesDefinitionSetting.ExcelEntriesDefinitionForm)
                        e.BeginInvoke((Action)(() => MakeTemplate((ExcelEntriesDefinitionSetting.ExcelEntriesDefinitionForm)e, templates, workbook)));
                });

                // The drawing number is typed in the general information panel.
                IGMainMenu pane = (IGMainMenu)f.Manager.GetProjectMenu(false, -1, false);
                host.Controls.Add(pane);
                host.Show();
                TreeView tree = (TreeView)Member(Member(pane, "templateView"), "treeView");
                // Selecting the request node brings up the general information panel, and DoEvents
                // lets it build before its controls are searched.
                tree.SelectedNode = ScreensTests.Nodes(tree.Nodes).First(n => n.GetKind() == MeasurementNode.NodeKind.hcc_REQUEST_CLEAN);
                Application.DoEvents();
                TableLayoutPanel info = All(pane).OfType<DynamicGenralInfoUserControl>().Single().Controls.OfType<TableLayoutPanel>().Single();
                Label label = info.Controls.OfType<Label>().First(l => l.Text == AlbIO.XMLStringTables.XML_DRG_NO_TAG_STRING);
                // The drawing-number box sits in column 1 of the same row as its label.
                TextBox drawingNumber = (TextBox)info.GetControlFromPosition(1, info.GetRow(label));
                drawingNumber.Text = "DRG-7";
                // Setting Text does not raise Validated, so OnValidated is called to commit the
                // value as leaving the box would.
                typeof(Control).GetMethod("OnValidated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(drawingNumber, new object[] { EventArgs.Empty });

                // A report is added first so that Print has something to print.
                Click(Member(pane, "reportsView"), "toolStripAddReport_Click");
                List<string> offered = null;
                // In the print dialog the test picks the first revision, records the offered
                // templates, picks the first one and confirms.
                Dialogs.Run(() => Click(pane, "ToolStripMenuItemPrint_Click"), form =>
                {
                    ((CheckedListBox)Member(form, "revisionsList")).SelectedIndex = 0;
                    ComboBox list = (ComboBox)Member(form, "excelTemplatesComboBox");
                    offered = list.Items.Cast<string>().ToList();
                    list.SelectedIndex = 0;
                    ((Button)Member(form, "OKButton")).PerformClick();
                });

                Assert.Equal(new[] { "Inspection" }, offered);
                // The output file is named after the template with "-1" added, and it is searched
                // for anywhere under the fixture root.
                string printed = Directory.GetFiles(f.Root, "Inspection-1.xlsx", SearchOption.AllDirectories).Single();
                using (XLWorkbook book = new XLWorkbook(printed))
                {
                    IXLWorksheet sheet = book.Worksheet(1);
                    Assert.Equal("Inspection", sheet.Cell("A1").GetString());
                    Assert.Equal("DRG-7", sheet.Cell("B2").GetString());
                    // A view row, then the item's row: its balloon and its type (the dimension type's hidden name).
                    Assert.Equal(new[] { "", "", "Drawing View1", "1", StringResolver.DecodeString(-1831815782), "" },
                        new[] { "A4", "B4", "C4", "A5", "B5", "C5" }.Select(c => sheet.Cell(c).GetString()));
                    // Row 6 is empty because the template holds only D1: one view row and one item
                    // row.
                    Assert.True(sheet.Row(6).IsEmpty());
                }
                // The printed file is also recorded as the current template's only external file.
                Assert.Equal("Inspection-1.xlsx", f.Project.GetCurrentTemplate().ExternalFiles.Single().fileName);
            }
        }

        [Fact]
        public void AddMeasurementPutsANewItemIntoTheTemplateAndSelectsIt()
        {
            using (ProjectFixture f = ProjectFixture.Create(ProjectFilesTests.Drawing(ProjectFilesTests.Dimension("D1", 1, "10"))))
            using (Form host = new Form())
            {
                IGMainMenu pane = (IGMainMenu)f.Manager.GetProjectMenu(false, -1, false);
                host.Controls.Add(pane);
                host.Show();
                Click(Member(pane, "templateView"), "addDimensionButton_Click");

                // The new item is taken to have the largest id, and the count of 2 is D1 plus the
                // one just added; the pane must also select it.
                int added = ProjectFilesTests.Objects(f.Project.GetCurrentTemplate()).Keys.Max();
                Assert.Equal(2, ProjectFilesTests.Objects(f.Project.GetCurrentTemplate()).Count);
                Assert.Equal(added, pane.CurrentMeasurementId);
            }
        }

        [Fact]
        public void RegisterShowsTheKeyAndLeavesTheProgramLimited()
        {
            IGMainMenu pane;
            IGManager ig = CreateProject(out pane);
            string shown = null;
            // Register shows a ConForm, which the callback closes.
            Dialogs.Run(() => ig.Register("00AABBCCDDEE1234", "13ABCDEFGH12XYZ"), f =>
            {
                shown = f.GetType().Name;
                f.Close();
            });
            Assert.Equal("ConForm", shown);

            IGMainMenu after = (IGMainMenu)ig.GetProjectMenu(false, -1, false);
            ToolStripItem reports = (ToolStripItem)typeof(IGMainMenu).GetField("ToolStripButtonReports", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(after);
            // The Reports button must still be unavailable after registering with these strings,
            // so the program stays limited.
            Assert.False(reports.Available);
        }
    }
}
