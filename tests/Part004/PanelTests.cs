/*
 * Tests that host the pane from IGManager in a Form through ScreensTests.ShowPane, drive its info
 * panels by setting private controls and calling their handlers through the Field and Click
 * helpers, and then read back what the project kept: template objects, the report XML, and a
 * printed workbook. Each test builds a ProjectFixture from drawing XML made with the
 * ProjectFilesTests helpers and disposes it at the end. Application.DoEvents after each selection
 * lets the pane handle it and swap in the matching panel before the test reads InfoPanel. One test
 * sets the static IGManager.Options.xlsTemplatesDefaultDir, which stays set for later tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ClosedXML.Excel;
using TelmeNix;
using TelmeNix.Data_objects;
using TelmeNix.Forms;
using TelmeNix.Forms.InfoControls;
using TelmeNix.Settings.Data_objects;
using Tests.Helpers;
using Xunit;
using static Tests.Part004.ProjectFilesTests;
using static Tests.Part004.ScreensTests;

namespace Tests.Part004
{
    /// <summary>
    /// What the user does in the info panels of the pane IGManager gives (hosted in a window) is kept
    /// in the project: a measurement's type, a report's result, an approval.
    /// </summary>
    public class PanelTests
    {
        /// <summary>Selects the tree's item node of measurement id.</summary>
        private static MeasurementNode Select(TreeView tree, int id)
        {
            // First throws if the tree holds no versioned measurement node with this id, so a
            // missing item fails here rather than on a later null.
            MeasurementNode node = Nodes(tree.Nodes).First(n => n.GetKind() == MeasurementNode.NodeKind.hcc_MEASURMENT_VERSIONED && n.GetMeasurementId() == id);
            tree.SelectedNode = node;
            // Without pumping here, InfoPanel could still return the panel of the previously
            // selected node.
            Application.DoEvents();
            return node;
        }

        [Fact]
        public void TypeChosenInTheMeasurementPanelIsKeptAfterReselecting()
        {
            using (ProjectFixture f = ProjectFixture.Create(Drawing(Dimension("D1", 1, "10"))))
            using (Form host = new Form())
            {
                IGMainMenu pane = ShowPane(f, host);
                Click(Field(pane, "templateView"), "addDimensionButton_Click");
                // Read straight after the add, so it is the id of the newly added item, which the
                // pane has just selected.
                int added = pane.CurrentMeasurementId;
                string chosen = StringResolver.DecodeString(-1831815782);
                ComboBox types = (ComboBox)Field(Assert.IsType<MeasurementUserControl>(InfoPanel(pane)), "comboMeasurmentType");
                // IndexOf gives -1 when the type is not offered, and that clears the selection;
                // the final assert then fails.
                types.SelectedIndex = types.Items.IndexOf(chosen);

                // Selecting another item and then coming back rebuilds the panel, so the type read
                // afterwards must come from the stored item and not from the combo box.
                Select(TemplateTree(pane), ItemId(f, "D1"));
                Select(TemplateTree(pane), added);
                Assert.Equal(chosen, Assert.IsType<MeasurementUserControl>(InfoPanel(pane)).MeasurmentType);
            }
        }

        /// <summary>
        /// A thread type chosen in the measurement panel shows the thread panel with no class
        /// letter; tabbing through the letter box without picking one leaves the item's letter unset.
        /// </summary>
        [Fact]
        public void ClassLetterBoxLeftWithoutALetterInTheThreadPanelKeepsTheItemsLetter()
        {
            string thread = StringResolver.DecodeString(-1831815746);
            // The settings callback adds a measurement type whose name and value are both the
            // thread string, so the type combo offers it.
            using (ProjectFixture f = ProjectFixture.Create(Drawing(Dimension("D1", 1, "10")),
                settings: options => options.measlist.Add(new MeasurmentTypeDefintion(thread, thread))))
            using (Form host = new Form())
            {
                IGMainMenu pane = ShowPane(f, host);
                Click(Field(pane, "templateView"), "addDimensionButton_Click");
                int added = pane.CurrentMeasurementId;
                ComboBox types = (ComboBox)Field(Assert.IsType<MeasurementUserControl>(InfoPanel(pane)), "comboMeasurmentType");
                types.SelectedIndex = types.Items.IndexOf(thread);

                ThreadInfoUserControl panel = All(InfoPanel(pane)).OfType<ThreadInfoUserControl>().Single();
                ComboBox letter = (ComboBox)Field(panel, "comboBox1");
                letter.Select();
                // This check makes sure that the next Select really moves focus out of the letter
                // box, which is what runs its leave handling.
                Assert.True(letter.Focused);
                ((Control)Field(panel, "numericUpDown")).Select();
                // Pumps the focus-change events so the panel handles leaving the letter box before
                // the item is read.
                Application.DoEvents();

                ItemBase item = ((MeasurmentData)f.Project.GetCurrentTemplate().GetDimensionAt(added)).GetBehavior();
                // The char '\0' is the unset letter; any value the panel filled in while the box
                // had focus would show here.
                Assert.Equal('\0', Assert.IsType<ThreadInfoItem>(item).classChar);
            }
        }

        [Fact]
        public void DeleteInTheMeasurementPanelRemovesTheItem()
        {
            using (ProjectFixture f = ProjectFixture.Create(Drawing(Dimension("D1", 1, "10"))))
            using (Form host = new Form())
            {
                IGMainMenu pane = ShowPane(f, host);
                Click(Field(pane, "templateView"), "addDimensionButton_Click");
                int added = pane.CurrentMeasurementId;
                ((Button)Field(Assert.IsType<MeasurementUserControl>(InfoPanel(pane)), "btnEnabled")).PerformClick();

                // Both the template's objects and the tree are checked, so an item removed from
                // only one of them fails the test.
                Assert.False(Objects(f.Project.GetCurrentTemplate()).ContainsKey(added));
                Assert.DoesNotContain(Nodes(TemplateTree(pane).Nodes), n => n.GetKind() == MeasurementNode.NodeKind.hcc_MEASURMENT_VERSIONED && n.GetMeasurementId() == added);
            }
        }

        /// <summary>
        /// A result typed (and out of range ticked) in a report's measurement panel, on the report
        /// chosen there, is in the report file and in the report's row printed with an Excel template
        /// (column A balloon, B result).
        /// </summary>
        [Fact]
        public void ResultTypedInTheReportPanelIsInTheReportFileAndThePrintedRow()
        {
            using (ProjectFixture f = ProjectFixture.Create(Drawing(Dimension("D1", 1, "10.5"))))
            using (Form host = new Form())
            {
                IGMainMenu pane = ShowPane(f, host);
                // Switching to the reports view and then adding a report leaves report 2 in the
                // panel, which is why index 0 below picks report 1.
                Click(pane, "ToolStripButtonReports_Click");
                Click(Field(pane, "reportsView"), "toolStripAddReport_Click");
                int id = ItemId(f, "D1");
                TreeView reports = (TreeView)Field(Field(pane, "reportsView"), "navTree");
                // Report trees hold nodes of kind Measurement, not the versioned kind that the
                // template tree's Select helper looks for.
                reports.SelectedNode = Nodes(reports.Nodes).First(n => n.GetKind() == MeasurementNode.NodeKind.Measurement && n.GetMeasurementId() == id);
                Application.DoEvents();
                // Report 1 chosen in the panel of report 2 is shown in the pane.
                ((ToolStripComboBox)Field(Assert.IsType<ReportMeasInfoControl>(InfoPanel(pane)), "ReportNumCB")).SelectedIndex = 0;
                Application.DoEvents();
                // Choosing a report in the panel changes the pane's current report, and the panel
                // is rebuilt for it.
                Assert.Equal(1, pane.CurrentReportNumber);
                ReportMeasInfoControl panel = Assert.IsType<ReportMeasInfoControl>(InfoPanel(pane));
                Assert.Equal(1, panel.ReportNum);
                ((NumericUpDown)Field(panel, "ResultValueNUD")).Value = 10.47m;
                // Setting Value alone raises no Validated, so the handler that stores the result
                // is called directly.
                Click(panel, "ResultValueNUD_Validated");
                ((CheckBox)Field(panel, "OutOfRangeCB")).Checked = true;

                XmlDocument report = new XmlDocument();
                // Single fails when no Report1.xml exists, or when more than one exists, anywhere
                // under the fixture root.
                report.Load(Directory.GetFiles(f.Root, "Report1.xml", SearchOption.AllDirectories).Single());
                XmlElement result = (XmlElement)report.SelectSingleNode("/Report/DimResult[@mid='" + id + "']");
                // The decimal 10.47m is written as "10.47" and the ticked box as "True".
                Assert.Equal("10.47", result.GetAttribute("result"));
                Assert.Equal("True", result.GetAttribute("outOfRange"));

                // Builds an Excel template set under xls/Basic: a workbook with a heading in A1,
                // and an XML file that maps column A to the first hidden label and column B to the
                // second.
                string dir = Path.Combine(f.Root, "xls", "Basic");
                Directory.CreateDirectory(dir);
                using (XLWorkbook book = new XLWorkbook())
                {
                    book.AddWorksheet("Report").Cell("A1").Value = "Inspection";
                    book.SaveAs(Path.Combine(dir, "Basic.xlsx"));
                }
                File.WriteAllText(Path.Combine(dir, "Basic.xml"), "<Template><BasicExcelFileName>Basic.xlsx</BasicExcelFileName><TableDefine>" +
                    "<Entry Col=\"A\"><Field Label=\"" + StringResolver.DecodeString(-1831816420) + "\" Type=\"Text\" DummyData=\"1\"/></Entry>" +
                    "<Entry Col=\"B\"><Field Label=\"" + StringResolver.DecodeString(-1831828595) + "\" Type=\"Text\" DummyData=\"1\"/></Entry></TableDefine></Template>");
                // Points the print dialog's template list at this set.
                IGManager.Options.xlsTemplatesDefaultDir = Path.Combine(f.Root, "xls");
                // The print dialog is answered by selecting its first revision and its first Excel
                // template, then pressing OK.
                Dialogs.Run(() => Click(pane, "ToolStripMenuItemPrint_Click"), form =>
                {
                    ((CheckedListBox)Field(form, "revisionsList")).SelectedIndex = 0;
                    ((ComboBox)Field(form, "excelTemplatesComboBox")).SelectedIndex = 0;
                    ((Button)Field(form, "OKButton")).PerformClick();
                });
                // The printed copy is Basic-1.xlsx, and row 2 is the first row below the
                // template's heading row.
                using (XLWorkbook book = new XLWorkbook(Directory.GetFiles(f.Root, "Basic-1.xlsx", SearchOption.AllDirectories).Single()))
                    Assert.Equal("10.47", book.Worksheet(1).Cell("B2").GetString());
            }
        }

        [Fact]
        public void TemplateNameTypedInTheGeneralPanelIsKept()
        {
            using (ProjectFixture f = ProjectFixture.Create(Drawing(Dimension("D1", 1, "10"))))
            using (Form host = new Form())
            {
                IGMainMenu pane = ShowPane(f, host);
                // The general-info node is the one of kind hcc_REQUEST_CLEAN.
                MeasurementNode general = Nodes(TemplateTree(pane).Nodes).First(n => n.GetKind() == MeasurementNode.NodeKind.hcc_REQUEST_CLEAN);
                TemplateTree(pane).SelectedNode = general;
                TextBox name = (TextBox)Field(Assert.IsType<DynamicGenralInfoUserControl>(InfoPanel(pane)), "templateNameBox");
                name.Text = "First article";
                // Setting Text raises no Validated event, so the protected OnValidated is invoked
                // by reflection to make the panel store the name.
                typeof(Control).GetMethod("OnValidated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(name, new object[] { EventArgs.Empty });

                Select(TemplateTree(pane), ItemId(f, "D1"));
                TemplateTree(pane).SelectedNode = general;
                // InfoPanel is read again because going back to the general node shows a freshly
                // filled panel.
                Assert.Equal("First article", ((TextBox)Field(InfoPanel(pane), "templateNameBox")).Text);
            }
        }

        [Fact]
        public void ApprovalInThePanelShowsInTheTreeAndEnablesPrint()
        {
            string drawing = Drawing(Dimension("D1", 1, "10.5", Tolerance("-0.1", "0.2")), Dimension("D2", 2, "20"));
            using (ProjectFixture f = ProjectFixture.Create(drawing))
            using (Form host = new Form())
            {
                // The changed revision moves D1 from 10.5 to 11.5, so D1 starts unapproved and
                // Print starts disabled.
                ScreensTests.AddChangedRevision(f, drawing, Drawing(Dimension("D1", 1, "11.5", Tolerance("-0.1", "0.2")), Dimension("D2", 2, "20")));
                IGMainMenu pane = ShowPane(f, host);
                ToolStripButton print = (ToolStripButton)Field(Field(pane, "templateView"), "printButton");
                int id = ItemId(f, "D1");
                Assert.False(Select(TemplateTree(pane), id).IsApproved());
                Assert.False(print.Enabled);

                // The approve button is found by its Name among all the panel's nested controls.
                All(InfoPanel(pane)).OfType<Button>().First(b => b.Name == "approveButton").PerformClick();

                // The node is looked up again because approval may rebuild the tree, which would
                // leave the earlier node stale.
                Assert.True(Nodes(TemplateTree(pane).Nodes).First(n => n.GetKind() == MeasurementNode.NodeKind.hcc_MEASURMENT_VERSIONED && n.GetMeasurementId() == id).IsApproved());
                Assert.True(print.Enabled);
                Assert.True(((ToolStripMenuItem)Field(pane, "ToolStripMenuItemPrint")).Enabled);
            }
        }
    }
}
