/*
 * Shows a section tree in a tree view with a toolbar and two context menus, and passes every user
 * action to the host through events whose handlers return the data the view needs next. The host
 * hands over a section tree, held in workingSection, and the view shows a clone of it; lookups by
 * node id link the shown nodes back to that source tree. Adding, deleting and pasting take a
 * rebuilt tree from the host and reload the view, often restoring the previous selection. A set of
 * flags coordinates selections made in code with clicks made by the user, so that tooltips and the
 * remembered position are raised only for the right selections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace TelmeNix.Controls
{
    /// <summary>
    /// Handlers return object so the view can receive data back, such as a rebuilt section tree.
    /// For a multicast delegate, Invoke returns the result of the last handler that was called.
    /// </summary>
    public delegate object MeasurmentEventHandler(object sender, object measurmentId);
    /// <summary>
    /// Takes the item id of the copied source and the item id of the structure to paste into.
    /// Returns the new section tree, or null when nothing was pasted.
    /// </summary>
    public delegate object CopyMeasurmentEventHandler(object sender, int measurmentId, int location);

    /// <summary>
    /// Like the measurement handler, but without an argument. Add-structure, for example, expects
    /// an object[] holding the new tree and a node id.
    /// </summary>
    public delegate object GeneralEventHandler(object sender);

    public partial class TemplateView : UserControl
    {
        #region Resource

        /// <summary>
        /// Tree depths, as given by TreeNode.Level, where the helpers expect the section root (0),
        /// a structure (4) and a locations node (6).
        /// </summary>
        public const int SECTION_LV = 0;
        public const int STRUCTURE_LV = 4;
        public const int LOCATIONS_LV = 6;

        /// <summary>
        /// Node last right-clicked as a STRUCTURE. It is consumed and set back to null by copy or
        /// paste, so each menu action applies only to that one click.
        /// </summary>
        private CustomCategory tempLocationNode;
        /// <summary>
        /// Source tree from the host. The tree view holds a clone of it, and the selection logic
        /// looks up tree-view nodes in it by node id.
        /// </summary>
        private CustomCategory workingSection;

        // source of the locations to copy
        private BallonHighlightingliTEMP highlightToRestore;
        //Restore previous positioning
        private bool restorePrevPosition;
        //remember location/Structure and replay to location
        private bool rememberInTreeView;

        /// <summary>
        /// When set, the next structure or balloon selection came from ClickOnLeftTreeBalloon. In
        /// that case rememberInTreeView becomes false for that selection, and the flag is then
        /// cleared.
        /// </summary>
        private bool replayInTreeView;
        /// <summary>
        /// Set by ReinitTreeViewSelectedItem and cleared by the next click that shows the tooltip.
        /// </summary>
        private bool isTreeViewSelection;

        /// <summary>
        /// State of copy and paste: indexToRestore holds the item id of the copied node, or -1 when
        /// nothing has been copied, and highlightItemClicked enables Paste.
        /// </summary>
        private struct BallonHighlightingliTEMP
        {
            public bool highlightItemClicked;
            public int indexToRestore;
        }

        // selection to restore after the tree is rebuilt
        private partial struct TempTheSelection
        {
            /// <summary>
            /// True when the selection is a balloon deeper than the structure level. Such a balloon
            /// is stored as a parent item id plus its index, not only by its item id.
            /// </summary>
            public bool tempTheSelection;
            public int itemId;
            public int indexBalloon;
            public int parentId;
        }

        #endregion

        #region designer fields

        private IContainer components;
        private ToolStripButton tsbAddDimension;
        private ToolStripButton tsbAddStructure;
        private ToolStripMenuItem copyLocationsMenuItem;
        private ContextMenuStrip addBalloonMenu;
        private ToolStripButton tsbAddMulti;
        private ToolStripMenuItem pasteLocationsMenuItem;
        private ToolStripMenuItem reanalyzeMenuItem;
        private ContextMenuStrip dimClickContexMenuStrip;
        private TabPage tabPage1;
        private TableLayoutPanel tableLayoutPanel;
        private ToolStrip toolStrip;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator1;
        private NoToolTipTreeView tvSections;
        private ToolStripMenuItem deleteBalloonMenuItem;
        private ToolStripMenuItem deleteMeasurmentItem;
        private ToolStripButton tsbPrint;
        private ToolStripButton tsbBalloonIt;
        private ToolStripSeparator toolStripSeparator3;

        #endregion

        #region events

        public event MeasurmentEventHandler AddDimension_Clicked;
        private object OnAddDimension_Clicked(object sender, object e)
        { return AddDimension_Clicked?.Invoke(sender, e); }

        public event GeneralEventHandler AddMulti_Clicked;
        private object OnAddMulti_Clicked(object sender)
        { return AddMulti_Clicked?.Invoke(sender); }

        public event GeneralEventHandler AddStructure_Clicked;
        private object OnAddStructure_Clicked(object sender)
        { return AddStructure_Clicked?.Invoke(sender); }

        public event MeasurmentEventHandler DeleteMeasurmentClicked;
        private object OnDeleteMeasurmentClicked(object sender, object e)
        { return DeleteMeasurmentClicked?.Invoke(sender, e); }

        public event EventHandler GeneralInfoRequested;
        private void OnGeneralInfoRequested(object sender, EventArgs e)
        {
            GeneralInfoRequested?.Invoke(sender, e);
        }

        public event CopyMeasurmentEventHandler LocationsCopy;
        private object OnLocationsCopy(object sender, int measurmentId, int location)
        { return LocationsCopy?.Invoke(sender, measurmentId, location); }

        public event MeasurmentEventHandler MeasurmentWasChocen;
        private object OnMeasurmentWasChocen(object sender, object measurmentId)
        { return MeasurmentWasChocen?.Invoke(sender, measurmentId); }

        public event GeneralEventHandler GeometricListWasChocen;
        private object OnGeometricListWasChocen(object sender)
        { return GeometricListWasChocen?.Invoke(sender); }

        public event EventHandler ReanalyzeStructure;
        private void OnReanalyzeStructure(object sender, EventArgs e)
        {
            ReanalyzeStructure?.Invoke(sender, e);
        }

        public event EventHandler PrintWasClicked;
        private void OnPrintWasClicked(object sender, EventArgs e)
        {
            PrintWasClicked?.Invoke(sender, e);
        }

        public event EventHandler BalloonItWasClicked;
        private void OnBalloonItWasClicked(object sender, EventArgs e)
        {
            BalloonItWasClicked?.Invoke(sender, e);
        }

        public event EventHandler ShowCurrentDimensionToolTipInDRW;
        private void OnShowCurrentDimensionToolTipInDRW(object sender, EventArgs e)
        {
            ShowCurrentDimensionToolTipInDRW?.Invoke(sender, e);
        }

        #endregion

        #region public properties

        /// <summary>
        /// Requires a selected node. Returns that node's item id.
        /// </summary>
        public int CurrentMeasurementId
        {
            get
            {
                var currentMeasurementNode = (CustomCategory)tvSections.SelectedNode;
                return currentMeasurementNode.GetItemId();
            }
        }
        /// <summary>
        /// Requires a selected node. Returns the node's position among its siblings, not an id.
        /// </summary>
        public int CurrentMeasurementIndex
        {
            get
            {
                var currentMeasurementNode = (CustomCategory)tvSections.SelectedNode;
                return currentMeasurementNode.Index;
            }
        }

        #endregion

        #region ctor

        public TemplateView()
        {
            // In the designer, the constructor returns before InitializeComponent, so the control
            // has no child controls there.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

            InitializeComponent();
            // Localized texts from the host's string table replace the designer's default captions
            // for the menu items.
            deleteBalloonMenuItem.Text = IGManager.Strings.GetString("cwDupl", IGManager.Culture);
            copyLocationsMenuItem.Text = IGManager.Strings.GetString("cwColor", IGManager.Culture);
            pasteLocationsMenuItem.Text = IGManager.Strings.GetString("cwQTY", IGManager.Culture);
            reanalyzeMenuItem.Text = IGManager.Strings.GetString("ctxCompDictEdit", IGManager.Culture);
            deleteMeasurmentItem.Text = IGManager.Strings.GetString("cwDupl", IGManager.Culture);

            // Starts with an empty section and no copied source (index -1), so Paste stays
            // disabled until Copy runs.
            workingSection = new CustomCategory();
            highlightToRestore = new BallonHighlightingliTEMP();
            highlightToRestore.highlightItemClicked = false;
            highlightToRestore.indexToRestore = -1;
            InitFlagsRules();
        }
        private void InitFlagsRules()
        {
            restorePrevPosition = false;
            rememberInTreeView = false;
            replayInTreeView = false;
            isTreeViewSelection = false;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Empties the view and drops the source tree, and resets the copy state and the selection
        /// flags. LoadView resets only the copy state.
        /// </summary>
        public void Clear()
        {
            tvSections.Nodes.Clear();
            workingSection = null;
            highlightToRestore = new BallonHighlightingliTEMP();
            highlightToRestore.highlightItemClicked = false;
            highlightToRestore.indexToRestore = -1;
            InitFlagsRules();
        }

        /// <summary>
        /// Forgets any copied locations, leaving the tree and the flags as they are.
        /// </summary>
        public void LoadView()
        {
            highlightToRestore = new BallonHighlightingliTEMP();
            highlightToRestore.highlightItemClicked = false;
            highlightToRestore.indexToRestore = -1;
        }

        #endregion

        #region events

        #region menu

        /// <summary>
        /// Finds the structure context of the selection, raises AddDimension_Clicked, and reloads
        /// the tree the handler returns. The new node is then selected.
        /// </summary>
        private void addDimension_Click(object sender, EventArgs e)
        {
            CustomCategory selectedNode = (CustomCategory)tvSections.SelectedNode;
            // A node qualifies when its ancestor at depth 4 is a STRUCTURE or its ancestor at
            // depth 6 is LOCATIONS. For a node shallower than that, the ancestor lookup returns
            // null, so the test is false.
            bool isStructure = IsNodeOnLevelOfType(selectedNode, STRUCTURE_LV, CustomCategory.CategoryTypes.STRUCTURE);
            bool isLocation = IsNodeOnLevelOfType(selectedNode, LOCATIONS_LV, CustomCategory.CategoryTypes.LOCATIONS);
            object structureId = null;
            if (isStructure || isLocation)
            {
                // With a locations ancestor, the id comes from the depth-6 node; otherwise it
                // comes from the depth-4 structure. When neither applies, structureId stays null.
                int level = isLocation ? LOCATIONS_LV : STRUCTURE_LV;
                structureId = GetBalloonStructureByHisParent(selectedNode, level).GetItemId();
            }

            // The handler must return an object[] with the rebuilt section tree at [0] and the
            // node id of the new item at [1].
            object[] result = (object[])OnAddDimension_Clicked(sender, structureId);
            workingSection = (CustomCategory)result[0];
            LoadSectionToTreeView(workingSection, false, default(TempTheSelection));
            // Matches by node id in the freshly cloned view. Assigning the result raises
            // AfterSelect, which updates the toolbar and notifies the host.
            var newTreeItem = _localFindNodeByIndex((CustomCategory)tvSections.Nodes[0], (int)result[1]);

            tvSections.SelectedNode = newTreeItem;
        }
        /// <summary>
        /// Same flow as adding a dimension, but no structure context is passed to the host.
        /// </summary>
        private void addStructure_Click(object sender, EventArgs e)
        {
            object[] result = (object[])OnAddStructure_Clicked(this);
            workingSection = (CustomCategory)result[0];
            LoadSectionToTreeView(workingSection, false, default(TempTheSelection));
            var newTreeItem = _localFindNodeByIndex((CustomCategory)tvSections.Nodes[0], (int)result[1]);

            tvSections.SelectedNode = newTreeItem;
        }
        /// <summary>
        /// The host returns the tree after the deletion. The reload selects the root, because no
        /// selection is restored.
        /// </summary>
        private void deleteBalloonMenuItem_Click(object sender, EventArgs e)
        {
            workingSection = (CustomCategory)OnDeleteMeasurmentClicked(this, e);
            LoadSectionToTreeView(workingSection, false, default(TempTheSelection));
        }
        private void deleteMeasurmentItem_Click(object sender, EventArgs e)
        {
            workingSection = (CustomCategory)OnDeleteMeasurmentClicked(this, e);
            LoadSectionToTreeView(workingSection, false, default(TempTheSelection));
        }
        /// <summary>
        /// Copy only records which node to copy from, as an item id. Nothing reaches the host until
        /// Paste.
        /// </summary>
        private void copyLocationsMenuItem_Click(object sender, EventArgs e)
        {
            if (tempLocationNode != null)
            {
                CustomCategory cat = tempLocationNode;
                tempLocationNode = null;
                int measurmentId = cat.GetItemId();
                highlightToRestore.highlightItemClicked = true;
                highlightToRestore.indexToRestore = measurmentId;
            }
        }
        private void tsbAddMulti_Click(object sender, EventArgs e)
        {
            OnAddMulti_Clicked(sender);
        }
        /// <summary>
        /// Pastes the copied locations into the structure that was right-clicked. The host returns
        /// a new tree, which is then reloaded with the old selection restored.
        /// </summary>
        private void pasteLocationsMenuItem_Click(object sender, EventArgs e)
        {
            if (tempLocationNode != null)
            {
                CustomCategory tempSelectionStructure_MenuContext = tempLocationNode;
                tempLocationNode = null;
                // The source id comes from the earlier Copy; the target is the node under this
                // right-click.
                int measurmentId = highlightToRestore.indexToRestore;
                int structure_id = tempSelectionStructure_MenuContext.GetItemId();

                var _new = (CustomCategory)OnLocationsCopy(this, measurmentId, structure_id);

                if (_new != null)
                {
                    // The root's node id and the selection are read before workingSection is
                    // replaced, because both lookups use the old tree.
                    int rootNodeId = ((CustomCategory)tvSections.Nodes[0]).GetNodeId();
                    TempTheSelection selection = GetCurrentSelection();
                    workingSection = _new;
                    CustomCategory rootNode = _localFindNodeByIndex(workingSection, rootNodeId);
                    // The view is reloaded from the node in the new tree whose node id matches the
                    // old root, while workingSection holds the whole new tree.
                    LoadSectionToTreeView(rootNode, true, selection);
                }
            }
        }
        private void reanalyzeMenuItem_Click(object sender, EventArgs e)
        {
            OnReanalyzeStructure(this, e);
        }

        #endregion
        /// <summary>
        /// A selection made while restorePrevPosition is set is ignored once. Only the toolbar
        /// update and the host notification are skipped.
        /// </summary>
        private void tvSections_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (restorePrevPosition)
            {
                restorePrevPosition = false;
                Trace.WriteLine("templateView::treeView_AfterSelect RETURN");
                return;
            }
            CustomCategory selectedNode = (CustomCategory)tvSections.SelectedNode;

            //update the menu Toolstrip of the TemplateView
            TemplateView_SetToolStripMenu(selectedNode);

            UpdateTreeViewForCurrentSelectedNode(selectedNode);
        }

        /// <summary>
        /// Looks up the selected view node in the source tree by node id, and raises the event that
        /// fits its item type. Types not listed are ignored.
        /// </summary>
        private void UpdateTreeViewForCurrentSelectedNode(CustomCategory selectedNode)
        {
            // The view holds a clone, so the type and depth are read from the matching source
            // node.
            CustomCategory realSectionNode =
                _localFindNodeByIndex(workingSection, selectedNode.GetNodeId());

            switch (realSectionNode.GetItemType())
            {
                default:
                    break;

                case CustomCategory.CategoryTypes.GENERAL_INFO:
                    OnGeneralInfoRequested(this, new EventArgs());
                    break;

                case CustomCategory.CategoryTypes.STRUCTURE:
                case CustomCategory.CategoryTypes.MULTISTRUCTURE:
                    // Selections by the user set rememberInTreeView to true. Selections replayed
                    // by ClickOnLeftTreeBalloon set it to false, and the replay flag is consumed
                    // here.
                    rememberInTreeView = !replayInTreeView;
                    replayInTreeView = false;

                    // Payload: [0] is a structure item id, left null for structures; [1] is the
                    // remember flag.
                    object[] updateDataForStructureNode_params = new object[2];
                    updateDataForStructureNode_params[1] = rememberInTreeView;
                    object[] targetActiveTemplateParam_forStructureNode = updateDataForStructureNode_params;

                    OnMeasurmentWasChocen(this, targetActiveTemplateParam_forStructureNode);
                    break;

                case CustomCategory.CategoryTypes.BALLOON:
                    object[] targetActiveTemplateParam_forBalloonNode = new object[2];
                    // Only a balloon at depth 7 gets the item id of its depth-4 ancestor at [0].
                    // Shallower balloons send null there.
                    if (realSectionNode.Level == 7)
                    {
                        CustomCategory structure = GetBalloonStructureByHisParent(realSectionNode, STRUCTURE_LV);
                        targetActiveTemplateParam_forBalloonNode[0] = structure.GetItemId(); // structure index
                    }

                    rememberInTreeView = !replayInTreeView;
                    replayInTreeView = false;

                    targetActiveTemplateParam_forBalloonNode[1] = rememberInTreeView;

                    this.OnMeasurmentWasChocen(this, targetActiveTemplateParam_forBalloonNode);
                    break;

                case CustomCategory.CategoryTypes.GEOMETRIC_LIST:
                    OnGeometricListWasChocen(this);
                    break;
            }
        }

        private void tvSections_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            GlobalControlFunctions.DrawNode(e, tvSections);
        }
        /// <summary>
        /// A right-click selects the node under the cursor first, which raises AfterSelect, and
        /// then opens the menu for that node's type.
        /// </summary>
        private void tvSections_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                //show menu strip
                CustomCategory menuStructure = (CustomCategory)tvSections.GetNodeAt(e.X, e.Y);
                // Assigned before the null check, so a right-click on empty space clears the
                // selection.
                tvSections.SelectedNode = menuStructure;
                if (menuStructure == null) return;
                switch (menuStructure.GetItemType())
                {
                    case CustomCategory.CategoryTypes.STRUCTURE:
                        tempLocationNode = menuStructure;
                        MenuContext_SetToolStripMenu();
                        dimClickContexMenuStrip.Show(tvSections, e.Location);
                        break;
                    case CustomCategory.CategoryTypes.BALLOON:
                        // Delete is disabled only for a balloon whose parent is at depth 5 and is
                        // the first child. For example, a parent with Level 5 and Index 0 gives
                        // false.
                        deleteBalloonMenuItem.Enabled = menuStructure.Parent.Level != 5 || menuStructure.Parent.Index != 0;
                        addBalloonMenu.Show(tvSections, e.Location);
                        break;
                    default:
                        return;
                }
            }
        }
        private void tsbPrint_Click(object sender, EventArgs e)
        {
            OnPrintWasClicked(this, e);
        }
        private void tsbBalloonIt_Click(object sender, EventArgs e)
        {
            OnBalloonItWasClicked(this, e);
        }
        /// <summary>
        /// Shows the dimension tooltip once, after a reinitialised selection, when the user
        /// selected it and the option is on.
        /// </summary>
        private void tvSections_Click(object sender, EventArgs e)
        {
            if (isTreeViewSelection && rememberInTreeView && IGManager.Options.showDimToolTip)
            {
                Trace.WriteLine("templateView::treeView_Click SHOW TOOLTIP");
                isTreeViewSelection = false;
                OnShowCurrentDimensionToolTipInDRW(this, null);
            }
        }
        #endregion

        #region internal methods

        /// <summary>
        /// With the flag set, the first AfterSelect raised afterwards is swallowed and the tooltip
        /// is armed. Setting the node to null and back makes the reassignment a change of
        /// selection, so the handlers run again for the same node.
        /// </summary>
        internal void ReinitTreeViewSelectedItem(bool shownToolTipUndoneState)
        {
            if (shownToolTipUndoneState)
            {
                restorePrevPosition = true;
                isTreeViewSelection = true;
                GlobalControlFunctions.ResetTreeSelectedNode(this.tvSections);
            }

            //realoading the current treeview selection
            TreeNode _selectedComponent = tvSections.SelectedNode;
            tvSections.SelectedNode = null;
            tvSections.SelectedNode = _selectedComponent;
        }

        /// <summary>
        /// Selects the node that matches the given id in the shown tree. The replay flag makes that
        /// selection skip rememberInTreeView; if nothing matches, nothing changes.
        /// </summary>
        internal void ClickOnLeftTreeBalloon(int currentTreeSelectedGeometryId)
        {
            if (tvSections.Nodes.Count != 0)
            {
                CustomCategory mTItem = GlobalControlFunctions.FindNodeFromIndex(currentTreeSelectedGeometryId, (CustomCategory)tvSections.Nodes[0]);
                if (mTItem != null)
                {
                    replayInTreeView = true;
                    tvSections.SelectedNode = mTItem;
                }
            }
        }

        /// <summary>
        /// Captures the selection from the old tree before replacing it, then reloads the new part
        /// and tries to select the same item.
        /// </summary>
        internal void NotifyOfNewPart(CustomCategory partPicked)
        {
            // This must run before workingSection changes, because GetSelectionInfo looks nodes up
            // in the current source tree.
            TempTheSelection selection = GetCurrentSelection();
            workingSection = partPicked;
            LoadSectionToTreeView(workingSection, true, selection);
        }

        /// <summary>
        /// For a node at depth 6, returns its depth-4 ancestor's item id. For depth 7, it returns
        /// the depth-6 ancestor's item id, and for any other depth -1.
        /// </summary>
        internal int GetStructureForBalloon()
        {
            CustomCategory selectedItem_in_current_active_sheet = (CustomCategory)tvSections.SelectedNode;
            switch (selectedItem_in_current_active_sheet.Level)
            {
                case 6:
                    {
                        CustomCategory parentLocationsCatagory = GetBalloonStructureByHisParent(selectedItem_in_current_active_sheet, selectedItem_in_current_active_sheet.Level - 2);

                        return parentLocationsCatagory.GetItemId();
                    }
                case 7:
                    {
                        CustomCategory parentLocationsCatagory = GetBalloonStructureByHisParent(selectedItem_in_current_active_sheet, selectedItem_in_current_active_sheet.Level - 1);

                        return parentLocationsCatagory.GetItemId();
                    }
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Returns the shown nodes, not the source nodes, of every balloon whose item id matches.
        /// They are collected in depth-first order.
        /// </summary>
        internal List<CustomCategory> GetBalloonNodes(int measurmentId)
        {
            List<CustomCategory> balloons = new List<CustomCategory>();
            // The search starts at the source root's second child, mapped to its clone in the view
            // by node id.
            CustomCategory sectionNode = (CustomCategory)workingSection.Nodes[1];
            sectionNode = _localFindNodeByIndex((CustomCategory)tvSections.Nodes[0], sectionNode.GetNodeId());
            CollectBalloonNodes(sectionNode, measurmentId, ref balloons);
            return balloons;
        }

        internal void ExpandTree()
        {
            tvSections.ExpandAll();
        }

        #endregion

        #region tree building

        /// <summary>
        /// Replaces the whole view with a clone of the section. Setting SelectedNode raises
        /// AfterSelect, so the toolbar is updated and the host is notified on each reload.
        /// </summary>
        private void LoadSectionToTreeView(CustomCategory section, bool restoreSelection, TempTheSelection selection)
        {
            tvSections.Nodes.Clear();
            // The clone is shown so that the view's nodes are separate from the source nodes.
            // Lookups go back to the source only by node id.
            tvSections.Nodes.Add((TreeNode)section.Clone());
            // An itemId of -1 means there is nothing to restore. If FindSelectedNode returns null,
            // the view ends up with no selection.
            if (restoreSelection && selection.itemId != -1)
            {
                tvSections.SelectedNode = FindSelectedNode((CustomCategory)tvSections.Nodes[0], selection);
            }
            else
            {
                tvSections.SelectedNode = tvSections.Nodes[0];
            }
            tvSections.ExpandAll();
        }

        /// <summary>
        /// Reverses GetSelectionInfo. A plain selection is found by item id; a deep balloon is
        /// found through its parent's item id and its stored index.
        /// </summary>
        private CustomCategory FindSelectedNode(CustomCategory tree, TempTheSelection selection)
        {
            if (!selection.tempTheSelection)
            {
                return _localFindItemByIndex(tree, selection.itemId);
            }
            // Under a structure, balloons sit one level down, in the structure's first child. For
            // example, with indexBalloon 2 the result is Nodes[0].Nodes[2], and an index out of
            // range gives null.
            CustomCategory parentNode = _localFindItemByIndex(tree, selection.parentId);
            if (parentNode == null) return null;
            if (parentNode.GetItemType() == CustomCategory.CategoryTypes.STRUCTURE)
            {
                if (parentNode.Nodes.Count == 0 || selection.indexBalloon >= parentNode.Nodes[0].Nodes.Count) return null;
                return (CustomCategory)parentNode.Nodes[0].Nodes[selection.indexBalloon];
            }
            if (selection.indexBalloon >= parentNode.Nodes.Count) return null;
            return (CustomCategory)parentNode.Nodes[selection.indexBalloon];
        }

        /// <summary>
        /// Records how to find the node again after a rebuild. Only the item id is kept, unless the
        /// node is a balloon below depth 4.
        /// </summary>
        private TempTheSelection GetSelectionInfo(CustomCategory node)
        {
            CustomCategory sectionNode = _localFindNodeByIndex(workingSection, node.GetNodeId());
            TempTheSelection selection = default(TempTheSelection);
            // Depth and type are read from the source node that matches the shown node.
            selection.tempTheSelection = sectionNode.GetItemType() == CustomCategory.CategoryTypes.BALLOON && sectionNode.Level > STRUCTURE_LV;
            if (selection.tempTheSelection)
            {
                selection.indexBalloon = sectionNode.Index;
                // A depth-7 balloon is stored relative to its depth-6 ancestor. Other deep
                // balloons, such as one at depth 6, are stored relative to their depth-4
                // structure, and FindSelectedNode's structure branch matches that shape.
                int parentLevel = sectionNode.Level == 7 ? LOCATIONS_LV : STRUCTURE_LV;
                selection.parentId = GetBalloonStructureByHisParent(sectionNode, parentLevel).GetItemId();
            }
            selection.itemId = sectionNode.GetItemId();
            return selection;
        }

        /// <summary>
        /// Without a selected node, the reset selection is returned unchanged.
        /// </summary>
        private TempTheSelection GetCurrentSelection()
        {
            TempTheSelection selection = default(TempTheSelection);
            selection.Reset();
            if (tvSections.SelectedNode != null)
            {
                CustomCategory selectedNode = (CustomCategory)tvSections.SelectedNode;
                selection = GetSelectionInfo(selectedNode);
            }
            return selection;
        }

        /// <summary>
        /// Walks the whole subtree depth first. A matching balloon is added and its children are
        /// still searched.
        /// </summary>
        private void CollectBalloonNodes(CustomCategory parentNode, int measurmentId, ref List<CustomCategory> balloons)
        {
            foreach (CustomCategory node in parentNode.Nodes)
            {
                if (node.GetItemType() == CustomCategory.CategoryTypes.BALLOON && node.GetItemId() == measurmentId)
                {
                    balloons.Add(node);
                }
                if (node.Nodes.Count > 0)
                {
                    CollectBalloonNodes(node, measurmentId, ref balloons);
                }
            }
        }

        #endregion

        #region node finder

        /// <summary>
        /// Finds a balloon, structure or locations node by its item id
        /// </summary>
        private CustomCategory _localFindItemByIndex(CustomCategory template, int itemId)
        {
            // Only BALLOON, STRUCTURE and LOCATIONS nodes can match, so an item id on other node
            // types is ignored.
            if (template.GetItemType() == CustomCategory.CategoryTypes.BALLOON
                || template.GetItemType() == CustomCategory.CategoryTypes.STRUCTURE
                || template.GetItemType() == CustomCategory.CategoryTypes.LOCATIONS)
            {
                if (template.GetItemId() == itemId)
                    return template;
            }

            // Pre-order search, so when several nodes share an item id, the first one reached
            // wins.
            for (int i = 0; i < template.Nodes.Count; i++)
            {
                CustomCategory resultNode =
                    _localFindItemByIndex((CustomCategory)template.Nodes[i], itemId);
                if (resultNode != null)
                    return resultNode;
            }
            return null;
        }

        /// <summary>
        /// Finds a node by its node id
        /// </summary>
        private CustomCategory _localFindNodeByIndex(CustomCategory tree, int nodeId)
        {
            // Pre-order search by node id, starting with the root itself. It returns null when no
            // node matches.
            if (tree.GetNodeId() == nodeId) return tree;
            for (int i = 0; i < tree.Nodes.Count; i++)
            {
                CustomCategory _newTreeNodeItem = _localFindNodeByIndex((CustomCategory)tree.Nodes[i], nodeId);
                if (_newTreeNodeItem != null) return _newTreeNodeItem;
            }
            return null;
        }

        #endregion

        #region helpers

        #region ToolStripMenu

        /// <summary>
        /// The Node was right mouse-clicked - so we set that node context menu 
        /// </summary>
        private void MenuContext_SetToolStripMenu()
        {
            // Copy and Reanalyze are always on for a structure; Paste waits for a Copy.
            copyLocationsMenuItem.Enabled = true;
            // After one Copy, this flag stays set until Clear or LoadView, so several pastes can
            // reuse the same source.
            pasteLocationsMenuItem.Enabled = highlightToRestore.highlightItemClicked;
            reanalyzeMenuItem.Enabled = true;
        }

        /// <summary>
        /// Set the Menu TOOLSTRIP status - that is the TemplateView top MENU
        /// </summary>
        /// <param name="selectedNodeItem"></param>
        private void TemplateView_SetToolStripMenu(CustomCategory selectedNodeItem)
        {
            // The root, at depth 0, must be a SECTIONS node for either add button to be enabled.
            bool isUnderSections = IsNodeOnLevelOfType(selectedNodeItem, SECTION_LV, CustomCategory.CategoryTypes.SECTIONS);
            bool canAddDimension = ToolBarWasEnability(selectedNodeItem);

            tsbAddMulti.Enabled = isUnderSections;
            // Add dimension needs both conditions to hold, while Add structure is always disabled
            // here.
            tsbAddDimension.Enabled = !isUnderSections ? false : canAddDimension;
            tsbAddStructure.Enabled = false;
        }

        #endregion

        /// <summary>
        /// Walks up the parent chain to the ancestor at the given depth. For example, from depth 7
        /// to depth 4 takes three Parent steps. It returns null for a negative depth or a node
        /// shallower than the target.
        /// </summary>
        private CustomCategory GetBalloonStructureByHisParent(CustomCategory treeItemNode, int treeLvl)
        {
            if (treeLvl < 0 || treeItemNode.Level < treeLvl)
            {
                return null;
            }
            TreeNode node = treeItemNode;
            // A node already at the target depth is returned as it is.
            for (int level = treeItemNode.Level; level > treeLvl; level--)
            {
                node = node.Parent;
            }
            return (CustomCategory)node;
        }

        /// <summary>
        /// False for SECTIONS and GENERAL_INFO nodes, and for any node whose text equals the
        /// localized string for that resource key.
        /// </summary>
        private bool ToolBarWasEnability(CustomCategory selectedNodeItem)
        {
            return selectedNodeItem.GetItemType() != CustomCategory.CategoryTypes.SECTIONS
                   && selectedNodeItem.GetItemType() != CustomCategory.CategoryTypes.GENERAL_INFO
                   && !selectedNodeItem.Text.Equals(IGManager.Strings.GetString("BstrLocations", IGManager.Culture));
        }

        /// <summary>
        /// Treats a node too shallow to have an ancestor at that depth as not matching.
        /// </summary>
        private bool IsNodeOnLevelOfType(CustomCategory node, int level, CustomCategory.CategoryTypes type)
        {
            CustomCategory levelNode = GetBalloonStructureByHisParent(node, level);
            return levelNode != null && levelNode.GetItemType() == type;
        }

        #endregion

        /// <summary>
        /// Disposes the designer container, which owns both context menus.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region designer

        /// <summary>
        /// Builds the layout, with a fixed 25-pixel toolbar row above a tree view that fills the
        /// rest, and connects every button, menu and tree event to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TemplateView));
            tableLayoutPanel = new TableLayoutPanel();
            toolStrip = new ToolStrip();
            tsbAddDimension = new ToolStripButton();
            tsbAddStructure = new ToolStripButton();
            tsbAddMulti = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            tsbPrint = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            tsbBalloonIt = new ToolStripButton();
            toolStripSeparator3 = new ToolStripSeparator();
            tvSections = new NoToolTipTreeView();
            dimClickContexMenuStrip = new ContextMenuStrip(components);
            copyLocationsMenuItem = new ToolStripMenuItem();
            pasteLocationsMenuItem = new ToolStripMenuItem();
            reanalyzeMenuItem = new ToolStripMenuItem();
            deleteMeasurmentItem = new ToolStripMenuItem();
            tabPage1 = new TabPage();
            addBalloonMenu = new ContextMenuStrip(components);
            deleteBalloonMenuItem = new ToolStripMenuItem();
            tableLayoutPanel.SuspendLayout();
            toolStrip.SuspendLayout();
            dimClickContexMenuStrip.SuspendLayout();
            addBalloonMenu.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 1;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(toolStrip, 0, 0);
            tableLayoutPanel.Controls.Add(tvSections, 0, 1);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 2;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Size = new Size(296, 219);
            tableLayoutPanel.TabIndex = 8;
            // 
            // toolStrip
            // 
            toolStrip.Dock = DockStyle.Fill;
            toolStrip.Font = new Font(FontFamily.GenericSansSerif, 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip.Items.AddRange(new ToolStripItem[] {
                tsbAddDimension,
                tsbAddStructure,
                tsbAddMulti,
                toolStripSeparator1,
                tsbPrint,
                toolStripSeparator2,
                tsbBalloonIt,
                toolStripSeparator3});
            toolStrip.Location = new Point(0, 0);
            toolStrip.Name = "toolStrip";
            toolStrip.RenderMode = ToolStripRenderMode.System;
            toolStrip.Size = new Size(296, 25);
            toolStrip.Stretch = true;
            toolStrip.TabIndex = 4;
            // 
            // tsbAddDimension
            // 
            tsbAddDimension.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbAddDimension.Image = (Image)resources.GetObject("tsbAddDimension.Image");
            tsbAddDimension.ImageTransparentColor = Color.Magenta;
            tsbAddDimension.Name = "tsbAddDimension";
            tsbAddDimension.Size = new Size(23, 22);
            tsbAddDimension.Text = "Add dimension";
            tsbAddDimension.ToolTipText = "Add dimension";
            tsbAddDimension.Click += new EventHandler(addDimension_Click);
            // 
            // tsbAddStructure
            // 
            tsbAddStructure.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbAddStructure.Image = (Image)resources.GetObject("tsbAddStructure.Image");
            tsbAddStructure.ImageTransparentColor = Color.Magenta;
            tsbAddStructure.Name = "tsbAddStructure";
            tsbAddStructure.Size = new Size(23, 22);
            tsbAddStructure.Text = "Add structure";
            tsbAddStructure.Click += new EventHandler(addStructure_Click);
            // 
            // tsbAddMulti
            // 
            tsbAddMulti.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbAddMulti.Enabled = false;
            tsbAddMulti.Image = (Image)resources.GetObject("tsbAddMulti.Image");
            tsbAddMulti.ImageTransparentColor = Color.Magenta;
            tsbAddMulti.Name = "tsbAddMulti";
            tsbAddMulti.Size = new Size(23, 22);
            tsbAddMulti.Text = "Add multiple";
            tsbAddMulti.Click += new EventHandler(tsbAddMulti_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 25);
            // 
            // tsbPrint
            // 
            tsbPrint.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbPrint.Image = (Image)resources.GetObject("tsbPrint.Image");
            tsbPrint.ImageTransparentColor = Color.Magenta;
            tsbPrint.Name = "tsbPrint";
            tsbPrint.Size = new Size(23, 22);
            tsbPrint.Text = "Print";
            tsbPrint.Click += new EventHandler(tsbPrint_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(6, 25);
            // 
            // tsbBalloonIt
            // 
            tsbBalloonIt.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tsbBalloonIt.ImageTransparentColor = Color.Magenta;
            tsbBalloonIt.Name = "tsbBalloonIt";
            tsbBalloonIt.Size = new Size(73, 22);
            tsbBalloonIt.Text = "Balloon it";
            tsbBalloonIt.Click += new EventHandler(tsbBalloonIt_Click);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(6, 25);
            // 
            // tvSections
            // 
            tvSections.Dock = DockStyle.Fill;
            tvSections.DrawMode = TreeViewDrawMode.OwnerDrawText;
            tvSections.HideSelection = false;
            tvSections.Location = new Point(3, 28);
            tvSections.Name = "tvSections";
            tvSections.Size = new Size(290, 188);
            tvSections.TabIndex = 0;
            tvSections.MouseClick += new MouseEventHandler(tvSections_MouseClick);
            tvSections.DrawNode += new DrawTreeNodeEventHandler(tvSections_DrawNode);
            tvSections.AfterSelect += new TreeViewEventHandler(tvSections_AfterSelect);
            tvSections.Click += new EventHandler(tvSections_Click);
            // 
            // dimClickContexMenuStrip
            // 
            dimClickContexMenuStrip.Items.AddRange(new ToolStripItem[] {
                copyLocationsMenuItem,
                pasteLocationsMenuItem,
                reanalyzeMenuItem,
                deleteMeasurmentItem});
            dimClickContexMenuStrip.Name = "dimClickContexMenuStrip";
            dimClickContexMenuStrip.Size = new Size(157, 92);
            // 
            // copyLocationsMenuItem
            // 
            copyLocationsMenuItem.Enabled = false;
            copyLocationsMenuItem.Name = "copyLocationsMenuItem";
            copyLocationsMenuItem.Size = new Size(156, 22);
            copyLocationsMenuItem.Text = "Copy locations";
            copyLocationsMenuItem.Click += new EventHandler(copyLocationsMenuItem_Click);
            // 
            // pasteLocationsMenuItem
            // 
            pasteLocationsMenuItem.Enabled = false;
            pasteLocationsMenuItem.Name = "pasteLocationsMenuItem";
            pasteLocationsMenuItem.Size = new Size(156, 22);
            pasteLocationsMenuItem.Text = "Paste locations";
            pasteLocationsMenuItem.Click += new EventHandler(pasteLocationsMenuItem_Click);
            // 
            // reanalyzeMenuItem
            // 
            reanalyzeMenuItem.Enabled = false;
            reanalyzeMenuItem.Name = "reanalyzeMenuItem";
            reanalyzeMenuItem.Size = new Size(156, 22);
            reanalyzeMenuItem.Text = "Reanalyze";
            reanalyzeMenuItem.Click += new EventHandler(reanalyzeMenuItem_Click);
            // 
            // deleteMeasurmentItem
            // 
            deleteMeasurmentItem.Name = "deleteMeasurmentItem";
            deleteMeasurmentItem.Size = new Size(156, 22);
            deleteMeasurmentItem.Text = "Delete";
            deleteMeasurmentItem.Click += new EventHandler(deleteMeasurmentItem_Click);
            // 
            // tabPage1
            // 
            tabPage1.Location = new Point(4, 25);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(3);
            tabPage1.Size = new Size(273, 208);
            tabPage1.TabIndex = 1;
            tabPage1.Text = "tabPage1";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // addBalloonMenu
            // 
            addBalloonMenu.Items.AddRange(new ToolStripItem[] {
                deleteBalloonMenuItem});
            addBalloonMenu.Name = "dimClickContexMenuStrip";
            addBalloonMenu.Size = new Size(118, 26);
            // 
            // deleteBalloonMenuItem
            // 
            deleteBalloonMenuItem.Name = "deleteBalloonMenuItem";
            deleteBalloonMenuItem.Size = new Size(117, 22);
            deleteBalloonMenuItem.Text = "Delete";
            deleteBalloonMenuItem.Click += new EventHandler(deleteBalloonMenuItem_Click);
            // 
            // TemplateView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Name = "TemplateView";
            Size = new Size(296, 219);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            dimClickContexMenuStrip.ResumeLayout(false);
            addBalloonMenu.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
