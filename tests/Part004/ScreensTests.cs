/*
 * Drives the add-in's main pane by reflection on projects made by ProjectFixture: private fields
 * are read by name, click handlers are invoked directly and modal windows are answered by
 * callbacks given to Dialogs.Run. Helpers walk tree nodes and control trees depth-first, map
 * drawing object names to template item ids and select nodes, pumping messages with
 * Application.DoEvents so the pane reacts before anything is checked. Each test makes its own
 * fixture and host form, shows the pane, and exercises one screen or dialog, then the using blocks
 * close the project and delete its folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TelmeNix;
using TelmeNix.Controls;
using TelmeNix.Data_objects;
using TelmeNix.Forms;
using TelmeNix.Forms.InfoControls;
using TelmeNix.Settings;
using TelmeNix.Settings.Data_objects;
using TelmeNix.Settings.Setting_Group_Forms;
using TelmeNix.Tools;
using Tests.Helpers;
using Xunit;
using static Tests.Part004.ProjectFilesTests;

namespace Tests.Part004
{
    /// <summary>
    /// The main pane and its screens, as IGManager hands the pane to the add-in, on a project the test
    /// makes (ProjectFixture, unlicensed). Buttons and menu items are clicked through their own
    /// handlers; modal windows are answered by Dialogs.
    /// </summary>
    public class ScreensTests
    {
        /// <summary>
        /// D1 (10.5, -0.1/+0.2) and D2 (20) are the two items most tests select, filter or delete.
        /// </summary>
        private static readonly string TwoDimensions = Drawing(Dimension("D1", 1, "10.5", Tolerance("-0.1", "0.2")), Dimension("D2", 2, "20"));

        /// <summary>
        /// GetField with NonPublic does not return private fields declared on a base class, so the
        /// loop climbs BaseType until one type declares the name.
        /// </summary>
        internal static object Field(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return field.GetValue(target);
            }
            // Reached only when no type in the chain has the field; the exception names the
            // runtime type to ease finding the renamed member.
            throw new MissingFieldException(target.GetType().Name, name);
        }

        /// <summary>Runs a control's own click handler (also for items the limited mode hides).</summary>
        internal static void Click(object target, string handler)
        {
            // The target doubles as sender; the lookup is on the runtime type only, so a handler
            // declared on a base class is not found.
            target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(target, new object[] { target, EventArgs.Empty });
        }

        /// <summary>
        /// Pre-order, depth-first: a node comes before its children; any node that is not a
        /// MeasurementNode makes the cast throw.
        /// </summary>
        internal static IEnumerable<MeasurementNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return (MeasurementNode)node;
                foreach (MeasurementNode child in Nodes(node.Nodes))
                    yield return child;
            }
        }

        internal static List<MeasurementNode> Items(TreeView tree)
        {
            // Only versioned measurement nodes count as items, so group and general-information
            // nodes are left out of counts.
            return Nodes(tree.Nodes).Where(n => n.GetKind() == MeasurementNode.NodeKind.hcc_MEASURMENT_VERSIONED).ToList();
        }

        /// <summary>
        /// Pre-order walk that yields every descendant but not the control passed in.
        /// </summary>
        internal static IEnumerable<Control> All(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                    yield return grandChild;
            }
        }

        /// <summary>The pane of the project's current revision, shown in a window as in the task pane.</summary>
        internal static IGMainMenu ShowPane(ProjectFixture f, Form host, int revision = -1)
        {
            // GetProjectMenu returns the pane as a plain control; docking it and showing the host
            // lets it lay out as in the task pane.
            IGMainMenu pane = (IGMainMenu)f.Manager.GetProjectMenu(false, revision, false);
            pane.Dock = DockStyle.Fill;
            host.Controls.Add(pane);
            host.Show();
            // Pumping messages here lets load and layout handlers run before the caller reads the
            // pane's fields.
            Application.DoEvents();
            return pane;
        }

        internal static TreeView TemplateTree(IGMainMenu pane)
        {
            // The tree is private to the template view, which is itself private to the pane, hence
            // two field reads.
            return (TreeView)Field(Field(pane, "templateView"), "treeView");
        }

        internal static Control InfoPanel(IGMainMenu pane)
        {
            // The panel holds the shown info control as its first child; null when nothing is
            // shown yet.
            return ((Control)Field(pane, "PanelMeasurmentInfo")).Controls.Cast<Control>().FirstOrDefault();
        }

        /// <summary>The template item made from the drawing object name (D1, D2..., a GD&amp;T frame's full name).</summary>
        internal static int ItemId(ProjectFixture f, string name)
        {
            // Matches either the exact name or the name plus "@", so "D2" finds "D2@Drawing
            // View1"; First throws when no object matches.
            return Objects(f.Project.GetCurrentTemplate()).Values.First(d => d.SWName == name || d.SWName.StartsWith(name + "@")).ID;
        }

        internal static MeasurementNode Node(TreeView tree, ProjectFixture f, string name)
        {
            // Null when the tree has no item with that id, e.g. after deletion or filtering.
            return Items(tree).FirstOrDefault(n => n.GetMeasurementId() == ItemId(f, name));
        }

        internal static void Select(IGMainMenu pane, ProjectFixture f, string name)
        {
            // Setting SelectedNode raises the tree's selection handlers, which change the info
            // panel; DoEvents lets that finish.
            TemplateTree(pane).SelectedNode = Node(TemplateTree(pane), f, name);
            Application.DoEvents();
        }

        [Fact]
        public void PaneShowsRevisionsTemplateTreeAndTheChosenItemsPanel()
        {
            using (ProjectFixture f = ProjectFixture.Create(TwoDimensions))
            using (Form host = new Form())
            {
                // Revision B holds the same two objects, so the tree still has two items while the
                // revision list grows to two.
                f.AddDrawingRevision("B", TwoDimensions);
                IGMainMenu pane = ShowPane(f, host);

                ToolStripComboBox revisions = (ToolStripComboBox)Field(pane, "toolStripComboBoxDrwRevisionName");
                Assert.Equal(new[] { "A", "B" }, revisions.Items.Cast<object>().Select(r => r.ToString()));
                // The last revision added is the current one when the pane opens.
                Assert.Equal("B", pane.CurrentDrawingRevision);
                Assert.Equal(2, Items(TemplateTree(pane)).Count);

                Select(pane, f, "D2");
                MeasurementUserControl info = Assert.IsType<MeasurementUserControl>(InfoPanel(pane));
                Assert.Contains(All(info), c => c is NumericReqControl);
                // The info panel shows the object's full name including its view suffix.
                Assert.Equal("D2@Drawing View1", ((TextBox)Field(info, "tb_sw_name")).Text);

                // Right-clicking the item shows its menu, and the right-click menus' captions are
                // the string table's words for delete, copy, paste, reanalyze.
                object templateView = Field(pane, "templateView");
                ContextMenuStrip itemMenu = (ContextMenuStrip)Field(templateView, "measurementContextMenu");
                System.Drawing.Rectangle bounds = Node(TemplateTree(pane), f, "D2").Bounds;
                // The click point is two pixels into the node and halfway down it, so the
                // handler's hit test finds D2.
                templateView.GetType().GetMethod("treeView_MouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(templateView, new object[] { TemplateTree(pane), new MouseEventArgs(MouseButtons.Right, 1, bounds.X + 2, bounds.Y + bounds.Height / 2, 0) });
                Assert.True(itemMenu.Visible);
                // Only the item at index 1 is checked; the caption comes from the string table.
                Assert.Equal("Delete", itemMenu.Items[1].Text);
                itemMenu.Close();
                // The first menu entry is skipped; the next four are compared in order.
                Assert.Equal(new[] { "Copy", "Paste", "Reanalyze", "Delete" },
                    ((ContextMenuStrip)Field(templateView, "structureContextMenu")).Items.Cast<ToolStripItem>().Skip(1).Select(i => i.Text));

                // The general-information node shows the project's general information panel.
                TemplateTree(pane).SelectedNode = Nodes(TemplateTree(pane).Nodes)
                    .First(n => n.GetKind() == MeasurementNode.NodeKind.hcc_REQUEST_CLEAN);
                // Lets the selection handler replace the info panel before its type is checked.
                Application.DoEvents();
                Assert.IsType<DynamicGenralInfoUserControl>(InfoPanel(pane));
            }
        }

        /// <summary>The fixture starts the program on an empty program folder, as at the first start.</summary>
        [Fact]
        public void AtTheFirstStartTheProgramHoldsItsBuiltInTypesAndADimensionsPanelShowsItsToleranceEditor()
        {
            using (ProjectFixture f = ProjectFixture.Create(TwoDimensions))
            using (Form host = new Form())
            {
                // The settings file exists only because the program wrote it at start, the
                // fixture's program folder having been empty.
                Assert.True(File.Exists(IGManager.ProgramLocation + TelmeNix.Properties.Settings.Default.SetFile));
                // Seven built-in measurement types are expected, in this order, named by decoded
                // string-table entries.
                Assert.Equal(new[] { -1831816210, -1831816222, -1831815782, -1831815800, -1831816237, -1831805937, -1831816297 }.Select(StringResolver.DecodeString),
                    IGManager.Options.measlist.Select(m => m.Name));

                IGMainMenu pane = ShowPane(f, host);
                Select(pane, f, "D1");
                // A dimension panel contains the numeric requirement control used to edit its
                // tolerance.
                Assert.Contains(All(InfoPanel(pane)), c => c is NumericReqControl);
            }
        }

        /// <summary>
        /// Project settings edits the project's own copy of its company's fields (a field's
        /// SolidWorks property, reported by the grid's own handler); they are kept with the project,
        /// and "save to global" adds the company with them to the program settings.
        /// </summary>
        [Fact]
        public void ProjectSettingsEditTheProjectsCompanyFieldsAndSaveToGlobalPutsThemIntoTheProgramSettings()
        {
            using (ProjectFixture f = ProjectFixture.Create(TwoDimensions))
            using (Form host = new Form())
            {
                IGMainMenu pane = ShowPane(f, host);
                string field = null;
                // Any window other than the project settings form is closed at once so the click
                // can return.
                Dialogs.Run(() => Click(pane, "ToolStripMenuItemProjectSettings_Click"), form =>
                {
                    CustomPropertiesLocalForm local = form as CustomPropertiesLocalForm;
                    if (local == null)
                    {
                        form.Close();
                        return;
                    }
                    object known = Field(local, "KnownCustomProperties");
                    DataGridView grid = (DataGridView)Field(known, "editData_DGV");
                    int column = ((DataGridViewColumn)Field(known, "prop_Name")).Index;
                    // The first row's variable name is kept to look the field up again after
                    // reopening.
                    field = grid[((DataGridViewColumn)Field(known, "iGVariableName")).Index, 0].Value.ToString();
                    grid[column, 0].Value = "PartNumber";
                    // Setting Value in code does not raise CellValidated, so the grid's handler is
                    // called directly to store the new property name.
                    known.GetType().GetMethod("editData_DGV_CellValidated", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(known, new object[] { grid, new DataGridViewCellEventArgs(column, 0) });
                    Click(local, "SaveToGlobalInterfaceButton_Click");
                    local.Close();
                });

                // Closing and reopening proves the change was saved with the project, not just
                // held in memory.
                f.Manager.CloseProject();
                f.Manager.OpenProject(false, f.ProjectPath, 20);
                Assert.Equal("PartNumber", ReportProjectManager.CompanySettings.GetPropertyMap()[field].SwCustomPropertyName);
                // A fresh SettingsDB read from the file shows that "save to global" wrote the
                // program settings to disk.
                SettingsDB global = new SettingsDB();
                global.UploadProgramSettingFromFile(IGManager.ProgramLocation + TelmeNix.Properties.Settings.Default.SetFile);
                // D-100 is the company name the fixture gives CreateNewProject.
                Assert.Equal("PartNumber", global.GetCompany("D-100").GetPropertyMap()[field].SwCustomPropertyName);
            }
        }

        [Fact]
        public void RefreshKeepsThePaneWithAnItemSelected()
        {
            using (ProjectFixture f = ProjectFixture.Create(TwoDimensions))
            using (Form host = new Form())
            {
                IGMainMenu pane = ShowPane(f, host);
                Select(pane, f, "D2");
                // The refresh runs while D2 is selected; the tree must still list both items
                // afterwards.
                f.Manager.RefreshMainMenu(true, 20);
                Assert.Equal(2, Items(TemplateTree(pane)).Count);
            }
        }

        /// <summary>
        /// Drawing revision B from a new drawing, its items carried over from A by "new revision with
        /// drawing" (changed ones wait for approval). The merge reads each version's scan where
        /// BuildTemplatePath puts it, which under the stand-in decoder is not where the scan is
        /// written, so the test writes it there too.
        /// </summary>
        internal static void AddChangedRevision(ProjectFixture f, string drawingA, string drawingB)
        {
            string[] paths = f.Manager.GetNextDrawingPathComponents();
            // Both versions' scans are written where BuildTemplatePath points, since the merge
            // reads them there.
            File.WriteAllText(ReportProjectManager.BuildTemplatePath(paths[0], paths[1], "A"), drawingA);
            File.WriteAllText(ReportProjectManager.BuildTemplatePath(paths[0], paths[1], "B"), drawingB);
            // The scan is also written to the drawing XML path, where the drawing database reads
            // it.
            File.WriteAllText(f.Manager.GetDrawingXmlFile(paths[0], paths[1], "B"), drawingB);
            string drawing = f.Manager.GetDrawingName(paths[0], paths[1], "LFO", "B");
            File.WriteAllText(drawing, string.Empty);
            f.Manager.AddNewDrawing(drawing);
            // The list of versions is passed by reference and may be changed by AddDrwRev.
            List<int> versions = new List<int> { 1 };
            f.Manager.AddDrwRev("B", ref versions);
            f.Manager.SaveProject();
            // Unlike ProjectFixture.AddDrawingRevision, no custom properties are added and nothing
            // is put into the template here.
            f.Manager.LoadDrawingDB(drawing);
        }

        [Fact]
        public void ChangedItemIsApprovedAndAnItemIsDeletedFromTheTree()
        {
            using (ProjectFixture f = ProjectFixture.Create(TwoDimensions))
            using (Form host = new Form())
            {
                // Only D1 changes, from 10.5 to 11.5, so only D1 waits for approval.
                AddChangedRevision(f, TwoDimensions, Drawing(Dimension("D1", 1, "11.5", Tolerance("-0.1", "0.2")), Dimension("D2", 2, "20")));
                IGMainMenu pane = ShowPane(f, host);
                object templateView = Field(pane, "templateView");

                Select(pane, f, "D1");
                // The changed item starts unapproved.
                Assert.False(((MeasurementNode)TemplateTree(pane).SelectedNode).IsApproved());
                // The approve handler acts on the tree's selected node, which is why D1 is
                // selected first.
                Click(templateView, "approveMeasurementMenuItem_Click");
                Assert.True(Node(TemplateTree(pane), f, "D1").IsApproved());

                // The id is taken before deletion, as the lookup goes through the template.
                int deleted = ItemId(f, "D2");
                Select(pane, f, "D2");
                Click(templateView, "deleteMeasurementMenuItem_Click");
                Assert.DoesNotContain(Items(TemplateTree(pane)), n => n.GetMeasurementId() == deleted);
            }
        }

        [Fact]
        public void ReportsViewListsTheRevisionsReportsAndAddsOne()
        {
            using (ProjectFixture f = ProjectFixture.Create(TwoDimensions))
            using (Form host = new Form())
            {
                IGMainMenu pane = ShowPane(f, host);
                ReportsView reports = (ReportsView)Field(pane, "reportsView");

                // The Reports button swaps the template view for the reports view.
                Click(pane, "ToolStripButtonReports_Click");
                Assert.True(reports.Visible);
                ToolStripComboBox list = (ToolStripComboBox)Field(reports, "dll__Reports");
                // The list holds report numbers as boxed ints, so they are compared as objects.
                Assert.Equal(new object[] { 1 }, list.Items.Cast<object>());
                Assert.NotEmpty(((TreeView)Field(reports, "navTree")).Nodes);

                // Adding a report appends the next number and makes it the pane's current report.
                Click(reports, "toolStripAddReport_Click");
                Assert.Equal(new object[] { 1, 2 }, list.Items.Cast<object>());
                Assert.Equal(2, pane.CurrentReportNumber);
            }
        }

        /// <summary>
        /// Nothing here builds a history tree (the scanner's history files have hidden names), so the
        /// test answers HistoryView_Clicked as the host would: numbered entries for balloons, titled
        /// ones (title, separator, change) for properties.
        /// </summary>
        [Fact]
        public void HistoryViewShowsTheHistoryAndReportsTheChosenEntry()
        {
            using (ProjectFixture f = ProjectFixture.Create(TwoDimensions))
            using (Form host = new Form())
            {
                IGMainMenu pane = ShowPane(f, host);
                HistoryView history = (HistoryView)Field(pane, "historyView");
                // A hand-built tree: a root with one numbered change (balloon 7) and one titled
                // change.
                MeasurementNode root = new MeasurementNode("P100", 0, MeasurementNode.NodeKind.RootNode, -1, true);
                MeasurementNode dimension = new MeasurementNode("7: 10.5 > 11.5", 1, MeasurementNode.NodeKind.NumberedChange, 7, true);
                // The title and the change are joined by the decoded separator, which the pane
                // splits to find "Material".
                MeasurementNode property = new MeasurementNode("Material" + StringResolver.DecodeString(-1831799068) + "Steel", 2, MeasurementNode.NodeKind.TitledChange, -1, true);
                root.Nodes.Add(dimension);
                root.Nodes.Add(property);
                // The pane asks this event for the tree when the history view opens; the handler
                // ignores the sender.
                pane.HistoryView_Clicked += sender => root;

                Click(pane, "ToolStripButtonHisView_Click");
                Assert.True(history.Visible);
                TreeView tree = (TreeView)Field(history, "historyTree");
                // GetNodeCount(true) counts nested nodes too: the root and its two children give
                // 3.
                Assert.Equal(3, tree.GetNodeCount(true));
                tree.SelectedNode = dimension;
                // Selecting a numbered change reports its number as the current balloon.
                Assert.Equal(7, pane.CurrentBalloonInHistoryView);
                tree.SelectedNode = property;
                // Selecting a titled change reports the text before the separator.
                Assert.Equal("Material", pane.CurrentPropertyInHistoryView);
            }
        }

        [Fact]
        public void FilterNarrowsTheTemplateTree()
        {
            using (ProjectFixture f = ProjectFixture.Create(TwoDimensions))
            using (Form host = new Form())
            {
                IGMainMenu pane = ShowPane(f, host);
                // The filter button lives inside the template view, so it is reached through two
                // private fields.
                FilterButton filterButton = (FilterButton)Field(Field(pane, "templateView"), "filterButton");

                Dialogs.Run(() => Click(filterButton, "FilterDetailsBtn_Click"), form =>
                {
                    // Value range 0 to 15 keeps D1 (10.5) and drops D2 (20).
                    Assert.IsType<FilterForm>(form);
                    ((CheckBox)Field(form, "cbValRngUse")).Checked = true;
                    ((NumericUpDown)Field(form, "nudMinVal")).Value = 0;
                    ((NumericUpDown)Field(form, "nudMaxVal")).Value = 15;
                    ((Button)Field(form, "btnOk")).PerformClick();
                });

                Assert.True(pane.TemplateViewFilter.UseValueRng);
                List<MeasurementNode> items = Items(TemplateTree(pane));
                // Single fails unless exactly one item is left.
                Assert.Equal(ItemId(f, "D1"), Assert.Single(items).GetMeasurementId());
            }
        }

        [Fact]
        public void RemoveAllViewRemovesTheCheckedItems()
        {
            // Three items so that two can be removed and one kept.
            using (ProjectFixture f = ProjectFixture.Create(Drawing(Dimension("D1", 1, "10"), Dimension("D2", 2, "20"), Dimension("D3", 3, "30"))))
            using (Form host = new Form())
            {
                IGMainMenu pane = ShowPane(f, host);
                RemoveAllView removeView = (RemoveAllView)Field(pane, "removeAllView");

                // Clicking this handler opens the remove-all view, which the next check confirms.
                Click(Field(pane, "templateView"), "approveAllButton_Click");
                Assert.True(removeView.Visible);
                TreeView tree = (TreeView)Field(removeView, "measurementsTree");
                int kept = ItemId(f, "D2");
                // Every item but D2 is checked, so D1 and D3 are removed.
                foreach (MeasurementNode node in Items(tree).Where(n => n.GetMeasurementId() != kept))
                    node.Checked = true;
                // OK removes the checked items and hides the view.
                Click(removeView, "btnOk_Click");

                Assert.False(removeView.Visible);
                // Only D2 remains in the template tree.
                Assert.Equal(kept, Assert.Single(Items(TemplateTree(pane))).GetMeasurementId());
            }
        }

        [Fact]
        public void ExternalFilesFormListsAndRemovesTheRevisionsFiles()
        {
            using (ProjectFixture f = ProjectFixture.Create(TwoDimensions))
            using (Form host = new Form())
            {
                string file = Path.Combine(f.Root, "sheet.pdf");
                File.WriteAllText(file, "pdf");
                // The file is registered on the current revision before the pane opens, so the
                // form lists it.
                f.Manager.AddExternalFile(f.CurrentRevision, file, "ballooned drawing");
                IGMainMenu pane = ShowPane(f, host);

                List<string> shown = null;
                List<string> left = null;
                Dialogs.Run(() => Click(pane, "ToolStripMenuItemExternalFiles_Click"), form =>
                {
                    ListView list = (ListView)Field(Assert.IsType<ExternalFilesForm>(form), "fileList");
                    // Each row is read as its text and first subitem, e.g. "...sheet.pdf|ballooned
                    // drawing".
                    shown = list.Items.Cast<ListViewItem>().Select(i => i.Text + "|" + i.SubItems[1].Text).ToList();
                    // The first row must be selected for the remove button to act on it.
                    list.Items[0].Selected = true;
                    ((Button)Field(form, "removeButton")).PerformClick();
                    left = list.Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
                    form.Close();
                });

                // EndsWith is used because the row text may carry the full path.
                Assert.EndsWith("sheet.pdf|ballooned drawing", Assert.Single(shown));
                Assert.Empty(left);
                // Removing in the form also removes the file from the project's template.
                Assert.Empty(f.Project.GetCurrentTemplate().ExternalFiles);
            }
        }

        [Fact]
        public void PrintDialogOffersTheChoicesAndHandsThemOn()
        {
            using (ProjectFixture f = ProjectFixture.Create(TwoDimensions))
            using (Form host = new Form())
            {
                IGMainMenu pane = ShowPane(f, host);
                PrintChoiceDialog chosen = null;
                int equipmentOffered = -1;

                // Windows other than the print choice form are closed so the click can return.
                Dialogs.Run(() => Click(pane, "ToolStripMenuItemPrint_Click"), form =>
                {
                    if (!(form is PrintChoiceForm))
                    {
                        form.Close();
                        return;
                    }
                    equipmentOffered = ((ListBox)Field(form, "eqListBox")).Items.Count;
                    CheckedListBox revisionsOffered = (CheckedListBox)Field(form, "revisionsList");
                    revisionsOffered.SelectedIndex = 0;
                    revisionsOffered.SetItemChecked(0, true);
                    ((RadioButton)Field(form, "gapOfRevs")).Checked = true;
                    ((TextBox)Field(form, "revGapTextBox")).Text = "1";
                    ((NumericUpDown)Field(form, "emptyRowUpDown")).Value = 3;
                    // The result object is read before OK, which hands it back filled with the
                    // choices.
                    chosen = (PrintChoiceDialog)Field(form, "retObj");
                    ((Button)Field(form, "OKButton")).PerformClick();
                    // If OK leaves the form open, closing it lets Dialogs.Run return.
                    if (form.Visible)
                        form.Close();
                });

                // The form offers one entry more than the program's equipment list.
                Assert.Equal(IGManager.Options.eqList.Count + 1, equipmentOffered);
                Assert.NotNull(chosen);
                Assert.Equal(3, chosen.EmptyRows);
                // The checked first option comes back as index 0.
                Assert.Equal(new[] { 0 }, chosen.CheckedOptions);
                Assert.Equal("1", chosen.RevisionRange);
                Assert.False(chosen.Cancelled);
            }
        }

        [Fact]
        public void MissingOutputFolderIsCreatedWhenTheUserSaysSo()
        {
            // This test needs no project, so it uses its own temporary folder.
            string root = Path.Combine(Path.GetTempPath(), "p004out-" + Guid.NewGuid().ToString("N"));
            string output = Path.Combine(root, "reports", "out");
            try
            {
                bool selectedOther = true;
                string newPath = string.Empty;
                bool exists = false;
                // EnsureDirectoryExists asks through OutputDirNotExistForm; pressing create makes
                // the folder and returns true.
                Dialogs.Run(() => exists = GlobalFunctions.EnsureDirectoryExists(output, out selectedOther, ref newPath), form =>
                    ((Button)Field(Assert.IsType<TelmeNix.Custom_Form.OutputDirNotExistForm>(form), "createButton")).PerformClick());

                Assert.True(exists);
                // Creating the folder is not choosing another one, so selectedOther ends false.
                Assert.False(selectedOther);
                Assert.True(Directory.Exists(Path.Combine(root, "reports")));
            }
            finally
            {
                // The folder is removed even when an assertion fails.
                if (Directory.Exists(root))
                    Directory.Delete(root, true);
            }
        }

        [Fact]
        public void UpdateFormOpensFromThePane()
        {
            // updateExist enables the update button; the non-http link keeps the 32-bit button
            // from opening anything.
            UpdateInfo update = new UpdateInfo { updateExist = true, url32 = "file:///not-a-download" };
            using (Form host = new Form())
            using (IGMainMenu pane = new IGMainMenu(true, 0, update, false))
            {
                host.Controls.Add(pane);
                Assert.True(((ToolStripButton)Field(pane, "ToolStripButtonProjectUpdate")).Enabled);
                bool shown = false;
                Dialogs.Run(() => Click(pane, "toolStripButtonProjectUpdate_Click"), form =>
                {
                    shown = form is UpdateForm;
                    // A link that is not http(s) opens nothing; the form closes.
                    ((Button)Field(form, "button32Bit")).PerformClick();
                });
                // The callback saw an UpdateForm, proving the click opened it.
                Assert.True(shown);
            }
        }
    }
}
