using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TelmeNix;
using TelmeNix.Controls;
using TelmeNix.Forms;
using Tests.Helpers;
using Xunit;
using static Tests.Part004.ProjectFilesTests;
using static Tests.Part004.ScreensTests;

namespace Tests.Part004
{
    /// <summary>
    /// The pane IGManager gives, hosted in a window and used through its own controls: add multiple,
    /// a new revision while an older drawing revision is shown, the pane right after reopening the
    /// project, the codes posted to the add-in for a GD&amp;T item, and the template toolbar's Balloon it and Print.
    /// </summary>
    public class PaneRevisionTests
    {
        private static readonly string Geometric = Symbol("GeometricDimension", "G1", 3, string.Empty,
            "<Symbol-geo>POS</Symbol-geo><Tolerance-value-1><Value-tolerance>0.05</Value-tolerance></Tolerance-value-1><Tolerance-value-2></Tolerance-value-2><Datum-1>A</Datum-1>");
        private static readonly string ThreeObjects = Drawing(Dimension("D1", 1, "10"), Dimension("D2", 2, "20"), Geometric);

        /// <summary>The add-in's message window: keeps the IGMessages posted to it (code, wParam).</summary>
        private sealed class MessageWindow : Form
        {
            public readonly List<int[]> Posted = new List<int[]>();

            protected override void WndProc(ref Message m)
            {
                if (m.Msg >= IGMessages.SelectDimension && m.Msg <= IGMessages.ArmRewire)
                    Posted.Add(new[] { m.Msg, (int)m.WParam });
                else
                    base.WndProc(ref m);
            }

            /// <summary>The wParams of the posts of code msg since the last call.</summary>
            public List<int> Take(int msg)
            {
                Application.DoEvents();
                List<int> taken = Posted.Where(p => p[0] == msg).Select(p => p[1]).ToList();
                Posted.Clear();
                return taken;
            }
        }

