/*
 * Shows a report navigation tree under a toolbar that holds an add button, a show-table button and
 * a combo box of report numbers. The combo holds either the placeholder NO_REPORTS_STR on its own
 * or the integers 1 to n, and CurrentReportNumber turns its selection back into a 1-based number.
 * Adding a report asks the AddReport_WasClicked handler for an object array holding a root node
 * and a report count, then either rebuilds the view from them or appends the next number.
 * Selecting a tree node raises an event chosen by the node's kind, and switching reports moves the
 * selection to the root and back to the previous node.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelmeNix.Forms
{
    public class ReportsView : UserControl
    {
        #region Fields

        private System.ComponentModel.IContainer components = null;
        private ToolStripButton toolStripAddReport;
        private ToolStripComboBox dll__Reports;
        private ToolStripLabel toolStripLabel1;
        private TableLayoutPanel tableLayoutPanel1;
        private ToolStripButton bronw__ShowReportTable;
        private ToolStrip toolStrip2;
        private ToolStripSeparator toolStripSeparator1;
        private NoToolTipTreeView navTree;
        /// <summary>
        /// Placeholder shown in dll__Reports when there are no reports; the report handlers compare
        /// combo items against it.
        /// </summary>
        public string NO_REPORTS_STR;
        

        #endregion Fields

        #region Constructors

        public ReportsView()
        {
            if (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime) //fix the "could not create an instance of type exception"
            {
                return;
            }

            // The strings are loaded after InitializeComponent, because the label must exist, and
            // before Clear, which adds NO_REPORTS_STR to the combo.
            this.InitializeComponent();
            NO_REPORTS_STR = IGManager.Strings.GetString("No Reports", IGManager.Culture);
            toolStripLabel1.Text = IGManager.Strings.GetString("Reports: ", IGManager.Culture);
            this.Clear();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// A selection must exist; returns -1 unless the selected node is a measurement, location
        /// or shape node.
        /// </summary>
        public int CurrentMeasurmentNumber
        {
            get
            {
                MeasurementNode curentItem = (MeasurementNode)navTree.SelectedNode;
                if (curentItem.GetKind() != MeasurementNode.NodeKind.Measurement && 
                    curentItem.GetKind() != MeasurementNode.NodeKind.Location &&  
                    curentItem.GetKind() != MeasurementNode.NodeKind.Shape)
                {
                    return -1;
                }

                return curentItem.GetMeasurementId();
            }
        }


        public int CurrentReportNumber
        {
            set
            {
                // Items are the boxed integers added by LoadReports and the add button, so an int
                // value matches them by Equals; a value not in the list leaves the selection
                // unchanged.
                if (dll__Reports.Items.Contains(value))
                {
                    dll__Reports.SelectedIndex = dll__Reports.Items.IndexOf(value);
                }
            }
            get
            {
                if (this.DesignMode)
                {
                    return -1;
                }

                int selectedIndex = dll__Reports.SelectedIndex;
                if (selectedIndex == -1 || dll__Reports.Items[selectedIndex].Equals(this.NO_REPORTS_STR))
                {
                    return -1;
                }

                // Index 0 holds report 1, so the number is the index plus one: with items 1, 2, 3
                // and index 2 selected the result is 3. Design mode, no selection or the
                // placeholder give -1.
                return selectedIndex + 1;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Leaves an empty tree and a combo holding only the placeholder.
        /// </summary>
        public void Clear()
        {
            navTree.Nodes.Clear();
            dll__Reports.Items.Clear();
            dll__Reports.Items.Add(this.NO_REPORTS_STR);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportsView));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.navTree = new NoToolTipTreeView();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripAddReport = new System.Windows.Forms.ToolStripButton();
            this.bronw__ShowReportTable = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.dll__Reports = new System.Windows.Forms.ToolStripComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.navTree, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.toolStrip2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(323, 292);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // navTree
            // 
            this.navTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navTree.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.navTree.HideSelection = false;
            this.navTree.Location = new System.Drawing.Point(3, 28);
            this.navTree.Name = "navTree";
            this.navTree.Size = new System.Drawing.Size(317, 261);
            this.navTree.TabIndex = 0;
            this.navTree.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.navTree_DrawNode);
            this.navTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.navTree_AfterSelect);
            // 
            // toolStrip2
            // 
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripAddReport,
            this.bronw__ShowReportTable,
            this.toolStripSeparator1,
            this.toolStripLabel1,
            this.dll__Reports});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip2.Size = new System.Drawing.Size(323, 25);
            this.toolStrip2.TabIndex = 1;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripAddReport
            // 
            this.toolStripAddReport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripAddReport.Image = ((System.Drawing.Image)(resources.GetObject("toolStripAddReport.Image")));
            this.toolStripAddReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripAddReport.Name = "toolStripAddReport";
            this.toolStripAddReport.Size = new System.Drawing.Size(23, 22);
            this.toolStripAddReport.Text = "Add current tree item to report";
            this.toolStripAddReport.Click += new System.EventHandler(this.toolStripAddReport_Click);
            // 
            // bronw__ShowReportTable
            // 
            this.bronw__ShowReportTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bronw__ShowReportTable.Image = ((System.Drawing.Image)(resources.GetObject("bronw__ShowReportTable.Image")));
            this.bronw__ShowReportTable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bronw__ShowReportTable.Name = "bronw__ShowReportTable";
            this.bronw__ShowReportTable.Size = new System.Drawing.Size(23, 22);
            this.bronw__ShowReportTable.Text = "Show Selected Report in Excel Worksheet";
            this.bronw__ShowReportTable.Click += new System.EventHandler(this.bronw__ShowReportTable_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(129, 22);
            this.toolStripLabel1.Text = "Number of reports:";
            // 
            // dll__Reports
            // 
            this.dll__Reports.Name = "dll__Reports";
            this.dll__Reports.Size = new System.Drawing.Size(121, 25);
            this.dll__Reports.SelectedIndexChanged += new System.EventHandler(this.dll__Reports_SelectedIndexChanged);
            // 
            // ReportsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ReportsView";
            this.Size = new System.Drawing.Size(323, 292);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);

        }

        #region Events definitions
        //___________________________________________________________
        /// <summary>
        /// the AddReport_WasClicked Event handler delegate
        /// </summary>
        public delegate object ReportsViewEventHandler(object sender, object args);
        /// <summary>
        /// Handlers return a value; toolStripAddReport_Click expects an object array whose first
        /// element is the root MeasurementNode and whose second is the report count or null.
        /// </summary>
        public event ReportsViewEventHandler AddReport_WasClicked;
        //___________________________________________________________
        #endregion Events definitions
        private object OnAddReportWasClicked(object sender, object e)
        {
            // With no subscriber the result is null.
            if (AddReport_WasClicked != null)
            {
                return AddReport_WasClicked(sender, e);
            }

            return null;
        }

        #region Events definitions
        //___________________________________________________________
        /// <summary>
        /// the ReportLocation_Chocen handler delegate
        /// </summary>
        public event EventHandler ReportLocation_Chocen;
        //___________________________________________________________
        #endregion Events definitions

        #region Events definitions
        //___________________________________________________________
        /// <summary>
        /// the ReportLocation_Chocen handler method 
        /// </summary>
        private void OnReportLocationChosen(object sender, TreeViewEventArgs e)
        {
            if (ReportLocation_Chocen != null)
            {
                ReportLocation_Chocen(sender, e);
            }
        }
        #endregion Events definitions
        //___________________________________________________________

        #region Events definitions
        //___________________________________________________________
        /// <summary>
        /// the ShapeStructure_Chocen handler delegate
        /// </summary>
        public event EventHandler ShapeStructure_Chocen;
        //___________________________________________________________
        #endregion Events definitions

        #region Events definitions
        //___________________________________________________________
        /// <summary>
        /// the ShapeStructure_Chocen Event handler method 
        /// </summary>
        private void OnShapeStructureChosen(object sender, TreeViewEventArgs e)
        {
            if (ShapeStructure_Chocen != null)
            {
                ShapeStructure_Chocen(sender, e);
            }
        }
        #endregion Events definitions

        #region Events definitions
        //___________________________________________________________
        /// <summary>
        /// the ReportMeasurement_Chocen handler delegate
        /// </summary>
        public event EventHandler ReportMeasurement_Chocen;
        //___________________________________________________________
        #endregion Events definitions

        #region Events definitions
        //___________________________________________________________
        /// <summary>
        /// the ReportMeasurement_Chocen Event handler method
        /// </summary>
        private void OnReportMeasurementChosen(object sender, EventArgs e)
        {
            if (ReportMeasurement_Chocen != null)
            {
                ReportMeasurement_Chocen(sender, e);
            }
        }//end of event handler method OnReportMeasurementChosen
        #endregion Events definitions

        #region Events definitions
        //___________________________________________________________
        /// <summary>
        /// the ShowReportTable_Clicked handler delegate
        /// </summary>
        public event EventHandler ShowReportTable_Clicked;
        //___________________________________________________________
        #endregion Events definitions

        #region Events definitions
        //___________________________________________________________
        /// <summary>
        /// the ShowReportTable_Clicked Event handler method
        /// </summary>
        private void OnShowReportTableClicked(object sender, EventArgs e)
        {
            if (ShowReportTable_Clicked != null)
            {
                ShowReportTable_Clicked(sender, e);
            }
        }//end of event handler method OnShowReportTableClicked
        #endregion Events definitions

        /// <summary>
        /// A null result gives a null root and a count of 0. While the placeholder is listed the
        /// view is rebuilt through LoadReports. Otherwise the next number is appended and selected,
        /// so items 1, 2 become 1, 2, 3 with index 2 selected, which raises
        /// dll__Reports_SelectedIndexChanged.
        /// </summary>
        private void toolStripAddReport_Click(object sender, EventArgs e)
        {
            object[] addResult = (object[])this.OnAddReportWasClicked(this, e);
            MeasurementNode curentItem = null;
            int reportCount = 0;
            if (addResult != null)
            {
                curentItem = (MeasurementNode)addResult[0];
                reportCount = addResult[1] == null ? 0: (int)addResult[1];
            }

            if (dll__Reports.Items.Contains(this.NO_REPORTS_STR))
            {
                this.LoadReports(curentItem, reportCount);
            }
            else
            {
                int reportNumber = dll__Reports.Items.Count + 1;
                int index = dll__Reports.Items.Add(reportNumber);
                this.dll__Reports.SelectedIndex = index;
            }   
        }//end of event handler method toolStripAddReport_Click

        private void bronw__ShowReportTable_Click(object sender, EventArgs e)
        {
            this.OnShowReportTableClicked(this, e);
        }

        private void dll__Reports_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting the placeholder empties the tree. For a report number, the selection moves
            // to the root and back to the node that was selected before; if nothing was selected,
            // the root is selected.
            int index = this.dll__Reports.SelectedIndex;
            if (dll__Reports.Items[index].Equals(this.NO_REPORTS_STR))
            {
                navTree.Nodes.Clear();
                navTree.SelectedNode = null;
            } 
            else
                if (navTree.Nodes.Count >= 1 && navTree.SelectedNode != null)
                {
                    TreeNode curentItem = navTree.SelectedNode;
                    navTree.SelectedNode = navTree.Nodes[0];
                    navTree.SelectedNode = curentItem;
                }
                else
                {
                    if (navTree.Nodes.Count > 0)
                    {
                        navTree.SelectedNode = navTree.Nodes[0];
                    }
                }
        }

        /// <summary>
        /// Replaces the tree with tr_Root, removes the placeholder only when reportCount is
        /// positive, and lists 1 to reportCount. Selecting index 0 picks report 1, or the
        /// placeholder when reportCount is 0; in that case the selection-change handler empties the
        /// tree that was just filled.
        /// </summary>
        internal void LoadReports(MeasurementNode tr_Root, int reportCount)
        {
            this.Clear();
            if (tr_Root != null)
            {
                navTree.Nodes.Add(tr_Root);
                navTree.ExpandAll();
                navTree.SelectedNode = navTree.Nodes[0];
            }
            if (reportCount > 0)
            {
                dll__Reports.Items.Remove(NO_REPORTS_STR);
            }
            for (int i = 1; i < reportCount + 1; i++)
            {
                dll__Reports.Items.Add(i);
            }
            this.dll__Reports.SelectedIndex = 0;
        }

        private void navTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            MeasurementNode tn = (MeasurementNode)navTree.SelectedNode;
            if (tn == null)
            {
                return;
            }

            // Each kind raises its own event with this control as sender: locations always, shapes
            // only when IGManager.Options.useLocations is false, and measurements with the
            // TreeView arguments passed as EventArgs; other kinds raise nothing.
            switch (tn.GetKind())
            {
                case MeasurementNode.NodeKind.Location:
                    this.OnReportLocationChosen(this, e);
                    break;
                case MeasurementNode.NodeKind.Shape:
                    if (!IGManager.Options.useLocations)
                    {
                        this.OnShapeStructureChosen(this, e);
                    }
                    break;
                case MeasurementNode.NodeKind.Measurement:
                    this.OnReportMeasurementChosen(this, (EventArgs)e);
                    break;//end of case
            }//end of switch
        }//end of event handler method navTree_AfterSelect

        private void navTree_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            GlobalControlFunctions.DrawNode(e, navTree);
        }//end of event handler method navTree_DrawNode

        /// <summary>
        /// Does nothing for an empty tree or an unknown id. Unlike RemoveAllView.SelectMeasurement,
        /// there is no guard flag, so the resulting AfterSelect raises the same events as a user
        /// selection.
        /// </summary>
        internal void SelectMeasurement(int measurementId)
        {
            if (navTree.Nodes.Count == 0)
            {
                return;
            }

            MeasurementNode currentNode = GlobalControlFunctions.FindNode(measurementId, (MeasurementNode)navTree.Nodes[0]);
            if (currentNode != null)
            {
                navTree.SelectedNode = currentNode;
            }
        }

        #endregion Methods
    }//end of public class ReportsView

}
