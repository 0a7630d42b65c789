/*
 * Shows a MeasurementNode tree that the host builds in an owner-drawn tree view, and turns
 * selections into two kinds of notification. SetHistory first calls Clear, which empties the tree
 * and resets both selection fields, then adds the new root. On each selection the handler stores a
 * balloon number or a property title before it raises the matching event, so a handler reads
 * CurrentBalloonNumber or CurrentProperty from the view. The Excel button only forwards its click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelmeNix.Controls
{
    /// <summary>
    /// History view of the main pane: the tree of changes across revisions that the host builds
    /// (dimension changes numbered by balloon, property changes by title), with an Excel export
    /// button. Selecting an entry raises DimHistoryWasSelected or PropertyHistoryWasSelected.
    /// </summary>
    public class HistoryView : UserControl
    {
        private ToolStrip toolStrip;
        private ToolStripButton excelButton;
        private NoToolTipTreeView historyTree;
        private int currentBalloonNumber = -1;
        private string currentProperty = string.Empty;

        public HistoryView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Balloon number of the dimension entry selected last; -1 before any.
        /// </summary>
        public int CurrentBalloonNumber
        {
            get { return currentBalloonNumber; }
        }

        /// <summary>
        /// Title of the property entry selected last; empty before any.
        /// </summary>
        public string CurrentProperty
        {
            get { return currentProperty; }
        }

        public event EventHandler DimHistoryWasSelected;
        public event EventHandler PropertyHistoryWasSelected;
        public event EventHandler ExcelButton_Clicked;

        /// <summary>
        /// Shows the history tree; null shows an empty view.
        /// </summary>
        public void SetHistory(MeasurementNode history)
        {
            Clear();
            if (history == null)
                return;
            // A node still in another tree view must be detached first; Nodes.Add throws for a
            // node that already belongs to a tree.
            if (history.TreeView != null)
                history.Remove();
            historyTree.Nodes.Add(history);
            historyTree.ExpandAll();
        }

        public void Clear()
        {
            historyTree.Nodes.Clear();
            // Resetting here makes both properties report "nothing selected" again after every new
            // history, not only before the first selection.
            currentBalloonNumber = -1;
            currentProperty = string.Empty;
        }

        private void historyTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            MeasurementNode node = e.Node as MeasurementNode;
            if (node == null)
                return;
            // Any other kind of node changes neither field and raises no event.
            switch (node.GetKind())
            {
                case MeasurementNode.NodeKind.NumberedChange:
                case MeasurementNode.NodeKind.NumberedRemoval:
                    // The field is set before the event is raised, so handlers already see the new
                    // number.
                    currentBalloonNumber = node.GetMeasurementId();
                    if (DimHistoryWasSelected != null)
                        DimHistoryWasSelected(this, EventArgs.Empty);
                    break;
                case MeasurementNode.NodeKind.TitledChange:
                case MeasurementNode.NodeKind.TitledRemoval:
                    // The entry text is the title, the separator and the last change.
                    string separator = StringResolver.DecodeString(-1831799068);
                    // The search is ordinal, and when the separator is missing the whole text
                    // counts as the title; for example, a text "Weight" gives "Weight".
                    int end = node.Text.IndexOf(separator, StringComparison.Ordinal);
                    currentProperty = end < 0 ? node.Text : node.Text.Substring(0, end);
                    if (PropertyHistoryWasSelected != null)
                        PropertyHistoryWasSelected(this, EventArgs.Empty);
                    break;
            }
        }

        private void excelButton_Click(object sender, EventArgs e)
        {
            if (ExcelButton_Clicked != null)
                ExcelButton_Clicked(this, e);
        }

        /// <summary>
        /// With OwnerDrawText the tree paints no node text itself, so every node's text is drawn by
        /// the shared helper.
        /// </summary>
        private void historyTree_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            TelmeNix.Forms.GlobalControlFunctions.DrawNode(e, historyTree);
        }

        private void InitializeComponent()
        {
            toolStrip = new ToolStrip();
            excelButton = new ToolStripButton();
            historyTree = new NoToolTipTreeView();
            toolStrip.SuspendLayout();
            SuspendLayout();
            excelButton.Name = "excelButton";
            excelButton.Text = "Excel";
            excelButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            excelButton.Click += new EventHandler(excelButton_Click);
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip.Items.Add(excelButton);
            toolStrip.Name = "toolStrip";
            historyTree.Dock = DockStyle.Fill;
            historyTree.DrawMode = TreeViewDrawMode.OwnerDrawText;
            historyTree.HideSelection = false;
            historyTree.Name = "historyTree";
            historyTree.AfterSelect += new TreeViewEventHandler(historyTree_AfterSelect);
            historyTree.DrawNode += new DrawTreeNodeEventHandler(historyTree_DrawNode);
            Controls.Add(historyTree);
            Controls.Add(toolStrip);
            Name = "HistoryView";
            Size = new Size(290, 300);
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
