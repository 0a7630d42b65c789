/*
 * Shows a tree of measurement nodes with a toolbar, a filter button and two context menus, and
 * turns user actions into events that a host answers. Most actions raise an event whose handler
 * returns an object array holding a new tree to show, an all-approved flag and a separate source
 * tree. The control shows a clone of the tree and keeps the source tree in sourceTree, which later
 * maps displayed nodes back by node id. Selection flags are set and consumed across AfterSelect,
 * Click and the internal select and refresh methods, and copy must run before paste because they
 * share editState.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System;

namespace TelmeNix.Forms
{
    /// <summary>
    /// WinForms control that shows a view of a session tree (dimensions/structure/locations view), represents it
    /// in a tree and allows performing various actions on it (copy, delete, etc.)
    /// </summary>
    public partial class TemplateView : UserControl
    {
        /// <summary>
        /// Tree depths as TreeNode.Level reports them, with the root at 0; they choose which
        /// ancestor IsKindAtLevel, GetAncestorAtLevel and GetLocation inspect.
        /// </summary>
        public const int SECTION_LV = 0;
        public const int STRUCTURE_LV = 4;
        public const int LOCATIONS_LV = 6;

        /// <summary>
        /// Owns the context menus and image list created with it, so Dispose can release them
        /// together.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Requires a selected node; with nothing selected the cast gives null and the call on it
        /// throws.
        /// </summary>
        public int CurrentMeasurementId
        {
            get
            {
                MeasurementNode node = (MeasurementNode)treeView.SelectedNode;
                return node.GetMeasurementId();
            }
        }

        /// <summary>
        /// Position among siblings of the selected node, not a measurement id; it has the same
        /// precondition as CurrentMeasurementId.
        /// </summary>
        public int CurrentMeasurementIndex
        {
            get
            {
                MeasurementNode node = (MeasurementNode)treeView.SelectedNode;
                return node.Index;
            }
        }

        /// <summary>
        /// Hands out filterButton's current filter, the same object that FilterEnabled subscribers
        /// receive.
        /// </summary>
        public TelmeNix.Filters.ObjectFilter Filter
        {
            get { return filterButton.Filter; }
        }

        public TemplateView()
        {
            // In the designer the constructor stops before InitializeComponent, so no child
            // controls exist and every field stays unset.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }
            InitializeComponent();
            // Image 0 is the visible-state image, the one SetImageForState(false) also picks.
            hideButton.Image = imageList.Images[0];
            // Replaces the texts set in InitializeComponent with strings looked up in IGManager's
            // resources for its current culture.
            deleteMeasurementMenuItem.Text = IGManager.Strings.GetString("cwDupl", IGManager.Culture);
            copyMenuItem.Text = IGManager.Strings.GetString("cwColor", IGManager.Culture);
            pasteMenuItem.Text = IGManager.Strings.GetString("cwQTY", IGManager.Culture);
            reanalyzeMenuItem.Text = IGManager.Strings.GetString("ctxCompDictEdit", IGManager.Culture);
            deleteStructureMenuItem.Text = IGManager.Strings.GetString("cwDupl", IGManager.Culture);
            addDimensionButton.Text = IGManager.Strings.GetString("cwaddDim", IGManager.Culture);
            addDimensionButton.ToolTipText = IGManager.Strings.GetString("cwaddDim", IGManager.Culture);
            removeDimensionButton.Text = IGManager.Strings.GetString("cwRemoveDim", IGManager.Culture);
            removeDimensionButton.ToolTipText = IGManager.Strings.GetString("cwRemoveDim", IGManager.Culture);
            hideButton.Text = IGManager.Strings.GetString("cwHide", IGManager.Culture);
            hideButton.ToolTipText = IGManager.Strings.GetString("cwHide", IGManager.Culture);
            approveAllButton.Text = IGManager.Strings.GetString("cwStructApproveAll", IGManager.Culture);
            approveAllButton.ToolTipText = IGManager.Strings.GetString("cwStructApproveAll", IGManager.Culture);
            balloonButton.Text = IGManager.Strings.GetString("cwBalloonIt", IGManager.Culture);
            balloonButton.ToolTipText = IGManager.Strings.GetString("cwBalloonIt", IGManager.Culture);
            printButton.Text = IGManager.Strings.GetString("cwPrint", IGManager.Culture);
            printButton.ToolTipText = IGManager.Strings.GetString("cwPrint", IGManager.Culture);
            // Empty source tree that stays until a host supplies one with a reload or a button
            // reply.
            sourceTree = new MeasurementNode();
            // No copy source yet, which keeps the paste item disabled.
            editState = new EditState { hasCopySource = false, copySourceId = -1 };
            ResetSelectionFlags();
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Lays out the toolbar in a fixed 25-pixel first row and the tree panel in the rest, with
        /// the filter button over the tree's top right, and wires the UI handlers below.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateView));
            layoutPanel = new System.Windows.Forms.TableLayoutPanel();
            toolStrip = new System.Windows.Forms.ToolStrip();
            addDimensionButton = new System.Windows.Forms.ToolStripButton();
            removeDimensionButton = new System.Windows.Forms.ToolStripButton();
            hideButton = new System.Windows.Forms.ToolStripButton();
            approveAllButton = new System.Windows.Forms.ToolStripButton();
            separator1 = new System.Windows.Forms.ToolStripSeparator();
            balloonButton = new System.Windows.Forms.ToolStripButton();
            separator2 = new System.Windows.Forms.ToolStripSeparator();
            printButton = new System.Windows.Forms.ToolStripButton();
            separator3 = new System.Windows.Forms.ToolStripSeparator();
            treePanel = new System.Windows.Forms.Panel();
            filterButton = new global::TelmeNix.Controls.FilterButton();
            treeView = new global::TelmeNix.NoToolTipTreeView();
            structureContextMenu = new System.Windows.Forms.ContextMenuStrip(components);
            approveStructureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            reanalyzeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            deleteStructureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            dimsTabPage = new System.Windows.Forms.TabPage();
            measurementContextMenu = new System.Windows.Forms.ContextMenuStrip(components);
            approveMeasurementMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            deleteMeasurementMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            imageList = new System.Windows.Forms.ImageList(components);
            layoutPanel.SuspendLayout();
            toolStrip.SuspendLayout();
            treePanel.SuspendLayout();
            structureContextMenu.SuspendLayout();
            measurementContextMenu.SuspendLayout();
            SuspendLayout();
            // 
            // layoutPanel
            // 
            layoutPanel.ColumnCount = 1;
            layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            layoutPanel.Controls.Add(toolStrip, 0, 0);
            layoutPanel.Controls.Add(treePanel, 0, 1);
            layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutPanel.Location = new System.Drawing.Point(0, 0);
            layoutPanel.Name = "layoutPanel";
            layoutPanel.RowCount = 2;
            layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            layoutPanel.Size = new System.Drawing.Size(296, 219);
            layoutPanel.TabIndex = 8;
            // 
            // toolStrip
            // 
            toolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            toolStrip.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            addDimensionButton,
            removeDimensionButton,
            hideButton,
            approveAllButton,
            separator1,
            balloonButton,
            separator2,
            printButton,
            separator3});
            toolStrip.Location = new System.Drawing.Point(0, 0);
            toolStrip.Name = "toolStrip";
            toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            toolStrip.Size = new System.Drawing.Size(296, 25);
            toolStrip.Stretch = true;
            toolStrip.TabIndex = 4;
            // 
            // addDimensionButton
            // 
            addDimensionButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            addDimensionButton.Image = ((System.Drawing.Image)(resources.GetObject("bm1.Image")));
            addDimensionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            addDimensionButton.Name = "addDimensionButton";
            addDimensionButton.Size = new System.Drawing.Size(23, 22);
            addDimensionButton.Text = StringResolver.DecodeString(-1831814687);
            addDimensionButton.ToolTipText = StringResolver.DecodeString(-1831814687);
            addDimensionButton.Visible = false;
            addDimensionButton.Click += addDimensionButton_Click;
            // 
            // removeDimensionButton
            // 
            removeDimensionButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            removeDimensionButton.Image = ((System.Drawing.Image)(resources.GetObject("bm2.Image")));
            removeDimensionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            removeDimensionButton.Name = "removeDimensionButton";
            removeDimensionButton.Size = new System.Drawing.Size(23, 22);
            removeDimensionButton.Text = StringResolver.DecodeString(-1831815093);
            removeDimensionButton.Visible = false;
            removeDimensionButton.Click += removeDimensionButton_Click;
            // 
            // hideButton
            // 
            hideButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            hideButton.Enabled = false;
            hideButton.Image = ((System.Drawing.Image)(resources.GetObject("bm3.Image")));
            hideButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            hideButton.Name = "hideButton";
            hideButton.Size = new System.Drawing.Size(23, 22);
            hideButton.Text = StringResolver.DecodeString(-1831815116);
            hideButton.Click += hideButton_Click;
            // 
            // approveAllButton
            // 
            approveAllButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            approveAllButton.Image = ((System.Drawing.Image)(resources.GetObject("bm4.Image")));
            approveAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            approveAllButton.Name = "approveAllButton";
            approveAllButton.Size = new System.Drawing.Size(23, 22);
            approveAllButton.Text = StringResolver.DecodeString(-1831815021);
            approveAllButton.Click += approveAllButton_Click;
            // 
            // separator1
            // 
            separator1.Name = "separator1";
            separator1.Size = new System.Drawing.Size(6, 25);
            // 
            // balloonButton
            // 
            balloonButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            balloonButton.Image = ((System.Drawing.Image)(resources.GetObject("bm5.Image")));
            balloonButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            balloonButton.Name = "balloonButton";
            balloonButton.Size = new System.Drawing.Size(23, 22);
            balloonButton.Text = StringResolver.DecodeString(-1831814296);
            balloonButton.Click += balloonButton_Click;
            // 
            // separator2
            // 
            separator2.Name = "separator2";
            separator2.Size = new System.Drawing.Size(6, 25);
            // 
            // printButton
            // 
            printButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            printButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            printButton.Name = "printButton";
            printButton.Size = new System.Drawing.Size(73, 22);
            printButton.Text = StringResolver.DecodeString(-1831814367);
            printButton.Click += printButton_Click;
            // 
            // separator3
            // 
            separator3.Name = "separator3";
            separator3.Size = new System.Drawing.Size(6, 25);
            // 
            // treePanel
            // 
            treePanel.BackColor = System.Drawing.SystemColors.Window;
            treePanel.Controls.Add(filterButton);
            treePanel.Controls.Add(treeView);
            treePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            treePanel.Location = new System.Drawing.Point(3, 28);
            treePanel.Name = "treePanel";
            treePanel.Size = new System.Drawing.Size(290, 188);
            treePanel.TabIndex = 5;
            // 
            // filterButton
            // 
            filterButton.BackColor = System.Drawing.Color.Transparent;
            filterButton.FilterEnable = false;
            filterButton.Location = new System.Drawing.Point(238, 3);
            filterButton.Name = "filterButton";
            filterButton.Size = new System.Drawing.Size(49, 25);
            filterButton.TabIndex = 1;
            filterButton.FilterDetailsBtnClicked += filterButton_FilterDetailsBtnClicked;
            filterButton.FilterEnableValueChanged += filterButton_FilterEnableValueChanged;
            // 
            // treeView
            // 
            treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            treeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            treeView.HideSelection = false;
            treeView.Location = new System.Drawing.Point(0, 0);
            treeView.Name = "treeView";
            treeView.Size = new System.Drawing.Size(290, 188);
            treeView.TabIndex = 0;
            treeView.AfterSelect += treeView_AfterSelect;
            treeView.DrawNode += treeView_DrawNode;
            treeView.MouseClick += treeView_MouseClick;
            treeView.Click += treeView_Click;
            // 
            // structureContextMenu
            // 
            structureContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            approveStructureMenuItem,
            copyMenuItem,
            pasteMenuItem,
            reanalyzeMenuItem,
            deleteStructureMenuItem});
            structureContextMenu.Name = "contextMenuStrip1";
            structureContextMenu.Size = new System.Drawing.Size(157, 114);
            // 
            // approveStructureMenuItem
            // 
            approveStructureMenuItem.Enabled = false;
            approveStructureMenuItem.Name = "approveStructureMenuItem";
            approveStructureMenuItem.Size = new System.Drawing.Size(156, 22);
            approveStructureMenuItem.Text = StringResolver.DecodeString(-1831814586);
            approveStructureMenuItem.Click += approveStructureMenuItem_Click;
            // 
            // copyMenuItem
            // 
            copyMenuItem.Enabled = false;
            copyMenuItem.Name = "copyMenuItem";
            copyMenuItem.Size = new System.Drawing.Size(156, 22);
            copyMenuItem.Text = StringResolver.DecodeString(-1831814632);
            copyMenuItem.Click += copyMenuItem_Click;
            // 
            // pasteMenuItem
            // 
            pasteMenuItem.Enabled = false;
            pasteMenuItem.Name = "pasteMenuItem";
            pasteMenuItem.Size = new System.Drawing.Size(156, 22);
            pasteMenuItem.Text = StringResolver.DecodeString(-1831814614);
            pasteMenuItem.Click += pasteMenuItem_Click;
            // 
            // reanalyzeMenuItem
            // 
            reanalyzeMenuItem.Enabled = false;
            reanalyzeMenuItem.Name = "reanalyzeMenuItem";
            reanalyzeMenuItem.Size = new System.Drawing.Size(156, 22);
            reanalyzeMenuItem.Text = StringResolver.DecodeString(-1831814413);
            reanalyzeMenuItem.Click += reanalyzeMenuItem_Click;
            // 
            // deleteStructureMenuItem
            // 
            deleteStructureMenuItem.Name = "deleteStructureMenuItem";
            deleteStructureMenuItem.Size = new System.Drawing.Size(156, 22);
            deleteStructureMenuItem.Text = StringResolver.DecodeString(-1831814468);
            deleteStructureMenuItem.Click += deleteStructureMenuItem_Click;
            // 
            // dimsTabPage
            // 
            dimsTabPage.Location = new System.Drawing.Point(4, 25);
            dimsTabPage.Name = "dimsTabPage";
            dimsTabPage.Padding = new System.Windows.Forms.Padding(3);
            dimsTabPage.Size = new System.Drawing.Size(273, 208);
            dimsTabPage.TabIndex = 1;
            dimsTabPage.Text = "dims";
            dimsTabPage.UseVisualStyleBackColor = true;
            // 
            // measurementContextMenu
            // 
            measurementContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            approveMeasurementMenuItem,
            deleteMeasurementMenuItem});
            measurementContextMenu.Name = "contextMenuStrip1";
            measurementContextMenu.Size = new System.Drawing.Size(120, 48);
            // 
            // approveMeasurementMenuItem
            // 
            approveMeasurementMenuItem.Enabled = false;
            approveMeasurementMenuItem.Name = "approveMeasurementMenuItem";
            approveMeasurementMenuItem.Size = new System.Drawing.Size(119, 22);
            approveMeasurementMenuItem.Text = StringResolver.DecodeString(-1831814586);
            approveMeasurementMenuItem.Click += approveMeasurementMenuItem_Click;
            // 
            // deleteMeasurementMenuItem
            // 
            deleteMeasurementMenuItem.Name = "deleteMeasurementMenuItem";
            deleteMeasurementMenuItem.Size = new System.Drawing.Size(119, 22);
            deleteMeasurementMenuItem.Text = StringResolver.DecodeString(-1831814468);
            deleteMeasurementMenuItem.Click += deleteMeasurementMenuItem_Click;
            // 
            // imageList
            // 
            imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("cbx.ImageStream")));
            imageList.TransparentColor = System.Drawing.Color.Transparent;
            imageList.Images.SetKeyName(0, "visable.png");
            imageList.Images.SetKeyName(1, "invisible.png");
            // 
            // TemplateView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(layoutPanel);
            Name = "TemplateView";
            Size = new System.Drawing.Size(296, 219);
            SizeChanged += TemplateView_SizeChanged;
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            treePanel.ResumeLayout(false);
            structureContextMenu.ResumeLayout(false);
            measurementContextMenu.ResumeLayout(false);
            ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Empties the tree and resets copy state and flags; sourceTree becomes null, so a new tree
        /// must be loaded before selection handling, which looks nodes up in it, can run.
        /// </summary>
        public void Clear()
        {
            treeView.Nodes.Clear();
            treeView.SelectedNode = null;
            sourceTree = null;
            editState = new EditState { hasCopySource = false, copySourceId = -1 };
            ResetSelectionFlags();
        }

        /// <summary>
        /// All four false means the next selection counts as user-made and no tooltip is pending.
        /// </summary>
        private void ResetSelectionFlags()
        {
            userSelected = false;
            programmaticSelect = false;
            suppressAfterSelect = false;
            showToolTipPending = false;
        }

        /// <summary>
        /// Forgets only the copied source; the tree, sourceTree and selection flags stay as they
        /// are.
        /// </summary>
        public void LoadView()
        {
            editState = new EditState { hasCopySource = false, copySourceId = -1 };
        }

        #region Fields

        private ToolStripButton addDimensionButton;
        private ToolStripButton removeDimensionButton;
        private ToolStripMenuItem copyMenuItem;
        private ContextMenuStrip measurementContextMenu;
        private ToolStripButton hideButton;
        private ToolStripMenuItem pasteMenuItem;
        private ToolStripMenuItem reanalyzeMenuItem;
        private ContextMenuStrip structureContextMenu;
        private TabPage dimsTabPage;
        private TableLayoutPanel layoutPanel;
        private ToolStrip toolStrip;
        private ToolStripSeparator separator2;
        private ToolStripSeparator separator1;
        private NoToolTipTreeView treeView;
        private ToolStripMenuItem deleteMeasurementMenuItem;
        private ToolStripMenuItem deleteStructureMenuItem;
        private ToolStripButton balloonButton;
        private ToolStripButton printButton;
        private ToolStripSeparator separator3;
        private ToolStripButton approveAllButton;
        private ToolStripMenuItem approveMeasurementMenuItem;
        private ImageList imageList;
        private ToolStripMenuItem approveStructureMenuItem;
        private Panel treePanel;
        /// <summary>
        /// Structure that the last right-click opened the menu for; copy and paste each take it and
        /// set it back to null, so one menu opening serves one of them.
        /// </summary>
        private MeasurementNode contextNode;
        /// <summary>
        /// Tree returned by the host next to the displayed one; handlers map a displayed node into
        /// it by node id to read its kind, level and index.
        /// </summary>
        private MeasurementNode sourceTree;
        /// <summary>
        /// Carries a copied measurement id from copyMenuItem_Click to pasteMenuItem_Click.
        /// </summary>
        private EditState editState;
        /// <summary>
        /// True when the last chosen measurement came from the user and not from SelectMeasurement;
        /// it is sent in MeasurmentWasChocen args and checked before a tooltip request.
        /// </summary>
        private bool userSelected;
        /// <summary>
        /// Set by SelectMeasurement just before it moves the selection, and cleared by
        /// HandleNodeSelected once read.
        /// </summary>
        private bool programmaticSelect;
        /// <summary>
        /// One-shot: makes the next AfterSelect return without updating the toolbar or raising
        /// events.
        /// </summary>
        private bool suppressAfterSelect;
        /// <summary>
        /// Set by RefreshSelection(true) and consumed by treeView_Click when it raises the tooltip
        /// request.
        /// </summary>
        private bool showToolTipPending;
        /// <summary>
        /// Backing delegates for the custom events below; each add/remove accessor combines into
        /// one of these and the matching On method invokes it.
        /// </summary>
        private MeasurmentEventHandler addDimensionClicked;
        private GeneralEventHandler addMultiClicked;
        private GeneralEventHandler removeMultiClicked;
        private MeasurmentEventHandler addStructureClicked;
        private MeasurmentEventHandler approveMeasurmentRightClicked;
        private MeasurmentEventHandler deleteMeasurmentClicked;
        private EventHandler generalInfoRequested;
        private CopyMeasurmentEventHandler locationsCopy;
        private MeasurmentEventHandler measurmentWasChocen;
        private GeneralEventHandler geometricListWasChocen;
        private EventHandler reanalyzeStructure;
        private EventHandler printWasClicked;
        private EventHandler balloonItWasClicked;
        private EventHandler showCurrentDimensionToolTip;
        private MeasurmentEventHandler allApprovedChanged;
        private GeneralEventHandler filterDetailsBtnClicked;
        private TelmeNix.Controls.FilterButton filterButton;
        private TelmeNix.Controls.FilterButtonEventHandler filterEnabled;

        /// <summary>
        /// copySourceId is meaningful only while hasCopySource is true; -1 marks no source.
        /// </summary>
        private struct EditState
        {
            public bool hasCopySource;
            public int copySourceId;
        }

        #endregion

        #region Events
        /// <summary>
        /// Dimension add button pressed
        /// </summary>
        public event MeasurmentEventHandler AddDimension_Clicked
        {
            add { addDimensionClicked += (MeasurmentEventHandler)value; }
            remove { addDimensionClicked -= (MeasurmentEventHandler)value; }
        }
        /// <summary>
        /// Returns the handler's result, or null when nothing is subscribed; with several
        /// subscribers the delegate call yields the last one's result.
        /// </summary>
        private object OnAddDimensionClicked(object sender, object e)
        {
            if (addDimensionClicked != null)
            {
                return addDimensionClicked(sender, e);
            }
            return null;
        }
        public event GeneralEventHandler AddMulti_Clicked
        {
            add { addMultiClicked += (GeneralEventHandler)value; }
            remove { addMultiClicked -= (GeneralEventHandler)value; }
        }
        private object OnAddMultiClicked(object sender)
        {
            if (addMultiClicked != null)
            {
                return addMultiClicked(sender);
            }
            return null;
        }
        public event GeneralEventHandler RemoveMulti_Clicked
        {
            add { removeMultiClicked += (GeneralEventHandler)value; }
            remove { removeMultiClicked -= (GeneralEventHandler)value; }
        }
        private object OnRemoveMultiClicked(object sender)
        {
            if (removeMultiClicked != null)
            {
                return removeMultiClicked(sender);
            }
            return null;
        }
        public event MeasurmentEventHandler AddStructure_Clicked
        {
            add { addStructureClicked += (MeasurmentEventHandler)value; }
            remove { addStructureClicked -= (MeasurmentEventHandler)value; }
        }
        private object OnAddStructureClicked(object sender, object e)
        {
            if (addStructureClicked != null)
            {
                return addStructureClicked(sender, e);
            }
            return null;
        }
        public event MeasurmentEventHandler ApproveMeasurmentRightClicked
        {
            add { approveMeasurmentRightClicked += (MeasurmentEventHandler)value; }
            remove { approveMeasurmentRightClicked -= (MeasurmentEventHandler)value; }
        }
        /// <summary>
        /// Raised from both approve menu items with null args; since a right-click first selects
        /// the node, a subscriber can read the target from the selection.
        /// </summary>
        private object OnApproveMeasurmentRightClicked(object sender, object e)
        {
            if (approveMeasurmentRightClicked != null)
            {
                return approveMeasurmentRightClicked(sender, e);
            }
            return null;
        }
        public event MeasurmentEventHandler DeleteMeasurmentClicked
        {
            add { deleteMeasurmentClicked += (MeasurmentEventHandler)value; }
            remove { deleteMeasurmentClicked -= (MeasurmentEventHandler)value; }
        }
        private object OnDeleteMeasurmentClicked(object sender, object e)
        {
            if (deleteMeasurmentClicked != null)
            {
                return deleteMeasurmentClicked(sender, e);
            }
            return null;
        }
        /// <summary>
        /// Selected measurement general information has been requested
        /// </summary>
        public event EventHandler GeneralInfoRequested
        {
            add { generalInfoRequested += (EventHandler)value; }
            remove { generalInfoRequested -= (EventHandler)value; }
        }
        void OnGeneralInfoRequested(object sender, EventArgs e)
        {
            if (generalInfoRequested != null)
            {
                generalInfoRequested(sender, e);
            }
        }
        public event CopyMeasurmentEventHandler LocationsCopy
        {
            add { locationsCopy += (CopyMeasurmentEventHandler)value; }
            remove { locationsCopy -= (CopyMeasurmentEventHandler)value; }
        }
        /// <summary>
        /// pasteMenuItem_Click expects an object array back and casts the reply without a null
        /// check.
        /// </summary>
        private object OnLocationsCopy(object sender, int sourceId, int targetId)
        {
            if (locationsCopy != null)
            {
                return locationsCopy(sender, sourceId, targetId);
            }
            return null;
        }
        public event MeasurmentEventHandler MeasurmentWasChocen
        {
            add { measurmentWasChocen += (MeasurmentEventHandler)value; }
            remove { measurmentWasChocen -= (MeasurmentEventHandler)value; }
        }
        private object OnMeasurmentWasChocen(object sender, object e)
        {
            if (measurmentWasChocen != null)
            {
                return measurmentWasChocen(sender, e);
            }
            return null;
        }
        public event GeneralEventHandler GeometricListWasChocen
        {
            add { geometricListWasChocen += (GeneralEventHandler)value; }
            remove { geometricListWasChocen -= (GeneralEventHandler)value; }
        }
        private object OnGeometricListWasChocen(object sender)
        {
            if (geometricListWasChocen != null)
            {
                return geometricListWasChocen(sender);
            }
            return null;
        }
        public event EventHandler ReanalyzeStructure
        {
            add { reanalyzeStructure += (EventHandler)value; }
            remove { reanalyzeStructure -= (EventHandler)value; }
        }
        void OnReanalyzeStructure(object sender, EventArgs e)
        {
            if (reanalyzeStructure != null)
            {
                reanalyzeStructure(sender, e);
            }
        }
        public event EventHandler PrintWasClicked
        {
            add { printWasClicked += (EventHandler)value; }
            remove { printWasClicked -= (EventHandler)value; }
        }
        void OnPrintWasClicked(object sender, EventArgs e)
        {
            if (printWasClicked != null)
            {
                printWasClicked(sender, e);
            }
        }
        public event EventHandler BalloonItWasClicked
        {
            add { balloonItWasClicked += (EventHandler)value; }
            remove { balloonItWasClicked -= (EventHandler)value; }
        }
        void OnBalloonItWasClicked(object sender, EventArgs e)
        {
            if (balloonItWasClicked != null)
            {
                balloonItWasClicked(sender, e);
            }
        }
        public event EventHandler ShowCurrentDimensionToolTipInDRW
        {
            add { showCurrentDimensionToolTip += (EventHandler)value; }
            remove { showCurrentDimensionToolTip -= (EventHandler)value; }
        }
        void OnShowCurrentDimensionToolTipInDRW(object sender, EventArgs e)
        {
            if (showCurrentDimensionToolTip != null)
            {
                showCurrentDimensionToolTip(sender, e);
            }
        }
        /// <summary>
        /// This event is fired by TemplateView on all approved changed
        /// </summary>
        public event MeasurmentEventHandler AllApprovedChanged
        {
            add { allApprovedChanged += (MeasurmentEventHandler)value; }
            remove { allApprovedChanged -= (MeasurmentEventHandler)value; }
        }
        /// <summary>
        /// The approval bool is boxed into the object argument, so subscribers must unbox it.
        /// </summary>
        void OnAllApprovedChanged(object sender, object e)
        {
            if (allApprovedChanged != null)
            {
                allApprovedChanged(sender, e);
            }
        }

        #endregion

        /// <summary>
        /// Hide is enabled when the level-0 ancestor, the root, has the section master data kind;
        /// add dimension also needs CanAddDimension on the node itself. Example: such a root with a
        /// selected node whose text equals the "calc" string gives hide on and add off. Remove is
        /// turned off on every selection.
        /// </summary>
        private void UpdateToolbarState(MeasurementNode node)
        {
            int level = 0;
            bool flag = IsKindAtLevel(node, level, MeasurementNode.NodeKind.hcc_SECTION_MASTER_DATA_STRING);
            bool flag2 = CanAddDimension(node);
            hideButton.Enabled = flag;
            addDimensionButton.Enabled = !flag ? false : flag2;
            removeDimensionButton.Enabled = false;
        }

        /// <summary>
        /// Copy and reanalyze are always offered on a structure; paste only after a copy, and
        /// approve only while the structure is not approved.
        /// </summary>
        private void UpdateStructureMenu(bool approved)
        {
            copyMenuItem.Enabled = true;
            pasteMenuItem.Enabled = editState.hasCopySource;
            reanalyzeMenuItem.Enabled = true;
            approveStructureMenuItem.Enabled = !approved;
        }

        /// <summary>
        /// Applies the host's reply in order: approval state, then source tree, then rebuild, then
        /// select by id in the new displayed tree.
        /// </summary>
        private void addDimensionButton_Click(object sender, EventArgs e)
        {
            ((MeasurementNode)treeView.Nodes[0]).GetNodeId();
            bool flag = IsKindAtLevel((MeasurementNode)treeView.SelectedNode, 4, MeasurementNode.NodeKind.hcc_STRUCTURE);
            bool flag2 = IsKindAtLevel((MeasurementNode)treeView.SelectedNode, 6, MeasurementNode.NodeKind.hcc_OBS_GEOMETRIC_SET);
            if (flag || flag2)
            {
                var level = flag2 ? LOCATIONS_LV : STRUCTURE_LV;
                var lvData = GetAncestorAtLevel((MeasurementNode)treeView.SelectedNode, level);
                lvData.GetMeasurementId();
            }
            // Reply layout: [0] root to show, [1] node id to select, [2] all-approved flag, [3]
            // source tree.
            object[] objs = (object[])OnAddDimensionClicked(sender, null);
            bool flag3 = (bool)objs[2];
            SetApproveState(flag3);
            sourceTree = (MeasurementNode)objs[3];
            LoadTree((MeasurementNode)objs[0], false, default(NodeLocation));
            // The search runs over the displayed clone, so the selection lands on a visible node
            // and its AfterSelect takes the normal selection path; an unknown id clears the
            // selection.
            var measuremnt = FindNodeById((MeasurementNode)treeView.Nodes[0], (int)objs[1]);
            treeView.SelectedNode = measuremnt;
        }

        /// <summary>
        /// Reads the reply with the same [0], [1] and [3] layout as adding a dimension but leaves
        /// the approval state untouched.
        /// </summary>
        private void removeDimensionButton_Click(object sender, EventArgs e)
        {
            ((MeasurementNode)treeView.Nodes[0]).GetNodeId();
            object[] objs = (object[])OnAddStructureClicked(this, null);
            sourceTree = (MeasurementNode)objs[3];
            LoadTree((MeasurementNode)objs[0], false, default(NodeLocation));
            var measurment = FindNodeById((MeasurementNode)treeView.Nodes[0], (int)objs[1]);
            treeView.SelectedNode = measurment;
        }

        private void approveMeasurementMenuItem_Click(object sender, EventArgs e)
        {
            OnApproveMeasurmentRightClicked(this, null);
        }

        private void approveStructureMenuItem_Click(object sender, EventArgs e)
        {
            OnApproveMeasurmentRightClicked(this, null);
        }

        /// <summary>
        /// Reply layout: [0] root to show, [1] all-approved flag, [2] source tree; the tree is
        /// rebuilt without focus, so the root ends up selected.
        /// </summary>
        private void deleteMeasurementMenuItem_Click(object sender, EventArgs e)
        {
            object[] objs = (object[])OnDeleteMeasurmentClicked(this, null);
            bool flag = (bool)objs[1];
            SetApproveState(flag);
            sourceTree = (MeasurementNode)objs[2];
            LoadTree((MeasurementNode)objs[0], false, default(NodeLocation));
        }

        private void deleteStructureMenuItem_Click(object sender, EventArgs e)
        {
            object[] objs = (object[])OnDeleteMeasurmentClicked(this, null);
            bool flag = (bool)objs[1];
            SetApproveState(flag);
            sourceTree = (MeasurementNode)objs[2];
            LoadTree((MeasurementNode)objs[0], false, default(NodeLocation));
        }

        /// <summary>
        /// Records only the id of the right-clicked structure; the host sees it first when paste
        /// raises LocationsCopy.
        /// </summary>
        private void copyMenuItem_Click(object sender, EventArgs e)
        {
            if (contextNode != null)
            {
                MeasurementNode node = contextNode;
                contextNode = null;
                int num = node.GetMeasurementId();
                editState.hasCopySource = true;
                editState.copySourceId = num;
            }
        }

        /// <summary>
        /// Index 1 holds the hidden-state image and index 0 the visible-state one.
        /// </summary>
        internal void SetImageForState(bool isHidden)
        {
            var index = isHidden ? 1 : 0;
            hideButton.Image = imageList.Images[index];
        }

        private void hideButton_Click(object sender, EventArgs e)
        {
            // Resets to the visible image before raising; a host can switch it with
            // SetImageForState.
            hideButton.Image = imageList.Images[0];
            OnAddMultiClicked(sender);
        }

        private void approveAllButton_Click(object sender, EventArgs e)
        {
            OnRemoveMultiClicked(sender);
        }

        /// <summary>
        /// Sends the copied id as source and this node's id as target; reply [0] root, [1] flag,
        /// [2] source tree. The flag is applied even when [2] is null, but the tree reloads only
        /// when [2] is set.
        /// </summary>
        private void pasteMenuItem_Click(object sender, EventArgs e)
        {
            if (contextNode != null)
            {
                MeasurementNode node = contextNode;
                contextNode = null;
                // The copy source is kept after paste, so one structure can be pasted into several
                // targets.
                int peer = editState.copySourceId;
                int id = node.GetMeasurementId();
                object[] objs = (object[])OnLocationsCopy(this, peer, id);
                MeasurementNode return2 = (MeasurementNode)objs[2];
                bool flag = (bool)objs[1];
                SetApproveState(flag);
                if (return2 != null)
                {
                    // Location is taken before sourceTree is replaced, because GetLocation maps
                    // the selection through the source tree it came from.
                    NodeLocation mmCoords = GetSelectedLocation();
                    sourceTree = return2;
                    LoadTree((MeasurementNode)objs[0], true, mmCoords);
                }
            }
        }

        private void reanalyzeMenuItem_Click(object sender, EventArgs e)
        {
            OnReanalyzeStructure(this, e);
        }

        /// <summary>
        /// Every selection change passes here; the one-shot flag lets RefreshSelection set a node
        /// again without raising events.
        /// </summary>
        void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (suppressAfterSelect)
            {
                suppressAfterSelect = false;
                return;
            }
            MeasurementNode node = (MeasurementNode)treeView.SelectedNode;
            UpdateToolbarState(node);
            HandleNodeSelected(node);
        }

        /// <summary>
        /// The kind comes from the matching source-tree node, not the displayed one; kinds without
        /// a case raise nothing.
        /// </summary>
        void HandleNodeSelected(MeasurementNode node)
        {
            MeasurementNode sourceNode = FindNodeById(sourceTree, node.GetNodeId());
            switch (sourceNode.GetKind())
            {
                case MeasurementNode.NodeKind.hcc_REQUEST_CLEAN:
                    {
                        OnGeneralInfoRequested(this, new EventArgs());
                        break;
                    }
                case MeasurementNode.NodeKind.hcc_STRUCTURE:
                case MeasurementNode.NodeKind.hcc_OBSERVED_GEOMETRIC_SET:
                    {
                        // Turns programmaticSelect into userSelected and clears it, so only the
                        // selection SelectMeasurement made is reported as programmatic.
                        userSelected = !programmaticSelect;
                        programmaticSelect = false;
                        // Args: [0] no measurement id, [1] whether the user made the selection.
                        object[] args = new object[]
						{
							null,
							userSelected
						};
                        OnMeasurmentWasChocen(this, (object)args);
                        break;
                    }
                case MeasurementNode.NodeKind.hcc_MEASURMENT_VERSIONED:
                    {
                        // [0] stays null except at level 7, where it holds the level-4 structure
                        // ancestor's id; [1] is the user flag.
                        var array = new object[2];
                        if (sourceNode.Level == 7)
                        {
                            var structData = GetAncestorAtLevel(sourceNode, STRUCTURE_LV);
                            array[0] = structData.GetMeasurementId();
                        }
                        userSelected = !programmaticSelect;
                        programmaticSelect = false;
                        array[1] = userSelected;
                        OnMeasurmentWasChocen(this, array);
                        break;
                    }
                case MeasurementNode.NodeKind.hcc_GEOMETRIC_SET_DRAWING_CHILD:
                    {
                        OnGeometricListWasChocen(this);
                        break;
                    }
            }
        }

        private void treeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            GlobalControlFunctions.DrawNode(e, treeView);
        }

        /// <summary>
        /// A right-click first selects the node under the cursor, which raises AfterSelect, so menu
        /// actions see it as the selection; a click on empty space clears the selection and shows
        /// no menu.
        /// </summary>
        void treeView_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                MeasurementNode node = (MeasurementNode)treeView.GetNodeAt(e.X, e.Y);
                treeView.SelectedNode = node;
                if (node == null)
                {
                    return;
                }
                switch (node.GetKind())
                {
                    case MeasurementNode.NodeKind.hcc_STRUCTURE:
                        {
                            contextNode = node;
                            UpdateStructureMenu(node.IsApproved());
                            structureContextMenu.Show(treeView, e.Location);
                            break;
                        }
                    case MeasurementNode.NodeKind.hcc_MEASURMENT_VERSIONED:
                        {
                            // Disabled only when the parent sits at level 5 and is itself first
                            // among its siblings. Example: parent at level 5 with Index 0 gives
                            // disabled; parent at level 5 with Index 1, or at level 6, gives
                            // enabled.
                            deleteMeasurementMenuItem.Enabled = (node.Parent.Level != 5 || node.Parent.Index != 0);
                            approveMeasurementMenuItem.Enabled = !node.IsApproved();
                            measurementContextMenu.Show(treeView, e.Location);
                            break;
                        }
                }
                return;
            }
        }

        private void balloonButton_Click(object sender, EventArgs e)
        {
            OnBalloonItWasClicked(this, e);
        }

        private void printButton_Click(object sender, EventArgs e)
        {
            OnPrintWasClicked(this, e);
        }


        /// <summary>
        /// With repaintOnly the first AfterSelect that follows is swallowed and a tooltip is marked
        /// pending for treeView_Click; clearing and restoring the selection makes the tree select
        /// the same node again.
        /// </summary>
        internal void RefreshSelection(bool repaintOnly)
        {
            if (repaintOnly)
            {
                suppressAfterSelect = true;
                showToolTipPending = true;
                GlobalControlFunctions.ClickControl(treeView);
            }
            var node = treeView.SelectedNode;
            treeView.SelectedNode = null;
            treeView.SelectedNode = node;
        }

        internal void SelectMeasurement(int id)
        {
            // An empty tree or unknown id leaves the selection as it was and programmaticSelect
            // unset.
            if (treeView.Nodes.Count != 0)
            {
                MeasurementNode node = GlobalControlFunctions.FindNode(id, (MeasurementNode)treeView.Nodes[0]);
                if (node != null)
                {
                    // Set before the assignment so HandleNodeSelected, run from AfterSelect,
                    // reports userSelected false.
                    programmaticSelect = true;
                    treeView.SelectedNode = node;
                    return;
                }
            }
        }

        /// <summary>
        /// Current measurment it to be reselected
        /// </summary>
        internal void ReloadTree(MeasurementNode current, bool allApproved, MeasurementNode source)
        {
            // The location is read while sourceTree still refers to the old tree, so the same
            // measurement can be found again in the new one.
            SetApproveState(allApproved);
            NodeLocation mmCoords = GetSelectedLocation();
            sourceTree = source;
            LoadTree(current, true, mmCoords);
        }

        /// <summary>
        /// Balloon and print are usable only while everything is approved; the flag is also
        /// forwarded to AllApprovedChanged subscribers.
        /// </summary>
        void SetApproveState(bool approveOp)
        {
            balloonButton.Enabled = approveOp;
            printButton.Enabled = approveOp;
            OnAllApprovedChanged(this, approveOp);
        }

        /// <summary>
        /// Displays a clone, so displayed nodes are separate objects from ndSource; the root is
        /// selected when focus is off, the location's measurementId is -1 or FindNode returns null.
        /// </summary>
        void LoadTree(MeasurementNode ndSource, bool focusNode, NodeLocation mmCoords)
        {
            treeView.Nodes.Clear();
            treeView.Nodes.Add((TreeNode)ndSource.Clone());
            MeasurementNode node;
            if (focusNode && mmCoords.measurementId != -1)
            {
                node = FindNode((MeasurementNode)treeView.Nodes[0], mmCoords);
                treeView.SelectedNode = ((node != null) ? node : treeView.Nodes[0]);
            }
            else
            {
                treeView.SelectedNode = treeView.Nodes[0];
            }
            treeView.ExpandAll();
            // Runs after ExpandAll, which alone may not bring a deep selection into view.
            if ((treeView.SelectedNode != null) && !treeView.SelectedNode.IsVisible)
            {
                treeView.SelectedNode.EnsureVisible();
            }
        }

        /// <summary>
        /// Non-versioned locations are found by measurement id; versioned ones by parent id plus
        /// index. Example: index 2 under a structure gives the third child of the structure's first
        /// child; under another kind, the parent's third child; an index past the end gives null.
        /// </summary>
        MeasurementNode FindNode(MeasurementNode root, NodeLocation mm_coords)
        {
            if (!mm_coords.isVersioned)
            {
                return FindMeasurement(root, mm_coords.measurementId);
            }
            MeasurementNode parent = FindMeasurement(root, mm_coords.parentId);
            if (parent == null)
            {
                return null;
            }
            if (parent.GetKind() == MeasurementNode.NodeKind.hcc_STRUCTURE)
            {
                if (parent.Nodes.Count == 0 || mm_coords.index >= parent.Nodes[0].Nodes.Count) return null;
                return (MeasurementNode)parent.Nodes[0].Nodes[mm_coords.index];
            }
            if (mm_coords.index >= parent.Nodes.Count) return null;
            return (MeasurementNode)parent.Nodes[mm_coords.index];
        }

        /// <summary>
        /// Depth-first, parent before children; only versioned measurements, structures and
        /// observed geometric sets can match, and the first match wins.
        /// </summary>
        MeasurementNode FindMeasurement(MeasurementNode node, int iId)
        {
            if ((((node.GetKind() == MeasurementNode.NodeKind.hcc_MEASURMENT_VERSIONED || node.GetKind() == MeasurementNode.NodeKind.hcc_STRUCTURE) ||
                  node.GetKind() == MeasurementNode.NodeKind.hcc_OBS_GEOMETRIC_SET) && node.GetMeasurementId() == iId))
            {
                return node;
            }
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                MeasurementNode found = FindMeasurement((MeasurementNode)node.Nodes[i], iId);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Depth-first search on node id that pairs nodes between the displayed tree and
        /// sourceTree; the first match wins and no match gives null.
        /// </summary>
        MeasurementNode FindNodeById(MeasurementNode node, int iId)
        {
            if (node.GetNodeId() == iId)
            {
                return node;
            }
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                MeasurementNode found = FindNodeById((MeasurementNode)node.Nodes[i], iId);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Example: a versioned node at level 7, index 1 yields isVersioned true, index 1 and
        /// parentId from its level-6 ancestor; at level 5 or 6 the parent is the level-4 ancestor;
        /// at level 4 or above isVersioned is false.
        /// </summary>
        NodeLocation GetLocation(MeasurementNode node)
        {
            MeasurementNode sourceNode;
            int level;
            var mmCoords = new NodeLocation();
            // Level and index are read from the source-tree node, so they describe its place in
            // sourceTree.
            sourceNode = FindNodeById(sourceTree, node.GetNodeId());
            mmCoords.isVersioned = (((sourceNode.GetKind() == MeasurementNode.NodeKind.hcc_MEASURMENT_VERSIONED) && (sourceNode.Level > 4)));
            if (mmCoords.isVersioned)
            {
                mmCoords.index = sourceNode.Index;
                level = ((sourceNode.Level == 7) ? LOCATIONS_LV : STRUCTURE_LV);
                mmCoords.parentId = GetAncestorAtLevel(sourceNode, level).GetMeasurementId();
            }
            mmCoords.measurementId = sourceNode.GetMeasurementId();
            return mmCoords;
        }

        /// <summary>
        /// Climbs Level minus iLevel parents, e.g. three from level 7 to level 4; a negative level
        /// or one deeper than the node gives null.
        /// </summary>
        MeasurementNode GetAncestorAtLevel(MeasurementNode node, int iLevel)
        {
            if (iLevel < 0 || node.Level < iLevel)
            {
                return null;
            }
            TreeNode treeNode = node;
            for (int i = node.Level; i > iLevel; i--)
            {
                treeNode = treeNode.Parent;
            }
            return (MeasurementNode)treeNode;
        }

        /// <summary>
        /// Level 6 gives the level-4 ancestor's id, level 7 the level-6 ancestor's id, any other
        /// level -1; it requires a selected node.
        /// </summary>
        internal int GetCurrentGroupId()
        {
            MeasurementNode node = (MeasurementNode)treeView.SelectedNode;
            switch (node.Level)
            {
                case LOCATIONS_LV:
                    return GetAncestorAtLevel(node, node.Level - 2).GetMeasurementId();
                case 7:
                    return GetAncestorAtLevel(node, node.Level - 1).GetMeasurementId();
                default:
                    return -1;
            }
        }

        NodeLocation GetSelectedLocation()
        {
            // With no selection the location returned is the one Reset leaves.
            NodeLocation mmCoords;
            mmCoords = new NodeLocation();
            mmCoords.Reset();
            if (treeView.SelectedNode != null)
            {
                MeasurementNode node = (MeasurementNode)treeView.SelectedNode;
                mmCoords = GetLocation(node);
            }
            return mmCoords;
        }

        /// <summary>
        /// The group root is the second child of the source tree's root, mapped into the displayed
        /// tree by node id so the returned nodes are displayed ones; sourceTree needs at least two
        /// children.
        /// </summary>
        internal List<MeasurementNode> GetMeasurementsByGroup(int level)
        {
            List<MeasurementNode> result = new List<MeasurementNode>();
            MeasurementNode groupNode = (MeasurementNode)sourceTree.Nodes[1];
            groupNode = FindNodeById((MeasurementNode)treeView.Nodes[0], groupNode.GetNodeId());
            CollectMeasurements(groupNode, level, ref result);
            return result;
        }

        /// <summary>
        /// Visits every descendant and adds versioned measurement nodes whose measurement id equals
        /// iLevel, in depth-first order; the list is only appended to.
        /// </summary>
        void CollectMeasurements(MeasurementNode node, int iLevel, ref List<MeasurementNode> vecResult)
        {
            foreach (MeasurementNode item in node.Nodes)
            {
                if (item.GetKind() == MeasurementNode.NodeKind.hcc_MEASURMENT_VERSIONED && item.GetMeasurementId() == iLevel)
                {
                    vecResult.Add(item);
                }
                if (item.Nodes.Count > 0)
                {
                    CollectMeasurements(item, iLevel, ref vecResult);
                }
            }
        }

        /// <summary>
        /// False for section master data or request kinds, or when the text exactly equals the
        /// culture's "calc" string.
        /// </summary>
        bool CanAddDimension(MeasurementNode node)
        {
            return node.GetKind() != MeasurementNode.NodeKind.hcc_SECTION_MASTER_DATA_STRING && node.GetKind() != MeasurementNode.NodeKind.hcc_REQUEST_CLEAN && !node.Text.Equals(IGManager.Strings.GetString("calc", IGManager.Culture));
        }

        /// <summary>
        /// Test if specific level has specific property set
        /// </summary>
        bool IsKindAtLevel(MeasurementNode node, int iStepOut, MeasurementNode.NodeKind kind)
        {

            // iStepOut is an absolute depth, not a count of steps up; a node shallower than that
            // depth yields false.
            MeasurementNode ancestor = GetAncestorAtLevel(node, iStepOut);
            return ancestor != null && ancestor.GetKind() == kind;
        }

        /// <summary>
        /// Expand all measurments
        /// </summary>
        internal void ExpandAllNodes()
        {
            treeView.ExpandAll();
        }

        /// <summary>
        /// Raises one tooltip request per pending flag, and only when the last selection was
        /// user-made and the showDimToolTip option is on; otherwise the flag stays pending.
        /// </summary>
        void treeView_Click(object sender, EventArgs e)
        {
            if (showToolTipPending && userSelected && IGManager.Options.showDimToolTip)
            {
                Trace.WriteLine("tv_Click");
                showToolTipPending = false;
                OnShowCurrentDimensionToolTipInDRW(this, null);
            }

        }

        /// <summary>
        /// Let filter button to stay top right position
        /// </summary>
        private void TemplateView_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the button's right edge at the tree's right edge minus its right margin.
            // Example: tree at x 0 and 290 wide with a 49-wide button and margin m puts it at 241
            // minus m.
            filterButton.Location = new System.Drawing.Point(treeView.Location.X + treeView.Width - filterButton.Width - filterButton.Margin.Right, filterButton.Location.Y);
        }


        public event GeneralEventHandler FilterDetailsBtnClicked
        {
            add { filterDetailsBtnClicked += (GeneralEventHandler)value; }
            remove { filterDetailsBtnClicked -= (GeneralEventHandler)value; }
        }

        private object OnFilterDetailsBtnClicked(object sender)
        {
            if (filterDetailsBtnClicked != null)
            {
                return filterDetailsBtnClicked(sender);
            }
            return null;
        }

        /// <summary>
        /// Passes the subscriber's result back to the filter button.
        /// </summary>
        private object filterButton_FilterDetailsBtnClicked(object sender, object e)
        {
            return OnFilterDetailsBtnClicked(sender);
        }

        public event TelmeNix.Controls.FilterButtonEventHandler FilterEnabled
        {
            add { filterEnabled += (TelmeNix.Controls.FilterButtonEventHandler)value; }
            remove { filterEnabled -= (TelmeNix.Controls.FilterButtonEventHandler)value; }
        }

        private object OnFilterEnabled(object sender, object e)
        {
            if (filterEnabled != null)
            {
                return filterEnabled(sender, e);
            }
            return null;
        }

        /// <summary>
        /// The subscriber must return the root to show; it is added as returned, not cloned, while
        /// sourceTree and the previous selection are not restored.
        /// </summary>
        private object filterButton_FilterEnableValueChanged(object sender, object e)
        {
            MeasurementNode rootNode = null;
            var filter = filterButton.Filter;

            rootNode = (MeasurementNode)OnFilterEnabled(sender, filter);

            treeView.Nodes.Clear();
            treeView.Nodes.Add((TreeNode)rootNode);
            treeView.ExpandAll();

            return null;
        }

        /// <summary>
        /// Resets the filter button
        /// </summary>
        internal void ResetFilterButton()
        {
            filterButton.ResetFilter(false);
        }

        private partial struct NodeLocation
        {
            /// <summary>
            /// True only for a versioned measurement deeper than level 4; FindNode then locates it
            /// by parentId and index instead of measurementId.
            /// </summary>
            public bool isVersioned;

            public int measurementId;

            /// <summary>
            /// Sibling index in the source tree under the node's parent.
            /// </summary>
            public int index;

            /// <summary>
            /// Measurement id of the level-6 or level-4 ancestor that index is counted under.
            /// </summary>
            public int parentId;
        }
    }
}