        /// <summary>Every node under nodes: the add-multiple list holds plain TreeNodes, which ScreensTests.Nodes does not take.</summary>
        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in Nodes(node.Nodes))
                    yield return child;
            }
        }

        /// <summary>Deletes the item of name from the template with the tree's context menu.</summary>
        private static void Delete(IGMainMenu pane, ProjectFixture f, string name)
        {
            Select(pane, f, name);
            Click(Field(pane, "templateView"), "deleteMeasurementMenuItem_Click");
        }

        /// <summary>Add multiple (the template view's button), which needs a template node chosen.</summary>
        private static TreeView OpenAddMultiple(IGMainMenu pane, ProjectFixture f, string chosen)
        {
            Select(pane, f, chosen);
            object templateView = Field(pane, "templateView");
            Assert.True(((ToolStripItem)Field(templateView, "hideButton")).Enabled);
            Click(templateView, "hideButton_Click");
            return (TreeView)Field(pane, "treeViewAftRMac");
        }

        /// <summary>
        /// The project is closed and opened with manager, as the add-in does. The drawing of its
        /// revision is where GetRevDrawingFile puts it, which under the stand-in decoder is not where
        /// it was made, so the test puts the drawing and its scan there too.
        /// </summary>
        private static void Reopen(ProjectFixture f, IGManager manager)
        {
            string drawing = f.Manager.GetRevDrawingFile(f.CurrentRevision);
            string dir = Path.GetDirectoryName(drawing) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            File.WriteAllText(drawing, string.Empty);
            string name = Path.GetFileName(drawing);
            name = name.Remove(name.Length - f.Manager.GetDrawingName(string.Empty, string.Empty, "LFO", "A").Length);
            File.WriteAllText(f.Manager.GetDrawingXmlFile(dir, name, "A"), ThreeObjects);
            f.Manager.CloseProject();
            f.Manager = manager;
            Assert.Equal(f.ProjectPath, manager.OpenProject(false, f.ProjectPath, 20));
        }

        [Fact]
        public void AddMultipleOffersTheObjectsNotInTheTemplateShowsTheirPanelAndAddsTheChosenOne()
        {
            using (ProjectFixture f = ProjectFixture.Create(ThreeObjects))
            using (Form host = new Form())
            {
                IGMainMenu pane = ShowPane(f, host);
                Delete(pane, f, "D2");

                TreeView offered = OpenAddMultiple(pane, f, "D1");
                TreeNode d2 = Assert.Single(Nodes(offered.Nodes), n => n.Level == 3);
                Assert.Equal("D2@Drawing View1", d2.Name);
                offered.SelectedNode = d2;
                DataGridView panel = Assert.IsType<DataGridView>(InfoPanel(pane));
                Assert.Equal("D2@Drawing View1", panel.Rows[0].Cells[1].Value);

                d2.Checked = true;
                Click(pane, "ButtonFilterOk_Click");
                Assert.Contains(Objects(f.Project.GetCurrentTemplate()).Values, d => d.SWName == "D2@Drawing View1");
                Assert.Equal(3, Items(TemplateTree(pane)).Count);
            }
        }

        /// <summary>The add-multiple filter's angle precision range keeps the chamfer whose angle (not value) precision is in it.</summary>
        [Fact]
        public void AddMultipleFilterByAnglePrecisionKeepsTheChamfersOfThatAnglePrecision()
        {
            using (ProjectFixture f = ProjectFixture.Create(Drawing(Dimension("D1", 1, "10"),
                Chamfer("C1", 2, "1.5", 1, "45.25", 2), Chamfer("C2", 3, "1.25", 2, "45.5", 1))))
            using (Form host = new Form())
            {
                IGMainMenu pane = ShowPane(f, host);
                Delete(pane, f, "C1");
                Delete(pane, f, "C2");
                TreeView offered = OpenAddMultiple(pane, f, "D1");
                Assert.Equal(2, Nodes(offered.Nodes).Count(n => n.Level == 3));

                Dialogs.Run(() => Click(Field(pane, "filterButtonTreeViw"), "FilterDetailsBtn_Click"), form =>
                {
                    ((CheckBox)Field(Assert.IsType<FilterForm>(form), "cbAngPrecUse")).Checked = true;
                    ((NumericUpDown)Field(form, "nudAngPrecMinVal")).Value = 2;
                    ((NumericUpDown)Field(form, "nudAngPrecMaxVal")).Value = 2;
                    ((Button)Field(form, "btnOk")).PerformClick();
                });

                Assert.Equal("C1@Drawing View1", Assert.Single(Nodes(offered.Nodes), n => n.Level == 3).Name);
            }
        }

        [Fact]
        public void NewRevisionWhileAnOlderDrawingRevisionIsShown()
        {
            using (ProjectFixture f = ProjectFixture.Create(ThreeObjects))
            using (Form host = new Form())
            {
                int revisionA = f.CurrentRevision;
                f.AddDrawingRevision("B", ThreeObjects);
                int revisionB = f.CurrentRevision;
                // Drawing revision A chosen in the pane: the add-in opens its drawing and asks for its pane.
                IGMainMenu pane = ShowPane(f, host, revisionA);
                Assert.Equal("A", pane.CurrentDrawingRevision);

                ((ToolStripMenuItem)Field(pane, "ToolStripMenuItemNewRevision")).PerformClick();
                Application.DoEvents();

                Assert.True(f.CurrentRevision > revisionB);
                string name = string.Empty, title = string.Empty;
                int order = 0;
                f.Project.GetRevisionInfo(f.CurrentRevision, ref name, ref order, ref title);
                Assert.Equal(name, pane.CurrentDrawingRevision);
                Assert.Equal(order, pane.CurrentVersion);
                Assert.Equal(3, Items(TemplateTree(pane)).Count);

                // Back to drawing revision A, whose only version the user then picks.
                ToolStripComboBox revisions = (ToolStripComboBox)Field(pane, "toolStripComboBoxDrwRevisionName");
                revisions.SelectedIndex = revisions.Items.IndexOf("A");
                ((ToolStripComboBox)Field(pane, "toolStripComboBoxVersion")).SelectedIndex = 0;
                Application.DoEvents();
                Assert.Equal(revisionA, f.CurrentRevision);
            }
        }

        [Fact]
        public void PaneRightAfterReopeningAsTheAddinDoes()
        {
            using (ProjectFixture f = ProjectFixture.Create(ThreeObjects))
            using (Form host = new Form())
            {
                Reopen(f, f.Manager);
                IGMainMenu pane = ShowPane(f, host);
                Assert.Equal("A", pane.CurrentDrawingRevision);
                Assert.Equal(3, Items(TemplateTree(pane)).Count);
            }
        }

        /// <summary>
        /// The add-in's manager (posting to its message window) opens the project: choosing and
        /// rewiring a GD&amp;T item, and choosing one not in the template, post the GD&amp;T codes; a
        /// dimension the plain one. The toolbar's Balloon it posts the ballooned-drawing export and
        /// opens no dialog; its Print opens the print dialog.
        /// </summary>
        [Fact]
        public void GeometricItemsArePostedWithTheGeometricCodes()
        {
            using (ProjectFixture f = ProjectFixture.Create(ThreeObjects))
            using (MessageWindow addin = new MessageWindow())
            using (Form host = new Form())
            {
                Reopen(f, new IGManager(addin.Handle, 20));
                IGMainMenu pane = ShowPane(f, host);
                object templateView = Field(pane, "templateView");

                List<Form> opened = new List<Form>();
                Dialogs.Run(() => ((ToolStripButton)Field(templateView, "balloonButton")).PerformClick(), form => { opened.Add(form); form.Close(); });
                Assert.Empty(opened);
                Assert.Equal(new[] { f.CurrentRevision }, addin.Take(IGMessages.ExportRevisionFiles));
                Dialogs.Run(() => ((ToolStripButton)Field(templateView, "printButton")).PerformClick(), form => { opened.Add(form); form.Close(); });
                Assert.IsType<TelmeNix.Tools.PrintChoiceForm>(Assert.Single(opened));

                Select(pane, f, "G1");
                Assert.Equal(new[] { 3 }, addin.Take(IGMessages.SelectDimension));
                Click(templateView, "reanalyzeMenuItem_Click");
                Assert.Equal(new[] { 1 }, addin.Take(IGMessages.ArmRewire));
                Select(pane, f, "D1");
                Assert.Equal(new[] { 0 }, addin.Take(IGMessages.SelectDimension));

                Delete(pane, f, "G1");
                TreeView offered = OpenAddMultiple(pane, f, "D1");
                addin.Take(IGMessages.SelectDimension);
                offered.SelectedNode = Nodes(offered.Nodes).First(n => n.Name == "G1");
                Assert.Equal(new[] { 2 }, addin.Take(IGMessages.SelectDimension));
            }
        }
    }
}
