/*
 * Shows a checkbox tree of measurements from which the user picks items to remove, and reports the
 * choice through events. LoadView takes a root node and makes two clones of it. One clone is
 * displayed, and the filter button can replace it. The other, rootNode, is read only when OK is
 * clicked. Every check or uncheck in the displayed tree is recorded by node id in checkedNodes,
 * and on OK the level-3 nodes of rootNode whose ids are recorded become a SortedList of
 * measurement id to node index. Nodes highlighted through SetCheckedMeasurements are tracked in
 * markedMeasurements and are checked or unchecked as a group, while three flags keep the event
 * handlers from cascading or echoing selections the host made itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using TelmeNix.Filters;

namespace TelmeNix.Forms
{
    /// <summary>
    /// Tree levels count from 0 at the root; nodes at STRUCTURE_LV are the removable items, and
    /// nodes below that level lose their checkbox when drawn.
    /// </summary>
    public class RemoveAllView : UserControl
    {
        #region Constants
        /// <summary>
		/// The state of this node.
		/// </summary>
		public const int TVIF_STATE = 0x8;
		/// <summary>
		/// The state image of this node.
		/// </summary>
		public const int TVIS_STATEIMAGEMASK = 0xF000;
		/// <summary>
		/// TreeView items message base.
		/// </summary>
		/// <remarks>
		/// Use this constant with the windows API
		/// </remarks>
		public const int TV_FIRST = 0x1100;
		/// <summary>
		/// Sets the attributes of a specified tree-view item.
		/// </summary>
		/// <remarks>
		/// Use this constant with the windows API
		/// </remarks>
		public const int TVM_SETITEM = TV_FIRST + 63;

        #region Dll Definition
        /// <summary>
        /// Sequential layout matches the Win32 TVITEM structure so it can be copied into unmanaged
        /// memory and sent with TVM_SETITEM; HideCheckBox fills in only hItem, mask, stateMask and
        /// state.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TVITEM
		{
			/// <summary>
			/// Member mask.
			/// </summary>
			public int mask;
			/// <summary>
			/// Handle of the item.
			/// </summary>
			public IntPtr hItem;
			/// <summary>
			/// Member state.
			/// </summary>
			public int state;
			/// <summary>
			/// Member stateMask.
			/// </summary>
			public int stateMask;
			/// <summary>
			/// Text of the item.
			/// </summary>
			[MarshalAs(UnmanagedType.LPTStr)]
			public string lpszText;
			/// <summary>
			/// Max size text.
			/// </summary>
			public int cchTextMax;
			/// <summary>
			/// Member iImage.
			/// </summary>
			public int iImage;
			/// <summary>
			/// Member iSelectedImage.
			/// </summary>
			public int iSelectedImage;	
			/// <summary>
			/// Member cChildren.
			/// </summary>
			public int cChildren;
			/// <summary>
			/// Member lParam.
			/// </summary>
			public IntPtr lParam;
		}//End of struct TVITEM
        #endregion

        #endregion Constants

        #region Fields
        //DllImport to function
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);


        public int CurrentMeasurementNumber {
            get { 
                // Requires a selected node that is a MeasurementNode, and returns that node's
                // measurement id whatever its kind.
                MeasurementNode c = (MeasurementNode)measurementsTree.SelectedNode;
                return c.GetMeasurementId();
            }
        }

        private System.ComponentModel.IContainer components = null;
        public const int LOCATIONS_LV = 5;
        /// <summary>
        /// Tree level of the removable items: checks cascade down only from levels above it,
        /// CollectRemoveRequests stops at it, and checkboxes below it are hidden.
        /// </summary>
        public const int STRUCTURE_LV = 3;
        private TableLayoutPanel tableLayoutPanel;
        private Button btnCancel;
        private Button btnOk;
        private NoToolTipTreeView measurementsTree;
        private Panel treePanel;
        private Controls.FilterButton filterButton;
        private Button btnInvertChecks;
        private bool notifySelection;
        /// <summary>
        /// Set by SelectMeasurement just before it changes the selection, so the AfterSelect that
        /// follows does not raise NodeSelected back to the host; AfterSelect clears it for shape,
        /// StationNow and measurement nodes.
        /// </summary>
        private bool selectingMeasurement;
        /// <summary>
        /// While true, measurementsTree_AfterCheck still records a change in checkedNodes but does
        /// not cascade it to children or to marked nodes.
        /// </summary>
        private bool updatingChecks;
        /// <summary>
        /// Measurement ids highlighted by SetCheckedMeasurements; an id stays listed while its node
        /// cannot be found in the displayed tree to unhighlight it.
        /// </summary>
        private List<int> markedMeasurements;
        /// <summary>
        /// Node ids, not measurement ids, recorded as checked by measurementsTree_AfterCheck,
        /// without duplicates; the list survives the filter replacing the displayed nodes, and OK
        /// reads it instead of any node's Checked value.
        /// </summary>
        private List<int> checkedNodes;
        /// <summary>
        /// Clone of the tree given to LoadView that is never displayed; CollectRemoveRequests walks
        /// it, so the candidate nodes do not depend on what the filter currently shows.
        /// </summary>
        private MeasurementNode rootNode;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// LoadView must run before OK is clicked, since CollectRemoveRequests starts from
        /// rootNode.
        /// </summary>
        public RemoveAllView() {
            this.InitializeComponent();
            
            notifySelection = false;
            selectingMeasurement = false;
            updatingChecks = false;
            markedMeasurements = new List<int>();
            checkedNodes = new List<int>();
            rootNode = null;
        }

        #endregion Constructors

        #region Properties

        public TelmeNix.Filters.ObjectFilter Filter {
            get { 
                return filterButton.Filter;
            }
        }
        #endregion Properties

        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Row 0 holds OK, Cancel and Invert in fixed-width columns; row 1 holds a panel spanning
        /// all four columns, with the tree filling it and the filter button anchored over its
        /// top-right corner.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoveAllView));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.treePanel = new System.Windows.Forms.Panel();
            this.filterButton = new TelmeNix.Controls.FilterButton();
            this.measurementsTree = new NoToolTipTreeView();
            this.btnInvertChecks = new System.Windows.Forms.Button();
            this.tableLayoutPanel.SuspendLayout();
            this.treePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 4;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.btnCancel, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.btnOk, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.treePanel, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.btnInvertChecks, 2, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "bzl";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(299, 336);
            this.tableLayoutPanel.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("bzm.Image")));
            this.btnCancel.Location = new System.Drawing.Point(33, 3);
            this.btnCancel.Name = "bzm";
            this.btnCancel.Size = new System.Drawing.Size(24, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOk.Image = ((System.Drawing.Image)(resources.GetObject("bzn.Image")));
            this.btnOk.Location = new System.Drawing.Point(3, 3);
            this.btnOk.Name = "bzn";
            this.btnOk.Size = new System.Drawing.Size(24, 24);
            this.btnOk.TabIndex = 0;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // treePanel
            // 
            this.treePanel.BackColor = System.Drawing.SystemColors.Window;
            this.tableLayoutPanel.SetColumnSpan(this.treePanel, 4);
            this.treePanel.Controls.Add(this.filterButton);
            this.treePanel.Controls.Add(this.measurementsTree);
            this.treePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treePanel.Location = new System.Drawing.Point(3, 33);
            this.treePanel.Name = "bzp";
            this.treePanel.Size = new System.Drawing.Size(293, 300);
            this.treePanel.TabIndex = 3;
            // 
            // filterButton
            // 
            this.filterButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.filterButton.BackColor = System.Drawing.Color.Transparent;
            this.filterButton.FilterEnable = false;
            this.filterButton.Location = new System.Drawing.Point(241, 3);
            this.filterButton.Name = "bzq";
            this.filterButton.Size = new System.Drawing.Size(49, 25);
            this.filterButton.TabIndex = 4;
            this.filterButton.FilterDetailsBtnClicked += new TelmeNix.Controls.FilterButtonEventHandler(this.filterButton_FilterDetailsBtnClicked);
            this.filterButton.FilterEnableValueChanged += new TelmeNix.Controls.FilterButtonEventHandler(this.filterButton_FilterEnableValueChanged);
            // 
            // measurementsTree
            // 
            this.measurementsTree.CheckBoxes = true;
            this.measurementsTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.measurementsTree.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.measurementsTree.HideSelection = false;
            this.measurementsTree.Location = new System.Drawing.Point(0, 0);
            this.measurementsTree.Name = "bzo";
            this.measurementsTree.Size = new System.Drawing.Size(293, 300);
            this.measurementsTree.TabIndex = 2;
            this.measurementsTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.measurementsTree_AfterCheck);
            this.measurementsTree.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.measurementsTree_DrawNode);
            this.measurementsTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.measurementsTree_AfterSelect);
            // 
            // btnInvertChecks
            // 
            this.btnInvertChecks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnInvertChecks.Image = ((System.Drawing.Image)(resources.GetObject("bzr.Image")));
            this.btnInvertChecks.Location = new System.Drawing.Point(63, 3);
            this.btnInvertChecks.Name = "bzr";
            this.btnInvertChecks.Size = new System.Drawing.Size(60, 24);
            this.btnInvertChecks.TabIndex = 4;
            this.btnInvertChecks.UseVisualStyleBackColor = true;
            this.btnInvertChecks.Click += new System.EventHandler(this.btnInvertChecks_Click);
            // 
            // RemoveAllView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "RemoveAllView";
            this.Size = new System.Drawing.Size(299, 336);
            this.SizeChanged += new System.EventHandler(this.UserControl_SizeChanged);
            this.tableLayoutPanel.ResumeLayout(false);
            this.treePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The displayed tree and rootNode are separate clones of etn_Root, so checking boxes on
        /// screen never changes rootNode's Checked values; the clone must be a MeasurementNode. All
        /// recorded checks and marks are cleared and the root becomes the selection.
        /// </summary>
        public void LoadView(TreeNode etn_Root)
        {
            rootNode = (MeasurementNode)etn_Root.Clone();
            measurementsTree.Nodes.Clear();
            measurementsTree.Nodes.Add((TreeNode)etn_Root.Clone());
            measurementsTree.ExpandAll();
            measurementsTree.SelectedNode = measurementsTree.Nodes[0];
            if (markedMeasurements == null)
            {
                markedMeasurements = new List<int>();
            }
            else
            {
                markedMeasurements.Clear();
            }

            if (checkedNodes == null)
            {
                checkedNodes = new List<int>();
            }
            else
            {
                checkedNodes.Clear();
            }

            // Reset after the root is selected, so anything the AfterSelect raised by that
            // selection left in the flags is discarded.
            this.notifySelection = false;
            this.selectingMeasurement = false;
            this.updatingChecks = false;
        }//End Of Function LoadView

        private void OnCancelButtonClicked(object sender, EventArgs e)
        {
            if (this.CancelButtonClicked != null)
            {
                this.CancelButtonClicked(sender, e);
            }
        }//End Of Function OnCancelButtonClicked

        /// <summary>
        /// Raises CancelButtonClicked with this control, not the button, as sender.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.OnCancelButtonClicked(this, e);
        }//End Of Function btnCancel_Click
        #region Events definitions
        //___________________________________________________________
        /// <summary>
        /// the CancelButtonClicked Event handler delegate
        /// </summary>
        public event EventHandler CancelButtonClicked;
        //___________________________________________________________


        //___________________________________________________________
        /// <summary>
        /// the OkButtonClicked Event handler delegate
        /// </summary>
        public event MultipuleRemoveEventHandler OkButtonClicked;
        //___________________________________________________________
        #endregion Events definitions
        private void OnOkButtonClicked(object sender, object e)
        {
            if (OkButtonClicked != null)
            {
                OkButtonClicked(sender, e);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Maps each chosen measurement id to its node's index under its parent, ordered by
            // measurement id; it stays empty when no node at the removal level is recorded as
            // checked.
            SortedList<int,int> removeRequests = new SortedList<int,int>();
            this.CollectRemoveRequests(ref removeRequests, rootNode);
            this.OnOkButtonClicked(this, removeRequests);
        }

        /// <summary>
        /// Walks Parent links up from curent to the requested level, so a node at level 5 asked for
        /// level 3 steps up twice. Returns null for a negative level or one deeper than curent, and
        /// the ancestor must be a MeasurementNode.
        /// </summary>
        private MeasurementNode GetAncestorAtLevel(MeasurementNode curent, int level)
        {
            if (level < 0 || curent.Level < level)
            {
                return null;
            }

            TreeNode tn = curent;
            for (int i = curent.Level; i > level; i--)
                tn = tn.Parent;

            return (MeasurementNode)tn;
        }

        private void measurementsTree_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            GlobalControlFunctions.DrawNode(e, measurementsTree);
            // Runs on every owner-drawn paint, so nodes below STRUCTURE_LV have their checkbox
            // image cleared again each time they are drawn.
            if (e.Node.Level > STRUCTURE_LV)
                this.HideCheckBox(e.Node);
        }

        private void measurementsTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // The change is recorded before the updatingChecks test, so bulk changes from
            // inverting or from group updates still reach checkedNodes.
            MeasurementNode curent = (MeasurementNode)e.Node;
            if (curent.Checked)
            {
                if (!checkedNodes.Contains(curent.GetNodeId()))
                    checkedNodes.Add(curent.GetNodeId()); 
            }
            else
            {
                if (checkedNodes.Contains(curent.GetNodeId()))
                    checkedNodes.Remove(curent.GetNodeId()); 
            }

            if (this.updatingChecks)
            {
                return;
            }

            bool is_Checked = e.Node.Checked;
            // Checking a highlighted node gives every marked measurement the same state; with
            // updatingChecks set, their own AfterCheck calls only record the change and cascade
            // nothing.
            if (e.Node.GetType().Equals(typeof(MeasurementNode)) && ((MeasurementNode)e.Node).IsFilterHighlighted())
            {
                this.updatingChecks = true;
                foreach (int measurementId in this.markedMeasurements)
                {
                    MeasurementNode tn = GlobalControlFunctions.FindNode(measurementId, (MeasurementNode)measurementsTree.Nodes[0]);
                    if (tn != null)
                    {
                        tn.Checked = is_Checked;
                    }
                }
                this.updatingChecks = false;
            }
            else
            {
                // Setting each child's Checked raises this handler again for that child, so
                // checking a level 1 node reaches its level 2 children and then their level 3
                // children; nothing cascades from level 3 or below.
                if (e.Node.Level < STRUCTURE_LV)
                {
                    foreach (TreeNode tn in e.Node.Nodes)
                    {
                        tn.Checked = is_Checked;
                    }
                }
            }
        }

        /// <summary>
        /// Recurses through the tree down to STRUCTURE_LV and adds a node there when its node id is
        /// in checkedNodes; deeper levels are never visited. SortedList.Add throws if two chosen
        /// nodes share a measurement id.
        /// </summary>
        private void CollectRemoveRequests(ref SortedList<int, int> curent, MeasurementNode checkItem)
        {
            if (checkItem.Level < STRUCTURE_LV)
            {
                for (int i = 0; i < checkItem.Nodes.Count; i++)
                {
                    MeasurementNode tn = (MeasurementNode)checkItem.Nodes[i];
                    this.CollectRemoveRequests(ref curent, tn);
                }
            }
            else
                if (checkItem.Level == STRUCTURE_LV && checkedNodes.Contains(checkItem.GetNodeId()))
                {
                   curent.Add(checkItem.GetMeasurementId(), checkItem.Index); 
                }
        }

        /// <summary>
        /// Same walk as CollectRemoveRequests, but it tests each node's own Checked value instead
        /// of the recorded ids.
        /// </summary>
        private void CollectCheckedRemoveRequests(ref SortedList<int, int> curent, MeasurementNode checkItem)
        {
            if (checkItem.Level < STRUCTURE_LV)
            {
                for (int i = 0; i < checkItem.Nodes.Count; i++)
                {
                    MeasurementNode tn = (MeasurementNode)checkItem.Nodes[i];
                    CollectCheckedRemoveRequests(ref curent, tn);
                }
            }
            else
                if (checkItem.Level == STRUCTURE_LV && checkItem.Checked)
                {
                    curent.Add(checkItem.GetMeasurementId(), checkItem.Index);
                }
        }

        /// <summary>
        /// Sends TVM_SETITEM with the state-image bits in the mask and a state of 0, which removes
        /// the checkbox image from that one node. The unmanaged copy of the TVITEM is freed in the
        /// finally block, even if the copy or the send throws.
        /// </summary>
        private void HideCheckBox(TreeNode tn)
        {
            TVITEM tvitem = new TVITEM();
            tvitem.hItem = tn.Handle;
            tvitem.mask = TVIF_STATE;
            tvitem.stateMask = TVIS_STATEIMAGEMASK;
            tvitem.state = 0;
            IntPtr info = Marshal.AllocHGlobal(Marshal.SizeOf(tvitem));
            try
            {
                Marshal.StructureToPtr(tvitem, info, false);

                SendMessage(measurementsTree.Handle, TVM_SETITEM, IntPtr.Zero, info);
            }
            finally
            {
                Marshal.FreeHGlobal(info);
            }
        }

        /// <summary>
        /// Makes every node in the subtree agree with checkedNodes: a recorded id forces Checked
        /// on, a missing one forces it off, and a node that already agrees is left alone. Null is
        /// ignored.
        /// </summary>
        private void SyncCheckStates(MeasurementNode currentNode)
        {
            if (currentNode == null)
            {
                return;
            }

            if (!currentNode.Checked && checkedNodes.Contains(currentNode.GetNodeId()))
            {
                currentNode.Checked = true;
            }

            if (currentNode.Checked && !checkedNodes.Contains(currentNode.GetNodeId()))
            {
                currentNode.Checked = false;
            }

            foreach (MeasurementNode tn in currentNode.Nodes)
            {
                this.SyncCheckStates(tn);
            }
        }

        private void btnInvertChecks_Click(object sender, System.EventArgs e)
        {
            // Each node is inverted exactly once, including those below STRUCTURE_LV whose boxes
            // are hidden; without the guard a parent's change would cascade to its children before
            // they were toggled.
            this.updatingChecks = true;

            foreach (TreeNode tn in this.measurementsTree.Nodes)
            {
                MeasurementNode node = (MeasurementNode)tn;
                this.ToggleChecked(ref node);
                node = null;
            }

            this.updatingChecks = false; //Allow after event check, to make the cascading once only for all the new changes
        }

        /// <summary>
        /// Flips curentItem, then each descendant depth-first; null is ignored.
        /// </summary>
        private void ToggleChecked(ref MeasurementNode curentItem)
        {
            if (curentItem == null)
            {
                return;
            }

            curentItem.Checked = !curentItem.Checked;

            MeasurementNode child;
            foreach (TreeNode tn in curentItem.Nodes)
            {
                child = (MeasurementNode)tn;
                this.ToggleChecked(ref child);
                child = null;
            }
        }
        #region Events definitions
        //___________________________________________________________
        /// <summary>
        /// the NodeSelected Event handler delegate
        /// </summary>
        public event MultipuleRemoveEventHandler NodeSelected;
        //___________________________________________________________
        #endregion Events definitions
        private void OnNodeSelected(object sender, object e)
        {
            if (NodeSelected != null)
            {
                NodeSelected(sender, e);
            }
        }

        /// <summary>
        /// Any selection clears existing highlights. A shape, StationNow or measurement node raises
        /// NodeSelected with its measurement id unless selectingMeasurement shows that
        /// SelectMeasurement made the selection; the flag is then cleared, while other kinds leave
        /// it as it is.
        /// </summary>
        private void measurementsTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            MeasurementNode currentNode = (MeasurementNode)measurementsTree.SelectedNode;
            if (currentNode == null)
            {
                return;
            }

            if (markedMeasurements.Count != 0)
            {
                this.ResetMarkedMeasurements();
            }

            switch (currentNode.GetKind())
            {
                case MeasurementNode.NodeKind.Shape:
                case MeasurementNode.NodeKind.StationNow:
                case MeasurementNode.NodeKind.Measurement:
                    this.notifySelection = !this.selectingMeasurement;
                    this.selectingMeasurement = false;
                    if (this.notifySelection)
                    {
                        int measurementId = currentNode.GetMeasurementId();
                        this.OnNodeSelected(this, measurementId);
                    }
                    break;
            }
        }

        /// <summary>
        /// Resets the check boxes for all the items that there removal was aborted
        /// </summary>
        private void ResetMarkedMeasurements()
        {
            // Runs backwards because matching ids are removed during the loop; ids whose node is
            // not in the tree stay listed. Invalidate repaints so the highlight disappears.
            for (int i = markedMeasurements.Count - 1; i >= 0; i--)
            {
                int measurementId = markedMeasurements[i];
                MeasurementNode node = GlobalControlFunctions.FindNode(measurementId, (MeasurementNode)measurementsTree.Nodes[0]);
                if (node != null)
                {
                    node.SetFilterHighlighted(false);
                    markedMeasurements.Remove(measurementId);
                }
            }

            measurementsTree.Invalidate();
        }

        /// <summary>
        /// Highlights (if found) the measurement of which the key is measurementId, starts the search from the root node.
        /// </summary>
        /// <param name="measurementId"></param>
        internal void SelectMeasurement(int measurementId)
        {
            if (measurementsTree.Nodes.Count == 0)
            {
                return;
            }

            // Does nothing if the tree is empty or the id is not found; otherwise
            // selectingMeasurement keeps the resulting AfterSelect from reporting the selection
            // back through NodeSelected.
            MeasurementNode currentNode = GlobalControlFunctions.FindNode(measurementId, (MeasurementNode)measurementsTree.Nodes[0]);
            if (currentNode != null)
            {
                selectingMeasurement = true;
                measurementsTree.SelectedNode = currentNode;
            }
        }

        /// <summary>
        /// Makes the highlighted set equal to measurementIds and modifies the caller's list; the
        /// tree must have a root. With [4, 7] marked and [7, 9] passed, 7 is dropped from the input
        /// as already marked, 4 is unhighlighted and unlisted, then 9 is highlighted, leaving [7,
        /// 9]. Ids without a node in the displayed tree are not added.
        /// </summary>
        internal void SetCheckedMeasurements(List<int> measurementIds)
        {
            this.measurementsTree.SelectedNode = null;

            int markedId;
            MeasurementNode markedNode;
            // Runs backwards because entries are removed while iterating.
            for (int i = markedMeasurements.Count - 1; i >= 0; i--)
            {
                markedId = markedMeasurements[i];
                if (measurementIds.Contains(markedId))
                {
                    measurementIds.Remove(markedId);
                }
                else
                {
                    markedNode = GlobalControlFunctions.FindNode(markedId, (MeasurementNode)measurementsTree.Nodes[0]);
                    if (markedNode != null)
                    {
                        markedMeasurements.Remove(markedId);
                        markedNode.SetFilterHighlighted(false);
                    }
                }
            }

            //Mark each node at each level
            MeasurementNode node;
            foreach (int measurementId in measurementIds)
            {
                node = GlobalControlFunctions.FindNode(measurementId, (MeasurementNode)measurementsTree.Nodes[0]);
                if (node != null)
                {
                    node.SetFilterHighlighted(true);
                    markedMeasurements.Add(measurementId);
                }
            }

            measurementsTree.Invalidate();
        }

        private void UserControl_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the filter button at the tree's right edge minus its right margin; a 293-wide
            // tree at X 0, a 49-wide button and a margin of 3 give X 241, the designer's position.
            filterButton.Location = new Point(measurementsTree.Location.X + measurementsTree.Width - filterButton.Width - filterButton.Margin.Right, filterButton.Location.Y);
        }
        #region Events definitions
        //___________________________________________________________
        /// <summary>
        /// the FilterDetailsBtnClicked Event handler delegate
        /// </summary>
        public event GeneralEventHandler FilterDetailsBtnClicked;
        //___________________________________________________________
        #endregion Events definitions
        private object OnFilterDetailsBtnClicked(object curent_Filter)
        {
            if (FilterDetailsBtnClicked != null)
            {
                return FilterDetailsBtnClicked(curent_Filter);
            }
            else
            {
                return null;
            }
        }

        private object filterButton_FilterDetailsBtnClicked(object sender, object e)
        {
            return this.OnFilterDetailsBtnClicked(sender);
        }
        #region Events definitions
        //___________________________________________________________
        /// <summary>
        /// the FilterEnabled Event handler delegate
        /// </summary>
        public event Controls.FilterButtonEventHandler FilterEnabled;
        //___________________________________________________________
        #endregion Events definitions
        private object OnFilterEnabled(object sender, object args)
        {
            if (FilterEnabled != null)
            {
                return FilterEnabled(sender, args);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Disables Invert while the filter is on, raises FilterEnabled with the current filter and
        /// shows the MeasurementNode the handler returns as the new root. Checks are restored from
        /// checkedNodes before the node is added to the tree, and rootNode is left unchanged.
        /// </summary>
        private object filterButton_FilterEnableValueChanged(object sender, object e)
        {
            btnInvertChecks.Enabled = !filterButton.FilterEnable;
            ObjectFilter af = filterButton.Filter;
            MeasurementNode currentItem = (MeasurementNode)OnFilterEnabled(sender, af);

            this.SyncCheckStates(currentItem);
            measurementsTree.Nodes.Clear();
            measurementsTree.Nodes.Add(currentItem);
            measurementsTree.ExpandAll();
            return null;
        }

        /// <summary>
        /// Delegates to the filter button, passing false.
        /// </summary>
        internal void ResetFilter()
        {
            filterButton.ResetFilter(false);
        }

        #endregion Methods
    }
}
