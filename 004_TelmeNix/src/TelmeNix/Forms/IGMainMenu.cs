using TelmeNix.Controls;
using TelmeNix.Data_objects;
using TelmeNix.Drawing;
using TelmeNix.Filters;
using TelmeNix.Forms.InfoControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TelmeNix.Forms
{
    /// <summary>
    /// Main menu.
    /// </summary>
    public partial class IGMainMenu : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Container that owns the two ImageLists created with it in InitializeComponent; Dispose
        /// releases it together with them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem ToolStripMenuItemNewRevision;
        private ToolStripMenuItem ToolStripMenuItemNewRevisionWithDrawing;
        private ToolStripSplitButton ToolStripSplitButtonNewRevision2;
        private ToolStripSplitButton ToolStripSplitButtonNewRevision;
        private Button ButtonFilterCancel;
        private Button ButtonFilterOk;
        private ToolStripComboBox ToolStripComboBoxPrintTemplate;
        private ToolStripMenuItem ToolStripMenuItemOpenProject;
        private ToolStripMenuItem ToolStripMenuItemOpenProject2;
        private ToolStripMenuItem ToolStripMenuItemPrintDrw;
        private Button ButtonCollapseInfo;
        private Button ButtonCollapseProjectInfo;
        private ToolStripMenuItem ToolStripMenuItemExternalFiles;
        private ToolStripMenuItem ToolStripMenuItemExternalFiles2;
        private Label LabelProjectName;
        /// <summary>
        /// Two images shared by both collapse buttons; index 0 shows the section as open and index
        /// 1 as collapsed, and the click handlers flip between them with 1 - index.
        /// </summary>
        private ImageList ImageListShow;
        private Label LabelInfoTitle;
        private ToolStripLabel ToolStripLabelPrint;
        /// <summary>
        /// Upper panel holds the project section and lower panel the measurement information; its
        /// splitter distance is saved in _projectInfoSplitterDistance while the project section is
        /// collapsed.
        /// </summary>
        private SplitContainer splitContainerMenuAndInfo;
        private ToolStripMenuItem ToolStripMenuItemNewRevision2;
        /// <summary>
        /// Holds at most the one control passed to SetBottomContent; the host's event results end
        /// up here.
        /// </summary>
        private Panel PanelMeasurmentInfo;
        private Panel panelInfoTitle;
        private ToolStripMenuItem ToolStripMenuItemPrintPdf;
        private ToolStripMenuItem ToolStripMenuItemPrint;
        private ToolStripMenuItem ToolStripMenuItemPrintDrawing;
        private ToolStripSplitButton ToolStripSplitButtonFile2;
        private ToolStripSplitButton ToolStripSplitButtonFile;
        private TableLayoutPanel tableLayoutPanelTemporyInsreaseFileInfo;
        private ToolStrip ToolStripFile;
        private ToolStripMenuItem ToolStripMenuItemProjectSettings;
        private ToolStrip ToolStripViews;
        private ToolStripButton ToolStripButtonReports;
        private ReportsView reportsView;
        private ToolStripMenuItem ToolStripMenuItemNewRevisionWithDrawing2;
        private ToolStripMenuItem ToolStripMenuItemProjectSettings2;
        private SplitContainer splitContainerTemporyPanelInscreaseProjectInfo;
        private Panel panelButtonsPlaceHolder;
        /// <summary>
        /// Parent of the template, reports, history and multiple-remove views and of the filter
        /// table; ShowOnlyMenuItem picks which child is shown by matching its Name.
        /// </summary>
        private Panel panelViews;
        private TableLayoutPanel TableLayoutPanelMenuButtons;
        private ToolStripButton ToolStripButtonTemplate;
        private TemplateView templateView;
        private TableLayoutPanel tableLayoutPanelFilter;
        private TableLayoutPanel tableLayoutPanelInfoTitle;
        private TableLayoutPanel tableLayoutPanelProjectTitle;
        private TableLayoutPanel tableLayoutPanelInfo;
        private ToolStripSeparator toolStripSeparatorTemplate;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparatorReports;
        private ToolStripSeparator toolStripSeparatorFile;
        private ToolStripSeparator toolStripSeparatorFile2;
        /// <summary>
        /// Visible filter tree with check boxes and owner-drawn text, four levels deep: measurement
        /// type, upper category, lower category, and measurement (level 3) whose Name is the
        /// measurement key.
        /// </summary>
        private TreeView treeViewAftRMac;
        private ToolStripButton ToolStripButtonStructure;
        private ToolStripButton ToolStripButtonDimension;
        private ToolStripButton ToolStripButtonChamfer;
        private ToolStripButton ToolStripButtonGeometrics;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton ToolStripButtonDatum;
        private ToolStripButton ToolStripButtonSurface;
        private ToolStripButton ToolStripButtonShowAll;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStrip toolStripRevision;
        private ToolStripLabel toolStripLabelRevision;
        private ToolStripComboBox toolStripComboBoxDrwRevisionName;
        private ToolStripLabel toolStripLabelVersion;
        private ToolStripComboBox toolStripComboBoxVersion;
        private ToolStripButton ToolStripButtonHisView;
        private ToolStripSeparator toolStripSeparatorHistory;
        private HistoryView historyView;
        private TableLayoutPanel tableLayoutPanelMain;
        private TableLayoutPanel tableLayoutPanelLogo;
        private PictureBox pictureBoxNoAnalyzed;
        private Label labelTitle;
        private TableLayoutPanel tableLayoutPanelWarning;
        private PictureBox pictureBoxWarning;
        private RichTextBox richTextBoxWarning;
        private Button buttonWarning;
        private Panel panelLogo;
        private Panel panelWarning;
        /// <summary>
        /// Index 0 is the image for limited mode and index 1 the image otherwise, as chosen in
        /// SetLogoState.
        /// </summary>
        private ImageList imageListLogo;
        private Label labelNoAnalyzed;
        private ToolStripButton ToolStripButtonProjectUpdate;
        private RemoveAllView removeAllView;
        private Panel panelFilter;
        private FilterButton filterButtonTreeViw;

        /// <summary>
        /// Current project File Name
        /// </summary>
        string projFileName;
        /// <summary>
        /// Store all project revisions information.
        /// </summary>
        SortedList<int, projData> drwData;

        /// <summary>
        /// True while SelectMeasurementNode selects a tree node from code, so the AfterSelect that
        /// follows treats the selection as not coming from the user and clears this flag.
        /// </summary>
        private bool _treeViewFilterSel;
        /// <summary>
        /// Set in AfterSelect when the user picks a measurement; the next SelectMeasurementNode
        /// call, usually the host reacting to that pick, then does nothing and clears it, so the
        /// tree is not reselected in a loop.
        /// </summary>
        private bool _treeViewFilterDisconnectDimSel;
        /// <summary>
        /// Set before the revision combo is selected from code; the revision handler then returns
        /// at once, and the next version SelectedIndexChanged consumes and clears the flag without
        /// notifying the host.
        /// </summary>
        private bool _toolStripComboBoxDrwRevisionNameSel;
        /// <summary>
        /// When true, the next version SelectedIndexChanged is consumed silently and the flag
        /// cleared; a user change of revision sets it false so the following version pick reaches
        /// the host.
        /// </summary>
        private bool _toolStripComboBoxVersionSel;
        /// <summary>
        /// Makes the Enter handler drop the version list open, so after a revision change the user
        /// is led to pick a version.
        /// </summary>
        private bool _toolStripComboBoxVersionOpenOnEnter;
        /// <summary>
        /// Set when no revision or version was asked for; the revision handler that follows selects
        /// the last version itself, and that selection reaches the host.
        /// </summary>
        private bool _toolStripComboBoxDrwRevisionNameSelIniIndex;
        /// <summary>
        /// Set by RenameVersionEntry so that rebuilding and reselecting the version list is not
        /// reported to the host as a version change.
        /// </summary>
        private bool _toolStripComboBoxVersionRenamed;
        /// <summary>
        /// Splitter distance saved before the project section is collapsed; -1 means nothing is
        /// saved.
        /// </summary>
        private int _projectInfoSplitterDistance;
        /// <summary>
        /// Passed to UpdateForm when the update button is clicked; its updateExist flag enables
        /// that button.
        /// </summary>
        private UpdateInfo updateInfo;

        /// <summary>
        /// Measurements highlighted in the filter tree, by key.
        /// </summary>
        private SortedList<string, object[]> _treeViewFilterJustCkhecked;
        /// <summary>
        /// Hidden copy of the filter tree that keeps the check states.
        /// </summary>
        private TreeView treeViewFilter;
        /// <summary>
        /// Guard set while a check on one highlighted measurement is copied to the other
        /// highlighted ones; the nested AfterCheck events raised by those copies still update the
        /// mirror but do not propagate further.
        /// </summary>
        private bool _treeViewFilterFilterCheckedNodeChange;
        /// <summary>
        /// When true, AfterCheck does not copy the check state into the mirror tree; FilterState
        /// sets it while copying states from the mirror back to the visible tree, so the copy does
        /// not write back.
        /// </summary>
        private bool _treeViewFilterObjCheckEven;

        /// <summary>
        /// Called by clicking on new revision; returns the new version entry.
        /// </summary>
        public GeneralEventHandler NewRevisionAdded;

        /// <summary>
        /// Called by clicking on new revision with drawing.
        /// </summary>
        public EventHandler AddNewRevisionWithDrawing;

        /// <summary>
        /// Constructor - initialize the IGMainMenu and its components.
        /// </summary>
        public IGMainMenu(bool limited, int reportMod, UpdateInfo updateInfo, bool gotNewDims)
        {
            // Must come first, because every control set below is created there.
            InitializeComponent();
            // Kept for the update button, which hands it to UpdateForm.
            this.updateInfo = updateInfo;

            //labeles
            this.ToolStripSplitButtonFile.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831819026), IGManager.Culture);
            this.ToolStripMenuItemOpenProject.Text = IGManager.Strings.GetString("m_strLoadProject", IGManager.Culture);
            this.ToolStripMenuItemExternalFiles.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831819130), IGManager.Culture);
            this.ToolStripMenuItemProjectSettings.Text = IGManager.Strings.GetString("m_strProjectOptions", IGManager.Culture);
            this.ToolStripMenuItemPrint.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831818403), IGManager.Culture);
            this.ToolStripMenuItemPrintDrawing.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831818417), IGManager.Culture);
            this.ToolStripMenuItemPrintPdf.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831818373), IGManager.Culture);
            this.ToolStripMenuItemPrintDrw.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831818397), IGManager.Culture);
            this.ToolStripSplitButtonNewRevision.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831818485), IGManager.Culture);
            this.ToolStripMenuItemNewRevision.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831818443), IGManager.Culture);
            this.ToolStripMenuItemNewRevisionWithDrawing.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831818463), IGManager.Culture);
            this.toolStripLabelVersion.Text = IGManager.Strings.GetString("m_strVersion", IGManager.Culture);
            this.toolStripLabelRevision.Text = IGManager.Strings.GetString("m_strRevision", IGManager.Culture);
            this.ToolStripButtonTemplate.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831818267), IGManager.Culture);
            this.ToolStripButtonReports.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831818349), IGManager.Culture);
            this.labelNoAnalyzed.Text = IGManager.Strings.GetString("m_strNotAnalyzed", IGManager.Culture);
            this.richTextBoxWarning.Text = IGManager.Strings.GetString("m_strNoNewSubMeasurementsFoundInDrawing", IGManager.Culture);
            this.ToolStripButtonProjectUpdate.Text = IGManager.Strings.GetString("m_strProjectUpdate", IGManager.Culture);
            this.ToolStripButtonHisView.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831818635), IGManager.Culture);

            // Sets the template view's state image from whether new dimensions were found.
            this.templateView.SetImageForState(gotNewDims);

            // Each of these subscribes handlers to the child views once; calling one again would
            // subscribe the same handlers twice and forward each event twice.
            InitializeTemplateViewEvents();
            InitializeReportsViewEvents();
            InitializeHistoryEvents();
            InitializeRemoveViewEvents();

            // All re-entrancy flags start cleared, so the first combo or tree events raised by
            // code are treated as user actions unless a method sets a flag first.
            _treeViewFilterDisconnectDimSel = false;
            _treeViewFilterSel = false;
            _toolStripComboBoxDrwRevisionNameSel = false;
            _toolStripComboBoxVersionSel = false;
            _toolStripComboBoxDrwRevisionNameSelIniIndex = false;
            _toolStripComboBoxVersionOpenOnEnter = false;
            _toolStripComboBoxVersionRenamed = false;
            _treeViewFilterObjCheckEven = false;
            _treeViewFilterFilterCheckedNodeChange = false;

            // Starts empty; entries are added only by SyncSelectedMeasurements.
            _treeViewFilterJustCkhecked = new SortedList<string, object[]>();
            // The mirror tree is created here and never placed on the form.
            treeViewFilter = new TreeView();

            // No child of panelViews has an empty Name, so this hides every view until a project
            // is loaded.
            ShowOnlyMenuItem(string.Empty);

            // Applies the run mode to the header image, the warning row and the reports button.
            SetLogoState(limited, reportMod);

            // The update button is disabled in InitializeComponent and enabled here only when an
            // update exists.
            ToolStripButtonProjectUpdate.Enabled = updateInfo.updateExist;
        }

        /// <summary>
        /// Clean the initialize component of this screen
        /// </summary>
        /// <param name="disposing">Is proper - true-yes, false-no</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the ImageLists through the container only on an explicit Dispose, not when
            // called from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the whole control tree. tableLayoutPanelMain stacks the logo (55 px), the split
        /// container (the rest) and the warning panel (80 px). The upper split half stacks the
        /// project title bar over a table of revision strip, file strip, view strip and panelViews,
        /// and the lower half holds the info title bar over PanelMeasurmentInfo. Every view inside
        /// panelViews starts undocked, and ShowOnlyMenuItem later docks the chosen one.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IGMainMenu));
            this.splitContainerMenuAndInfo = new SplitContainer();
            this.splitContainerTemporyPanelInscreaseProjectInfo = new SplitContainer();
            this.tableLayoutPanelProjectTitle = new TableLayoutPanel();
            this.ButtonCollapseProjectInfo = new Button();
            this.ImageListShow = new ImageList(this.components);
            this.LabelProjectName = new Label();
            this.tableLayoutPanelTemporyInsreaseFileInfo = new TableLayoutPanel();
            this.toolStripRevision = new ToolStrip();
            this.toolStripLabelRevision = new ToolStripLabel();
            this.toolStripComboBoxDrwRevisionName = new ToolStripComboBox();
            this.toolStripLabelVersion = new ToolStripLabel();
            this.toolStripComboBoxVersion = new ToolStripComboBox();
            this.ToolStripFile = new ToolStrip();
            this.ToolStripSplitButtonFile = new ToolStripSplitButton();
            this.ToolStripMenuItemOpenProject = new ToolStripMenuItem();
            this.ToolStripMenuItemExternalFiles = new ToolStripMenuItem();
            this.toolStripSeparatorFile = new ToolStripSeparator();
            this.ToolStripMenuItemProjectSettings = new ToolStripMenuItem();
            this.toolStripSeparatorFile2 = new ToolStripSeparator();
            this.ToolStripMenuItemPrint = new ToolStripMenuItem();
            this.ToolStripMenuItemPrintDrawing = new ToolStripMenuItem();
            this.ToolStripMenuItemPrintPdf = new ToolStripMenuItem();
            this.ToolStripMenuItemPrintDrw = new ToolStripMenuItem();
            this.ToolStripSplitButtonNewRevision = new ToolStripSplitButton();
            this.ToolStripMenuItemNewRevision = new ToolStripMenuItem();
            this.ToolStripMenuItemNewRevisionWithDrawing = new ToolStripMenuItem();
            this.ToolStripButtonProjectUpdate = new ToolStripButton();
            this.ToolStripViews = new ToolStrip();
            this.ToolStripButtonTemplate = new ToolStripButton();
            this.toolStripSeparatorTemplate = new ToolStripSeparator();
            this.ToolStripButtonReports = new ToolStripButton();
            this.toolStripSeparatorReports = new ToolStripSeparator();
            this.ToolStripButtonHisView = new ToolStripButton();
            this.toolStripSeparatorHistory = new ToolStripSeparator();
            this.panelViews = new Panel();
            this.removeAllView = new RemoveAllView();
            this.historyView = new HistoryView();
            this.reportsView = new ReportsView();
            this.tableLayoutPanelFilter = new TableLayoutPanel();
            this.ButtonFilterCancel = new Button();
            this.ButtonFilterOk = new Button();
            this.panelFilter = new Panel();
            this.filterButtonTreeViw = new FilterButton();
            this.treeViewAftRMac = new TreeView();
            this.templateView = new TemplateView();
            this.tableLayoutPanelInfo = new TableLayoutPanel();
            this.panelInfoTitle = new Panel();
            this.tableLayoutPanelInfoTitle = new TableLayoutPanel();
            this.ButtonCollapseInfo = new Button();
            this.LabelInfoTitle = new Label();
            this.PanelMeasurmentInfo = new Panel();
            this.TableLayoutPanelMenuButtons = new TableLayoutPanel();
            this.panelButtonsPlaceHolder = new Panel();
            this.ToolStripSplitButtonFile2 = new ToolStripSplitButton();
            this.ToolStripMenuItemOpenProject2 = new ToolStripMenuItem();
            this.ToolStripMenuItemExternalFiles2 = new ToolStripMenuItem();
            this.ToolStripMenuItemProjectSettings2 = new ToolStripMenuItem();
            this.ToolStripSplitButtonNewRevision2 = new ToolStripSplitButton();
            this.ToolStripMenuItemNewRevision2 = new ToolStripMenuItem();
            this.ToolStripMenuItemNewRevisionWithDrawing2 = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.ToolStripLabelPrint = new ToolStripLabel();
            this.ToolStripComboBoxPrintTemplate = new ToolStripComboBox();
            this.ToolStripButtonStructure = new ToolStripButton();
            this.ToolStripButtonDimension = new ToolStripButton();
            this.ToolStripButtonChamfer = new ToolStripButton();
            this.ToolStripButtonGeometrics = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.ToolStripButtonDatum = new ToolStripButton();
            this.ToolStripButtonSurface = new ToolStripButton();
            this.ToolStripButtonShowAll = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tableLayoutPanelMain = new TableLayoutPanel();
            this.panelLogo = new Panel();
            this.tableLayoutPanelLogo = new TableLayoutPanel();
            this.pictureBoxNoAnalyzed = new PictureBox();
            this.labelTitle = new Label();
            this.labelNoAnalyzed = new Label();
            this.panelWarning = new Panel();
            this.tableLayoutPanelWarning = new TableLayoutPanel();
            this.pictureBoxWarning = new PictureBox();
            this.richTextBoxWarning = new RichTextBox();
            this.buttonWarning = new Button();
            this.imageListLogo = new ImageList(this.components);
            this.splitContainerMenuAndInfo.Panel1.SuspendLayout();
            this.splitContainerMenuAndInfo.Panel2.SuspendLayout();
            this.splitContainerMenuAndInfo.SuspendLayout();
            this.splitContainerTemporyPanelInscreaseProjectInfo.Panel1.SuspendLayout();
            this.splitContainerTemporyPanelInscreaseProjectInfo.Panel2.SuspendLayout();
            this.splitContainerTemporyPanelInscreaseProjectInfo.SuspendLayout();
            this.tableLayoutPanelProjectTitle.SuspendLayout();
            this.tableLayoutPanelTemporyInsreaseFileInfo.SuspendLayout();
            this.toolStripRevision.SuspendLayout();
            this.ToolStripFile.SuspendLayout();
            this.ToolStripViews.SuspendLayout();
            this.panelViews.SuspendLayout();
            this.tableLayoutPanelFilter.SuspendLayout();
            this.panelFilter.SuspendLayout();
            this.tableLayoutPanelInfo.SuspendLayout();
            this.panelInfoTitle.SuspendLayout();
            this.tableLayoutPanelInfoTitle.SuspendLayout();
            this.TableLayoutPanelMenuButtons.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.panelLogo.SuspendLayout();
            this.tableLayoutPanelLogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNoAnalyzed)).BeginInit();
            this.panelWarning.SuspendLayout();
            this.tableLayoutPanelWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerMenuAndInfo
            // 
            this.splitContainerMenuAndInfo.Dock = DockStyle.Fill;
            this.splitContainerMenuAndInfo.Location = new Point(3, 58);
            this.splitContainerMenuAndInfo.Name = "splitContainerMenuAndInfo";
            this.splitContainerMenuAndInfo.Orientation = Orientation.Horizontal;
            this.splitContainerMenuAndInfo.Panel1.Controls.Add(this.splitContainerTemporyPanelInscreaseProjectInfo);
            this.splitContainerMenuAndInfo.Panel2.Controls.Add(this.tableLayoutPanelInfo);
            this.splitContainerMenuAndInfo.Size = new Size(330, 435);
            this.splitContainerMenuAndInfo.SplitterDistance = 297;
            this.splitContainerMenuAndInfo.TabIndex = 0;
            // 
            // splitContainerTemporyPanelInscreaseProjectInfo
            // 
            this.splitContainerTemporyPanelInscreaseProjectInfo.BorderStyle = BorderStyle.FixedSingle;
            this.splitContainerTemporyPanelInscreaseProjectInfo.Dock = DockStyle.Fill;
            this.splitContainerTemporyPanelInscreaseProjectInfo.FixedPanel = FixedPanel.Panel1;
            this.splitContainerTemporyPanelInscreaseProjectInfo.IsSplitterFixed = true;
            this.splitContainerTemporyPanelInscreaseProjectInfo.Location = new Point(0, 0);
            this.splitContainerTemporyPanelInscreaseProjectInfo.Name = "splitContainerTemporyPanelInscreaseProjectInfo";
            this.splitContainerTemporyPanelInscreaseProjectInfo.Orientation = Orientation.Horizontal;
            this.splitContainerTemporyPanelInscreaseProjectInfo.Panel1.Controls.Add(this.tableLayoutPanelProjectTitle);
            this.splitContainerTemporyPanelInscreaseProjectInfo.Panel1MinSize = 22;
            this.splitContainerTemporyPanelInscreaseProjectInfo.Panel2.Controls.Add(this.tableLayoutPanelTemporyInsreaseFileInfo);
            this.splitContainerTemporyPanelInscreaseProjectInfo.Size = new Size(330, 297);
            this.splitContainerTemporyPanelInscreaseProjectInfo.SplitterDistance = 22;
            this.splitContainerTemporyPanelInscreaseProjectInfo.SplitterWidth = 1;
            this.splitContainerTemporyPanelInscreaseProjectInfo.TabIndex = 1;
            // 
            // tableLayoutPanelProjectTitle
            // 
            this.tableLayoutPanelProjectTitle.BackColor = Color.Transparent;
            this.tableLayoutPanelProjectTitle.ColumnCount = 2;
            this.tableLayoutPanelProjectTitle.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelProjectTitle.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelProjectTitle.Controls.Add(this.ButtonCollapseProjectInfo, 1, 0);
            this.tableLayoutPanelProjectTitle.Controls.Add(this.LabelProjectName, 0, 0);
            this.tableLayoutPanelProjectTitle.Dock = DockStyle.Fill;
            this.tableLayoutPanelProjectTitle.Location = new Point(0, 0);
            this.tableLayoutPanelProjectTitle.Margin = new Padding(0);
            this.tableLayoutPanelProjectTitle.Name = "tableLayoutPanelProjectTitle";
            this.tableLayoutPanelProjectTitle.RowCount = 1;
            this.tableLayoutPanelProjectTitle.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelProjectTitle.Size = new Size(328, 20);
            this.tableLayoutPanelProjectTitle.TabIndex = 2;
            this.tableLayoutPanelProjectTitle.Paint += new PaintEventHandler(this.TemporyPanelInscreaseSize_Paint);
            this.tableLayoutPanelProjectTitle.Resize += new EventHandler(this.TemporyPanelInscreaseSize_ChangeRowHeight_SizeChanged);
            // 
            // ButtonCollapseProjectInfo
            // 
            this.ButtonCollapseProjectInfo.BackColor = Color.Transparent;
            this.ButtonCollapseProjectInfo.Dock = DockStyle.Fill;
            this.ButtonCollapseProjectInfo.FlatAppearance.BorderColor = SystemColors.Control;
            this.ButtonCollapseProjectInfo.FlatAppearance.BorderSize = 0;
            this.ButtonCollapseProjectInfo.FlatStyle = FlatStyle.Flat;
            this.ButtonCollapseProjectInfo.ImageIndex = 0;
            this.ButtonCollapseProjectInfo.ImageList = this.ImageListShow;
            this.ButtonCollapseProjectInfo.Location = new Point(308, 0);
            this.ButtonCollapseProjectInfo.Margin = new Padding(0);
            this.ButtonCollapseProjectInfo.Name = "ButtonCollapseProjectInfo";
            this.ButtonCollapseProjectInfo.Size = new Size(20, 20);
            this.ButtonCollapseProjectInfo.TabIndex = 3;
            this.ButtonCollapseProjectInfo.UseVisualStyleBackColor = false;
            this.ButtonCollapseProjectInfo.Click += new EventHandler(this.ButtonCollapseProjectInfo_Click);
            // 
            // ImageListShow
            // 
            this.ImageListShow.ImageStream = ((ImageListStreamer)(resources.GetObject(StringResolver.DecodeString(-1831819411))));
            this.ImageListShow.TransparentColor = Color.Transparent;
            this.ImageListShow.Images.SetKeyName(0, StringResolver.DecodeString(-1831819506));
            this.ImageListShow.Images.SetKeyName(1, StringResolver.DecodeString(-1831819460));
            // 
            // LabelProjectName
            // 
            this.LabelProjectName.AutoSize = true;
            this.LabelProjectName.BackColor = Color.Transparent;
            this.LabelProjectName.Dock = DockStyle.Fill;
            this.LabelProjectName.Font = new System.Drawing.Font(StringResolver.DecodeString(-1831813284), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            this.LabelProjectName.Location = new Point(0, 0);
            this.LabelProjectName.Margin = new Padding(0);
            this.LabelProjectName.Name = "LabelProjectName";
            this.LabelProjectName.Size = new Size(308, 20);
            this.LabelProjectName.TabIndex = 0;
            this.LabelProjectName.Text = StringResolver.DecodeString(-1831819300);
            this.LabelProjectName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanelTemporyInsreaseFileInfo
            // 
            this.tableLayoutPanelTemporyInsreaseFileInfo.ColumnCount = 1;
            this.tableLayoutPanelTemporyInsreaseFileInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelTemporyInsreaseFileInfo.Controls.Add(this.toolStripRevision, 0, 0);
            this.tableLayoutPanelTemporyInsreaseFileInfo.Controls.Add(this.ToolStripFile, 0, 1);
            this.tableLayoutPanelTemporyInsreaseFileInfo.Controls.Add(this.ToolStripViews, 0, 2);
            this.tableLayoutPanelTemporyInsreaseFileInfo.Controls.Add(this.panelViews, 0, 3);
            this.tableLayoutPanelTemporyInsreaseFileInfo.Dock = DockStyle.Fill;
            this.tableLayoutPanelTemporyInsreaseFileInfo.Location = new Point(0, 0);
            this.tableLayoutPanelTemporyInsreaseFileInfo.Name = "tableLayoutPanelTemporyInsreaseFileInfo";
            this.tableLayoutPanelTemporyInsreaseFileInfo.RowCount = 4;
            this.tableLayoutPanelTemporyInsreaseFileInfo.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanelTemporyInsreaseFileInfo.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanelTemporyInsreaseFileInfo.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanelTemporyInsreaseFileInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelTemporyInsreaseFileInfo.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelTemporyInsreaseFileInfo.Size = new Size(328, 272);
            this.tableLayoutPanelTemporyInsreaseFileInfo.TabIndex = 2;
            // 
            // toolStripRevision
            // 
            this.toolStripRevision.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.toolStripRevision.Dock = DockStyle.None;
            this.toolStripRevision.Font = new System.Drawing.Font(StringResolver.DecodeString(-1831814899), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.toolStripRevision.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStripRevision.Items.AddRange(new ToolStripItem[] {
            this.toolStripLabelRevision,
            this.toolStripComboBoxDrwRevisionName,
            this.toolStripLabelVersion,
            this.toolStripComboBoxVersion});
            this.toolStripRevision.Location = new Point(0, 0);
            this.toolStripRevision.Name = "toolStripRevision";
            this.toolStripRevision.RenderMode = ToolStripRenderMode.System;
            this.toolStripRevision.Size = new Size(328, 25);
            this.toolStripRevision.Stretch = true;
            this.toolStripRevision.TabIndex = 11;
            // 
            // toolStripLabelRevision
            // 
            this.toolStripLabelRevision.Name = "toolStripLabelRevision";
            this.toolStripLabelRevision.Size = new Size(106, 22);
            this.toolStripLabelRevision.Text = StringResolver.DecodeString(-1831819382);
            // 
            // toolStripComboBoxDrwRevisionName
            // 
            this.toolStripComboBoxDrwRevisionName.FlatStyle = FlatStyle.Flat;
            this.toolStripComboBoxDrwRevisionName.Name = "toolStripComboBoxDrwRevisionName";
            this.toolStripComboBoxDrwRevisionName.Size = new Size(75, 25);
            this.toolStripComboBoxDrwRevisionName.SelectedIndexChanged += new EventHandler(this.toolStripComboBoxDrwRevisionName_SelectedIndexChanged);
            // 
            // toolStripLabelVersion
            // 
            this.toolStripLabelVersion.Name = "toolStripLabelVersion";
            this.toolStripLabelVersion.Size = new Size(51, 22);
            this.toolStripLabelVersion.Text = StringResolver.DecodeString(-1831819657);
            // 
            // toolStripComboBoxVersion
            // 
            this.toolStripComboBoxVersion.FlatStyle = FlatStyle.Flat;
            this.toolStripComboBoxVersion.Name = "toolStripComboBoxVersion";
            this.toolStripComboBoxVersion.Size = new Size(75, 25);
            this.toolStripComboBoxVersion.SelectedIndexChanged += new EventHandler(this.toolStripComboBoxVersion_SelectedIndexChanged);
            this.toolStripComboBoxVersion.Leave += new EventHandler(this.toolStripComboBoxVersion_Leave);
            this.toolStripComboBoxVersion.Enter += new EventHandler(this.toolStripComboBoxVersion_Enter);
            // 
            // ToolStripFile
            // 
            this.ToolStripFile.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.ToolStripFile.Dock = DockStyle.None;
            this.ToolStripFile.Font = new System.Drawing.Font(StringResolver.DecodeString(-1831814899), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ToolStripFile.GripStyle = ToolStripGripStyle.Hidden;
            this.ToolStripFile.Items.AddRange(new ToolStripItem[] {
            this.ToolStripSplitButtonFile,
            this.ToolStripSplitButtonNewRevision,
            this.ToolStripButtonProjectUpdate});
            this.ToolStripFile.Location = new Point(0, 25);
            this.ToolStripFile.Name = "ToolStripFile";
            this.ToolStripFile.RenderMode = ToolStripRenderMode.System;
            this.ToolStripFile.Size = new Size(328, 25);
            this.ToolStripFile.Stretch = true;
            this.ToolStripFile.TabIndex = 7;
            // 
            // ToolStripSplitButtonFile
            // 
            this.ToolStripSplitButtonFile.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.ToolStripSplitButtonFile.DropDownItems.AddRange(new ToolStripItem[] {
            this.ToolStripMenuItemOpenProject,
            this.ToolStripMenuItemExternalFiles,
            this.toolStripSeparatorFile,
            this.ToolStripMenuItemProjectSettings,
            this.toolStripSeparatorFile2,
            this.ToolStripMenuItemPrint,
            this.ToolStripMenuItemPrintDrawing});
            this.ToolStripSplitButtonFile.ImageTransparentColor = Color.Magenta;
            this.ToolStripSplitButtonFile.Name = "ToolStripSplitButtonFile";
            this.ToolStripSplitButtonFile.Size = new Size(64, 22);
            this.ToolStripSplitButtonFile.Text = StringResolver.DecodeString(-1831819570);
            // 
            // ToolStripMenuItemOpenProject
            // 
            this.ToolStripMenuItemOpenProject.Name = "ToolStripMenuItemOpenProject";
            this.ToolStripMenuItemOpenProject.Size = new Size(218, 22);
            this.ToolStripMenuItemOpenProject.Text = StringResolver.DecodeString(-1831819617);
            // 
            // ToolStripMenuItemExternalFiles
            // 
            this.ToolStripMenuItemExternalFiles.Name = "ToolStripMenuItemExternalFiles";
            this.ToolStripMenuItemExternalFiles.Size = new Size(218, 22);
            this.ToolStripMenuItemExternalFiles.Text = StringResolver.DecodeString(-1831819606);
            this.ToolStripMenuItemExternalFiles.Click += new EventHandler(this.ToolStripMenuItemExternalFiles_Click);
            // 
            // toolStripSeparatorFile
            // 
            this.toolStripSeparatorFile.Name = "toolStripSeparatorFile";
            this.toolStripSeparatorFile.Size = new Size(215, 6);
            // 
            // ToolStripMenuItemProjectSettings
            // 
            this.ToolStripMenuItemProjectSettings.Name = "ToolStripMenuItemProjectSettings";
            this.ToolStripMenuItemProjectSettings.Size = new Size(218, 22);
            this.ToolStripMenuItemProjectSettings.Text = StringResolver.DecodeString(-1831821037);
            this.ToolStripMenuItemProjectSettings.Click += new EventHandler(this.ToolStripMenuItemProjectSettings_Click);
            // 
            // toolStripSeparatorFile2
            // 
            this.toolStripSeparatorFile2.Name = "toolStripSeparatorFile2";
            this.toolStripSeparatorFile2.Size = new Size(215, 6);
            // 
            // ToolStripMenuItemPrint
            // 
            this.ToolStripMenuItemPrint.Name = "ToolStripMenuItemPrint";
            this.ToolStripMenuItemPrint.Size = new Size(218, 22);
            this.ToolStripMenuItemPrint.Text = StringResolver.DecodeString(-1831820855);
            this.ToolStripMenuItemPrint.Click += new EventHandler(this.ToolStripMenuItemPrint_Click);
            // 
            // ToolStripMenuItemPrintDrawing
            // 
            this.ToolStripMenuItemPrintDrawing.DropDownItems.AddRange(new ToolStripItem[] {
            this.ToolStripMenuItemPrintPdf,
            this.ToolStripMenuItemPrintDrw});
            this.ToolStripMenuItemPrintDrawing.Name = "ToolStripMenuItemPrintDrawing";
            this.ToolStripMenuItemPrintDrawing.Size = new Size(218, 22);
            this.ToolStripMenuItemPrintDrawing.Text = StringResolver.DecodeString(-1831820911);
            // 
            // ToolStripMenuItemPrintPdf
            // 
            this.ToolStripMenuItemPrintPdf.Name = "ToolStripMenuItemPrintPdf";
            this.ToolStripMenuItemPrintPdf.Size = new Size(149, 22);
            this.ToolStripMenuItemPrintPdf.Text = StringResolver.DecodeString(-1831821226);
            this.ToolStripMenuItemPrintPdf.Click += new EventHandler(this.ToolStripMenuItemPrintPdf_Click);
            // 
            // ToolStripMenuItemPrintDrw
            // 
            this.ToolStripMenuItemPrintDrw.Name = "ToolStripMenuItemPrintDrw";
            this.ToolStripMenuItemPrintDrw.Size = new Size(149, 22);
            this.ToolStripMenuItemPrintDrw.Text = StringResolver.DecodeString(-1831821216);
            this.ToolStripMenuItemPrintDrw.Click += new EventHandler(this.ToolStripMenuItemPrintDrw_Click);
            // 
            // ToolStripSplitButtonNewRevision
            // 
            this.ToolStripSplitButtonNewRevision.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.ToolStripSplitButtonNewRevision.DropDownItems.AddRange(new ToolStripItem[] {
            this.ToolStripMenuItemNewRevision,
            this.ToolStripMenuItemNewRevisionWithDrawing});
            this.ToolStripSplitButtonNewRevision.ImageTransparentColor = Color.Magenta;
            this.ToolStripSplitButtonNewRevision.Name = "ToolStripSplitButtonNewRevision";
            this.ToolStripSplitButtonNewRevision.Size = new Size(62, 22);
            this.ToolStripSplitButtonNewRevision.Text = StringResolver.DecodeString(-1831821264);
            // 
            // ToolStripMenuItemNewRevision
            // 
            this.ToolStripMenuItemNewRevision.Name = "ToolStripMenuItemNewRevision";
            this.ToolStripMenuItemNewRevision.Size = new Size(224, 22);
            this.ToolStripMenuItemNewRevision.Text = StringResolver.DecodeString(-1831821117);
            this.ToolStripMenuItemNewRevision.Click += new EventHandler(this.TopDocNewRevision);
            // 
            // ToolStripMenuItemNewRevisionWithDrawing
            // 
            this.ToolStripMenuItemNewRevisionWithDrawing.Name = "ToolStripMenuItemNewRevisionWithDrawing";
            this.ToolStripMenuItemNewRevisionWithDrawing.Size = new Size(224, 22);
            this.ToolStripMenuItemNewRevisionWithDrawing.Text = StringResolver.DecodeString(-1831821178);
            this.ToolStripMenuItemNewRevisionWithDrawing.Click += new EventHandler(this.TopDocNewRevisionWithDrawing);
            // 
            // ToolStripButtonProjectUpdate
            // 
            this.ToolStripButtonProjectUpdate.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.ToolStripButtonProjectUpdate.Enabled = false;
            this.ToolStripButtonProjectUpdate.Image = ((Image)(resources.GetObject(StringResolver.DecodeString(-1831821145))));
            this.ToolStripButtonProjectUpdate.ImageTransparentColor = Color.Magenta;
            this.ToolStripButtonProjectUpdate.Name = "ToolStripButtonProjectUpdate";
            this.ToolStripButtonProjectUpdate.RightToLeft = RightToLeft.No;
            this.ToolStripButtonProjectUpdate.Size = new Size(107, 22);
            this.ToolStripButtonProjectUpdate.Text = StringResolver.DecodeString(-1831820441);
            this.ToolStripButtonProjectUpdate.Click += new EventHandler(this.toolStripButtonProjectUpdate_Click);
            // 
            // ToolStripViews
            // 
            this.ToolStripViews.GripStyle = ToolStripGripStyle.Hidden;
            this.ToolStripViews.Items.AddRange(new ToolStripItem[] {
            this.ToolStripButtonTemplate,
            this.toolStripSeparatorTemplate,
            this.ToolStripButtonReports,
            this.toolStripSeparatorReports,
            this.ToolStripButtonHisView,
            this.toolStripSeparatorHistory});
            this.ToolStripViews.Location = new Point(0, 50);
            this.ToolStripViews.Name = "ToolStripViews";
            this.ToolStripViews.RenderMode = ToolStripRenderMode.System;
            this.ToolStripViews.Size = new Size(328, 25);
            this.ToolStripViews.TabIndex = 10;
            // 
            // ToolStripButtonTemplate
            // 
            this.ToolStripButtonTemplate.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.ToolStripButtonTemplate.ImageTransparentColor = Color.Magenta;
            this.ToolStripButtonTemplate.Name = "ToolStripButtonTemplate";
            this.ToolStripButtonTemplate.Size = new Size(61, 22);
            this.ToolStripButtonTemplate.Text = StringResolver.DecodeString(-1831820335);
            this.ToolStripButtonTemplate.Click += new EventHandler(this.ToolStripButtonTemplate_Click);
            // 
            // toolStripSeparatorTemplate
            // 
            this.toolStripSeparatorTemplate.Name = "toolStripSeparatorTemplate";
            this.toolStripSeparatorTemplate.Size = new Size(6, 25);
            // 
            // ToolStripButtonReports
            // 
            this.ToolStripButtonReports.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.ToolStripButtonReports.ImageTransparentColor = Color.Magenta;
            this.ToolStripButtonReports.Name = "ToolStripButtonReports";
            this.ToolStripButtonReports.Size = new Size(51, 22);
            this.ToolStripButtonReports.Text = StringResolver.DecodeString(-1831819943);
            this.ToolStripButtonReports.Click += new EventHandler(this.ToolStripButtonReports_Click);
            // 
            // toolStripSeparatorReports
            // 
            this.toolStripSeparatorReports.Name = "toolStripSeparatorReports";
            this.toolStripSeparatorReports.Size = new Size(6, 25);
            // 
            // ToolStripButtonHisView
            // 
            this.ToolStripButtonHisView.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.ToolStripButtonHisView.Image = ((Image)(resources.GetObject(StringResolver.DecodeString(-1831820402))));
            this.ToolStripButtonHisView.ImageTransparentColor = Color.Magenta;
            this.ToolStripButtonHisView.Name = "ToolStripButtonHisView";
            this.ToolStripButtonHisView.Size = new Size(49, 22);
            this.ToolStripButtonHisView.Text = StringResolver.DecodeString(-1831820728);
            this.ToolStripButtonHisView.Click += new EventHandler(this.ToolStripButtonHisView_Click);
            // 
            // toolStripSeparatorHistory
            // 
            this.toolStripSeparatorHistory.Name = "toolStripSeparatorHistory";
            this.toolStripSeparatorHistory.Size = new Size(6, 25);
            // 
            // panelViews
            // 
            this.panelViews.Controls.Add(this.removeAllView);
            this.panelViews.Controls.Add(this.historyView);
            this.panelViews.Controls.Add(this.reportsView);
            this.panelViews.Controls.Add(this.tableLayoutPanelFilter);
            this.panelViews.Controls.Add(this.templateView);
            this.panelViews.Dock = DockStyle.Fill;
            this.panelViews.Location = new Point(3, 78);
            this.panelViews.Name = "panelViews";
            this.panelViews.Size = new Size(322, 191);
            this.panelViews.TabIndex = 9;
            // 
            // removeAllView
            // 
            this.removeAllView.Location = new Point(510, 21);
            this.removeAllView.Name = "removeAllView";
            this.removeAllView.Size = new Size(127, 75);
            this.removeAllView.TabIndex = 3;
            this.removeAllView.Visible = false;
            // 
            // historyView
            // 
            this.historyView.Location = new Point(201, 780);
            this.historyView.Name = "historyView";
            this.historyView.Size = new Size(110, 66);
            this.historyView.TabIndex = 2;
            this.historyView.Visible = false;
            // 
            // reportsView
            // 
            this.reportsView.CurrentReportNumber = -1;
            this.reportsView.Location = new Point(101, 1500);
            this.reportsView.Name = "reportsView";
            this.reportsView.Size = new Size(210, 101);
            this.reportsView.TabIndex = 1;
            // 
            // tableLayoutPanelFilter
            // 
            this.tableLayoutPanelFilter.ColumnCount = 3;
            this.tableLayoutPanelFilter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanelFilter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanelFilter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelFilter.Controls.Add(this.ButtonFilterCancel, 1, 0);
            this.tableLayoutPanelFilter.Controls.Add(this.ButtonFilterOk, 0, 0);
            this.tableLayoutPanelFilter.Controls.Add(this.panelFilter, 0, 1);
            this.tableLayoutPanelFilter.Location = new Point(3, 3);
            this.tableLayoutPanelFilter.Name = "tableLayoutPanelFilter";
            this.tableLayoutPanelFilter.RowCount = 2;
            this.tableLayoutPanelFilter.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanelFilter.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelFilter.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelFilter.Size = new Size(209, 178);
            this.tableLayoutPanelFilter.TabIndex = 1;
            this.tableLayoutPanelFilter.Visible = false;
            this.tableLayoutPanelFilter.SizeChanged += new EventHandler(this.tableLayoutPanelFilter_SizeChanged);
            // 
            // ButtonFilterCancel
            // 
            this.ButtonFilterCancel.Dock = DockStyle.Fill;
            this.ButtonFilterCancel.Image = ((Image)(resources.GetObject(StringResolver.DecodeString(-1831820594))));
            this.ButtonFilterCancel.Location = new Point(33, 3);
            this.ButtonFilterCancel.Name = "ButtonFilterCancel";
            this.ButtonFilterCancel.Size = new Size(24, 24);
            this.ButtonFilterCancel.TabIndex = 1;
            this.ButtonFilterCancel.UseVisualStyleBackColor = true;
            this.ButtonFilterCancel.Click += new EventHandler(this.ButtonFilterCancel_Click);
            // 
            // ButtonFilterOk
            // 
            this.ButtonFilterOk.Dock = DockStyle.Fill;
            this.ButtonFilterOk.Image = ((Image)(resources.GetObject(StringResolver.DecodeString(-1831820664))));
            this.ButtonFilterOk.Location = new Point(3, 3);
            this.ButtonFilterOk.Name = "ButtonFilterOk";
            this.ButtonFilterOk.Size = new Size(24, 24);
            this.ButtonFilterOk.TabIndex = 0;
            this.ButtonFilterOk.UseVisualStyleBackColor = true;
            this.ButtonFilterOk.Click += new EventHandler(this.ButtonFilterOk_Click);
            // 
            // panelFilter
            // 
            this.panelFilter.BackColor = Color.White;
            this.tableLayoutPanelFilter.SetColumnSpan(this.panelFilter, 3);
            this.panelFilter.Controls.Add(this.filterButtonTreeViw);
            this.panelFilter.Controls.Add(this.treeViewAftRMac);
            this.panelFilter.Dock = DockStyle.Fill;
            this.panelFilter.Location = new Point(0, 30);
            this.panelFilter.Margin = new Padding(0);
            this.panelFilter.Name = "panelFilter";
            this.panelFilter.Size = new Size(209, 148);
            this.panelFilter.TabIndex = 3;
            // 
            // filterButtonTreeViw
            // 
            this.filterButtonTreeViw.BackColor = Color.Transparent;
            this.filterButtonTreeViw.FilterEnable = false;
            this.filterButtonTreeViw.Location = new Point(153, 3);
            this.filterButtonTreeViw.Name = "filterButtonTreeViw";
            this.filterButtonTreeViw.Size = new Size(50, 25);
            this.filterButtonTreeViw.TabIndex = 3;
            this.filterButtonTreeViw.FilterDetailsBtnClicked += new FilterButtonEventHandler(this.filterButtonTreeViw_FilterDetailsBtnClicked);
            this.filterButtonTreeViw.FilterEnableValueChanged += new FilterButtonEventHandler(this.filterButtonTreeViw_FilterEnableValueChanged);
            // 
            // treeViewAftRMac
            // 
            this.treeViewAftRMac.CheckBoxes = true;
            this.treeViewAftRMac.Dock = DockStyle.Fill;
            this.treeViewAftRMac.DrawMode = TreeViewDrawMode.OwnerDrawText;
            this.treeViewAftRMac.HideSelection = false;
            this.treeViewAftRMac.Location = new Point(0, 0);
            this.treeViewAftRMac.Name = "treeViewAftRMac";
            this.treeViewAftRMac.Size = new Size(209, 148);
            this.treeViewAftRMac.TabIndex = 2;
            this.treeViewAftRMac.AfterCheck += new TreeViewEventHandler(this.treeViewAftRMac_AfterCheck);
            this.treeViewAftRMac.DrawNode += new DrawTreeNodeEventHandler(this.treeViewAftRMac_DrawNode);
            this.treeViewAftRMac.AfterSelect += new TreeViewEventHandler(this.treeViewAftRMac_AfterSelect);
            // 
            // templateView
            // 
            this.templateView.Location = new Point(140, 19);
            this.templateView.Name = "templateView";
            this.templateView.Size = new Size(154, 76);
            this.templateView.TabIndex = 0;
            // 
            // tableLayoutPanelInfo
            // 
            this.tableLayoutPanelInfo.ColumnCount = 1;
            this.tableLayoutPanelInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelInfo.Controls.Add(this.panelInfoTitle, 0, 0);
            this.tableLayoutPanelInfo.Controls.Add(this.PanelMeasurmentInfo, 0, 1);
            this.tableLayoutPanelInfo.Dock = DockStyle.Fill;
            this.tableLayoutPanelInfo.Location = new Point(0, 0);
            this.tableLayoutPanelInfo.Name = "tableLayoutPanelInfo";
            this.tableLayoutPanelInfo.RowCount = 2;
            this.tableLayoutPanelInfo.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            this.tableLayoutPanelInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelInfo.Size = new Size(330, 134);
            this.tableLayoutPanelInfo.TabIndex = 3;
            // 
            // panelInfoTitle
            // 
            this.panelInfoTitle.BorderStyle = BorderStyle.FixedSingle;
            this.panelInfoTitle.Controls.Add(this.tableLayoutPanelInfoTitle);
            this.panelInfoTitle.Dock = DockStyle.Fill;
            this.panelInfoTitle.Location = new Point(0, 0);
            this.panelInfoTitle.Margin = new Padding(0);
            this.panelInfoTitle.Name = "panelInfoTitle";
            this.panelInfoTitle.Size = new Size(330, 22);
            this.panelInfoTitle.TabIndex = 3;
            // 
            // tableLayoutPanelInfoTitle
            // 
            this.tableLayoutPanelInfoTitle.BackColor = Color.Transparent;
            this.tableLayoutPanelInfoTitle.ColumnCount = 2;
            this.tableLayoutPanelInfoTitle.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelInfoTitle.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelInfoTitle.Controls.Add(this.ButtonCollapseInfo, 1, 0);
            this.tableLayoutPanelInfoTitle.Controls.Add(this.LabelInfoTitle, 0, 0);
            this.tableLayoutPanelInfoTitle.Dock = DockStyle.Fill;
            this.tableLayoutPanelInfoTitle.Location = new Point(0, 0);
            this.tableLayoutPanelInfoTitle.Margin = new Padding(0);
            this.tableLayoutPanelInfoTitle.Name = "tableLayoutPanelInfoTitle";
            this.tableLayoutPanelInfoTitle.RowCount = 1;
            this.tableLayoutPanelInfoTitle.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelInfoTitle.Size = new Size(328, 20);
            this.tableLayoutPanelInfoTitle.TabIndex = 2;
            this.tableLayoutPanelInfoTitle.Paint += new PaintEventHandler(this.TemporyPanelInscreaseSize_Paint);
            this.tableLayoutPanelInfoTitle.Resize += new EventHandler(this.TemporyPanelInscreaseSize_ChangeRowHeight_SizeChanged);
            // 
            // ButtonCollapseInfo
            // 
            this.ButtonCollapseInfo.BackColor = Color.Transparent;
            this.ButtonCollapseInfo.FlatAppearance.BorderColor = SystemColors.Control;
            this.ButtonCollapseInfo.FlatAppearance.BorderSize = 0;
            this.ButtonCollapseInfo.FlatStyle = FlatStyle.Flat;
            this.ButtonCollapseInfo.ImageIndex = 0;
            this.ButtonCollapseInfo.ImageList = this.ImageListShow;
            this.ButtonCollapseInfo.Location = new Point(308, 0);
            this.ButtonCollapseInfo.Margin = new Padding(0);
            this.ButtonCollapseInfo.Name = "ButtonCollapseInfo";
            this.ButtonCollapseInfo.Size = new Size(20, 20);
            this.ButtonCollapseInfo.TabIndex = 3;
            this.ButtonCollapseInfo.UseVisualStyleBackColor = false;
            this.ButtonCollapseInfo.Click += new EventHandler(this.ButtonCollapseInfo_Click);
            // 
            // LabelInfoTitle
            // 
            this.LabelInfoTitle.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.LabelInfoTitle.AutoSize = true;
            this.LabelInfoTitle.BackColor = Color.Transparent;
            this.LabelInfoTitle.Font = new System.Drawing.Font(StringResolver.DecodeString(-1831813284), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            this.LabelInfoTitle.Location = new Point(0, 0);
            this.LabelInfoTitle.Margin = new Padding(0);
            this.LabelInfoTitle.Name = "LabelInfoTitle";
            this.LabelInfoTitle.Size = new Size(308, 20);
            this.LabelInfoTitle.TabIndex = 0;
            this.LabelInfoTitle.Text = StringResolver.DecodeString(-1831817754);
            this.LabelInfoTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // PanelMeasurmentInfo
            // 
            this.PanelMeasurmentInfo.BorderStyle = BorderStyle.FixedSingle;
            this.PanelMeasurmentInfo.Dock = DockStyle.Fill;
            this.PanelMeasurmentInfo.Location = new Point(0, 24);
            this.PanelMeasurmentInfo.Margin = new Padding(0, 2, 0, 0);
            this.PanelMeasurmentInfo.Name = "PanelMeasurmentInfo";
            this.PanelMeasurmentInfo.Size = new Size(330, 110);
            this.PanelMeasurmentInfo.TabIndex = 4;
            // 
            // TableLayoutPanelMenuButtons
            // 
            this.TableLayoutPanelMenuButtons.ColumnCount = 1;
            this.TableLayoutPanelMenuButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.TableLayoutPanelMenuButtons.Controls.Add(this.panelButtonsPlaceHolder, 0, 2);
            this.TableLayoutPanelMenuButtons.Location = new Point(0, 0);
            this.TableLayoutPanelMenuButtons.Name = "TableLayoutPanelMenuButtons";
            this.TableLayoutPanelMenuButtons.RowCount = 3;
            this.TableLayoutPanelMenuButtons.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.TableLayoutPanelMenuButtons.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.TableLayoutPanelMenuButtons.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.TableLayoutPanelMenuButtons.Size = new Size(200, 100);
            this.TableLayoutPanelMenuButtons.TabIndex = 0;
            // 
            // panelButtonsPlaceHolder
            // 
            this.panelButtonsPlaceHolder.Dock = DockStyle.Fill;
            this.panelButtonsPlaceHolder.Location = new Point(3, 43);
            this.panelButtonsPlaceHolder.Name = "panelButtonsPlaceHolder";
            this.panelButtonsPlaceHolder.Size = new Size(194, 54);
            this.panelButtonsPlaceHolder.TabIndex = 9;
            // 
            // ToolStripSplitButtonFile2
            // 
            this.ToolStripSplitButtonFile2.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.ToolStripSplitButtonFile2.DropDownItems.AddRange(new ToolStripItem[] {
            this.ToolStripMenuItemOpenProject2,
            this.ToolStripMenuItemExternalFiles2,
            this.ToolStripMenuItemProjectSettings2});
            this.ToolStripSplitButtonFile2.ImageTransparentColor = Color.Magenta;
            this.ToolStripSplitButtonFile2.Name = "ToolStripSplitButtonFile2";
            this.ToolStripSplitButtonFile2.Size = new Size(64, 17);
            this.ToolStripSplitButtonFile2.Text = StringResolver.DecodeString(-1831819570);
            // 
            // ToolStripMenuItemOpenProject2
            // 
            this.ToolStripMenuItemOpenProject2.Name = "ToolStripMenuItemOpenProject2";
            this.ToolStripMenuItemOpenProject2.Size = new Size(141, 22);
            this.ToolStripMenuItemOpenProject2.Text = StringResolver.DecodeString(-1831819617);
            // 
            // ToolStripMenuItemExternalFiles2
            // 
            this.ToolStripMenuItemExternalFiles2.Name = "ToolStripMenuItemExternalFiles2";
            this.ToolStripMenuItemExternalFiles2.Size = new Size(141, 22);
            this.ToolStripMenuItemExternalFiles2.Text = StringResolver.DecodeString(-1831819606);
            // 
            // ToolStripMenuItemProjectSettings2
            // 
            this.ToolStripMenuItemProjectSettings2.Name = "ToolStripMenuItemProjectSettings2";
            this.ToolStripMenuItemProjectSettings2.Size = new Size(141, 22);
            this.ToolStripMenuItemProjectSettings2.Text = StringResolver.DecodeString(-1831821037);
            // 
            // ToolStripSplitButtonNewRevision2
            // 
            this.ToolStripSplitButtonNewRevision2.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.ToolStripSplitButtonNewRevision2.DropDownItems.AddRange(new ToolStripItem[] {
            this.ToolStripMenuItemNewRevision2,
            this.ToolStripMenuItemNewRevisionWithDrawing2});
            this.ToolStripSplitButtonNewRevision2.ImageTransparentColor = Color.Magenta;
            this.ToolStripSplitButtonNewRevision2.Name = "ToolStripSplitButtonNewRevision2";
            this.ToolStripSplitButtonNewRevision2.Size = new Size(62, 17);
            this.ToolStripSplitButtonNewRevision2.Text = StringResolver.DecodeString(-1831821264);
            // 
            // ToolStripMenuItemNewRevision2
            // 
            this.ToolStripMenuItemNewRevision2.Name = "ToolStripMenuItemNewRevision2";
            this.ToolStripMenuItemNewRevision2.Size = new Size(211, 22);
            this.ToolStripMenuItemNewRevision2.Text = StringResolver.DecodeString(-1831821117);
            // 
            // ToolStripMenuItemNewRevisionWithDrawing2
            // 
            this.ToolStripMenuItemNewRevisionWithDrawing2.Name = "ToolStripMenuItemNewRevisionWithDrawing2";
            this.ToolStripMenuItemNewRevisionWithDrawing2.Size = new Size(211, 22);
            this.ToolStripMenuItemNewRevisionWithDrawing2.Text = StringResolver.DecodeString(-1831821178);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 20);
            // 
            // ToolStripLabelPrint
            // 
            this.ToolStripLabelPrint.Name = "ToolStripLabelPrint";
            this.ToolStripLabelPrint.Size = new Size(55, 16);
            this.ToolStripLabelPrint.Text = StringResolver.DecodeString(-1831817352);
            // 
            // ToolStripComboBoxPrintTemplate
            // 
            this.ToolStripComboBoxPrintTemplate.FlatStyle = FlatStyle.Flat;
            this.ToolStripComboBoxPrintTemplate.Name = "ToolStripComboBoxPrintTemplate";
            this.ToolStripComboBoxPrintTemplate.Size = new Size(75, 23);
            // 
            // ToolStripButtonStructure
            // 
            this.ToolStripButtonStructure.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ToolStripButtonStructure.Image = ((Image)(resources.GetObject(StringResolver.DecodeString(-1831817455))));
            this.ToolStripButtonStructure.ImageTransparentColor = Color.Magenta;
            this.ToolStripButtonStructure.Name = "ToolStripButtonStructure";
            this.ToolStripButtonStructure.Size = new Size(23, 20);
            this.ToolStripButtonStructure.Text = StringResolver.DecodeString(-1831817255);
            // 
            // ToolStripButtonDimension
            // 
            this.ToolStripButtonDimension.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ToolStripButtonDimension.Image = ((Image)(resources.GetObject(StringResolver.DecodeString(-1831817262))));
            this.ToolStripButtonDimension.ImageTransparentColor = Color.Magenta;
            this.ToolStripButtonDimension.Name = "ToolStripButtonDimension";
            this.ToolStripButtonDimension.Size = new Size(23, 20);
            this.ToolStripButtonDimension.Text = StringResolver.DecodeString(-1831817324);
            // 
            // ToolStripButtonChamfer
            // 
            this.ToolStripButtonChamfer.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ToolStripButtonChamfer.Image = ((Image)(resources.GetObject(StringResolver.DecodeString(-1831817336))));
            this.ToolStripButtonChamfer.ImageTransparentColor = Color.Magenta;
            this.ToolStripButtonChamfer.Name = "ToolStripButtonChamfer";
            this.ToolStripButtonChamfer.Size = new Size(23, 20);
            this.ToolStripButtonChamfer.Text = StringResolver.DecodeString(-1831817646);
            // 
            // ToolStripButtonGeometrics
            // 
            this.ToolStripButtonGeometrics.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ToolStripButtonGeometrics.Image = ((Image)(resources.GetObject(StringResolver.DecodeString(-1831815004))));
            this.ToolStripButtonGeometrics.ImageTransparentColor = Color.Magenta;
            this.ToolStripButtonGeometrics.Name = "ToolStripButtonGeometrics";
            this.ToolStripButtonGeometrics.Size = new Size(23, 20);
            this.ToolStripButtonGeometrics.Text = StringResolver.DecodeString(-1831814296);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 6);
            // 
            // ToolStripButtonDatum
            // 
            this.ToolStripButtonDatum.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ToolStripButtonDatum.Image = ((Image)(resources.GetObject(StringResolver.DecodeString(-1831817623))));
            this.ToolStripButtonDatum.ImageTransparentColor = Color.Magenta;
            this.ToolStripButtonDatum.Name = "ToolStripButtonDatum";
            this.ToolStripButtonDatum.Size = new Size(23, 20);
            this.ToolStripButtonDatum.Text = StringResolver.DecodeString(-1831817679);
            // 
            // ToolStripButtonSurface
            // 
            this.ToolStripButtonSurface.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ToolStripButtonSurface.Image = ((Image)(resources.GetObject(StringResolver.DecodeString(-1831817686))));
            this.ToolStripButtonSurface.ImageTransparentColor = Color.Magenta;
            this.ToolStripButtonSurface.Name = "ToolStripButtonSurface";
            this.ToolStripButtonSurface.Size = new Size(23, 20);
            this.ToolStripButtonSurface.Text = StringResolver.DecodeString(-1831817492);
            // 
            // ToolStripButtonShowAll
            // 
            this.ToolStripButtonShowAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ToolStripButtonShowAll.Image = ((Image)(resources.GetObject(StringResolver.DecodeString(-1831817504))));
            this.ToolStripButtonShowAll.ImageTransparentColor = Color.Magenta;
            this.ToolStripButtonShowAll.Name = "ToolStripButtonShowAll";
            this.ToolStripButtonShowAll.Size = new Size(23, 20);
            this.ToolStripButtonShowAll.Text = StringResolver.DecodeString(-1831817564);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 6);
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.panelLogo, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.panelWarning, 0, 2);
            this.tableLayoutPanelMain.Controls.Add(this.splitContainerMenuAndInfo, 0, 1);
            this.tableLayoutPanelMain.Dock = DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new Point(0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 3;
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 55F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 80F));
            this.tableLayoutPanelMain.Size = new Size(336, 576);
            this.tableLayoutPanelMain.TabIndex = 1;
            // 
            // panelLogo
            // 
            this.panelLogo.BackColor = Color.Transparent;
            this.panelLogo.BorderStyle = BorderStyle.FixedSingle;
            this.panelLogo.Controls.Add(this.tableLayoutPanelLogo);
            this.panelLogo.Dock = DockStyle.Fill;
            this.panelLogo.Location = new Point(3, 3);
            this.panelLogo.Name = "panelLogo";
            this.panelLogo.Size = new Size(330, 49);
            this.panelLogo.TabIndex = 3;
            this.panelLogo.Paint += new PaintEventHandler(this.TemporyPanelInscreaseRemark_Report_Title_Paint);
            this.panelLogo.Resize += new EventHandler(this.TemporyPanelInscreaseSize_ChangeRowHeight_SizeChanged);
            // 
            // tableLayoutPanelLogo
            // 
            this.tableLayoutPanelLogo.BackColor = Color.Transparent;
            this.tableLayoutPanelLogo.ColumnCount = 3;
            this.tableLayoutPanelLogo.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            this.tableLayoutPanelLogo.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 168F));
            this.tableLayoutPanelLogo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelLogo.Controls.Add(this.pictureBoxNoAnalyzed, 0, 0);
            this.tableLayoutPanelLogo.Controls.Add(this.labelTitle, 1, 0);
            this.tableLayoutPanelLogo.Controls.Add(this.labelNoAnalyzed, 2, 1);
            this.tableLayoutPanelLogo.Dock = DockStyle.Fill;
            this.tableLayoutPanelLogo.Font = new System.Drawing.Font(StringResolver.DecodeString(-1831813284), 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            this.tableLayoutPanelLogo.Location = new Point(0, 0);
            this.tableLayoutPanelLogo.Name = "tableLayoutPanelLogo";
            this.tableLayoutPanelLogo.RowCount = 2;
            this.tableLayoutPanelLogo.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
            this.tableLayoutPanelLogo.RowStyles.Add(new RowStyle(SizeType.Percent, 70F));
            this.tableLayoutPanelLogo.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelLogo.Size = new Size(328, 47);
            this.tableLayoutPanelLogo.TabIndex = 1;
            // 
            // pictureBoxNoAnalyzed
            // 
            this.pictureBoxNoAnalyzed.Dock = DockStyle.Fill;
            this.pictureBoxNoAnalyzed.Location = new Point(0, 0);
            this.pictureBoxNoAnalyzed.Margin = new Padding(0);
            this.pictureBoxNoAnalyzed.Name = "pictureBoxNoAnalyzed";
            this.tableLayoutPanelLogo.SetRowSpan(this.pictureBoxNoAnalyzed, 2);
            this.pictureBoxNoAnalyzed.Size = new Size(50, 47);
            this.pictureBoxNoAnalyzed.TabIndex = 0;
            this.pictureBoxNoAnalyzed.TabStop = false;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Dock = DockStyle.Fill;
            this.labelTitle.Font = new System.Drawing.Font(StringResolver.DecodeString(-1831813284), 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            this.labelTitle.Location = new Point(53, 0);
            this.labelTitle.Name = "labelTitle";
            this.tableLayoutPanelLogo.SetRowSpan(this.labelTitle, 2);
            this.labelTitle.Size = new Size(162, 47);
            this.labelTitle.TabIndex = 1;
            this.labelTitle.Text = StringResolver.DecodeString(-1831819002);
            this.labelTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelNoAnalyzed
            // 
            this.labelNoAnalyzed.AutoSize = true;
            this.labelNoAnalyzed.Dock = DockStyle.Fill;
            this.labelNoAnalyzed.Font = new System.Drawing.Font(StringResolver.DecodeString(-1831813284), 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            this.labelNoAnalyzed.ForeColor = Color.Blue;
            this.labelNoAnalyzed.Location = new Point(218, 14);
            this.labelNoAnalyzed.Margin = new Padding(0, 0, 3, 0);
            this.labelNoAnalyzed.Name = "labelNoAnalyzed";
            this.labelNoAnalyzed.Size = new Size(107, 33);
            this.labelNoAnalyzed.TabIndex = 2;
            this.labelNoAnalyzed.Text = StringResolver.DecodeString(-1831818792);
            this.labelNoAnalyzed.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panelWarning
            // 
            this.panelWarning.BackColor = Color.White;
            this.panelWarning.BorderStyle = BorderStyle.FixedSingle;
            this.panelWarning.Controls.Add(this.tableLayoutPanelWarning);
            this.panelWarning.Dock = DockStyle.Fill;
            this.panelWarning.Location = new Point(3, 499);
            this.panelWarning.Name = "panelWarning";
            this.panelWarning.Size = new Size(330, 74);
            this.panelWarning.TabIndex = 0;
            // 
            // tableLayoutPanelWarning
            // 
            this.tableLayoutPanelWarning.ColumnCount = 3;
            this.tableLayoutPanelWarning.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.78571F));
            this.tableLayoutPanelWarning.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 88.21429F));
            this.tableLayoutPanelWarning.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 47F));
            this.tableLayoutPanelWarning.Controls.Add(this.pictureBoxWarning, 0, 0);
            this.tableLayoutPanelWarning.Controls.Add(this.richTextBoxWarning, 1, 0);
            this.tableLayoutPanelWarning.Controls.Add(this.buttonWarning, 2, 0);
            this.tableLayoutPanelWarning.Dock = DockStyle.Fill;
            this.tableLayoutPanelWarning.Font = new System.Drawing.Font(StringResolver.DecodeString(-1831813284), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            this.tableLayoutPanelWarning.Location = new Point(0, 0);
            this.tableLayoutPanelWarning.Name = "tableLayoutPanelWarning";
            this.tableLayoutPanelWarning.RowCount = 1;
            this.tableLayoutPanelWarning.RowStyles.Add(new RowStyle(SizeType.Percent, 87.83784F));
            this.tableLayoutPanelWarning.Size = new Size(328, 72);
            this.tableLayoutPanelWarning.TabIndex = 2;
            // 
            // pictureBoxWarning
            // 
            this.pictureBoxWarning.Anchor = AnchorStyles.None;
            this.pictureBoxWarning.Image = ((Image)(resources.GetObject(StringResolver.DecodeString(-1831818856))));
            this.pictureBoxWarning.Location = new Point(0, 15);
            this.pictureBoxWarning.Margin = new Padding(0);
            this.pictureBoxWarning.Name = "pictureBoxWarning";
            this.pictureBoxWarning.Size = new Size(33, 42);
            this.pictureBoxWarning.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxWarning.TabIndex = 0;
            this.pictureBoxWarning.TabStop = false;
            // 
            // richTextBoxWarning
            // 
            this.richTextBoxWarning.BackColor = Color.White;
            this.richTextBoxWarning.BorderStyle = BorderStyle.None;
            this.richTextBoxWarning.Dock = DockStyle.Fill;
            this.richTextBoxWarning.Location = new Point(36, 3);
            this.richTextBoxWarning.Name = "richTextBoxWarning";
            this.richTextBoxWarning.ReadOnly = true;
            this.richTextBoxWarning.ScrollBars = RichTextBoxScrollBars.None;
            this.richTextBoxWarning.Size = new Size(241, 66);
            this.richTextBoxWarning.TabIndex = 1;
            this.richTextBoxWarning.Text = StringResolver.DecodeString(-1831819200);
            // 
            // buttonWarning
            // 
            this.buttonWarning.Anchor = AnchorStyles.None;
            this.buttonWarning.Image = ((Image)(resources.GetObject(StringResolver.DecodeString(-1831819156))));
            this.buttonWarning.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonWarning.Location = new Point(283, 15);
            this.buttonWarning.Name = "buttonWarning";
            this.buttonWarning.Size = new Size(41, 41);
            this.buttonWarning.TabIndex = 2;
            this.buttonWarning.UseVisualStyleBackColor = true;
            this.buttonWarning.Click += new EventHandler(this.buttonWarning_Click);
            // 
            // imageListLogo
            // 
            this.imageListLogo.ImageStream = ((ImageListStreamer)(resources.GetObject(StringResolver.DecodeString(-1831819258))));
            this.imageListLogo.TransparentColor = Color.Transparent;
            this.imageListLogo.Images.SetKeyName(0, StringResolver.DecodeString(-1831819043));
            this.imageListLogo.Images.SetKeyName(1, StringResolver.DecodeString(-1831819059));
            // 
            // IGMainMenu
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "IGMainMenu";
            this.Size = new Size(336, 576);
            this.splitContainerMenuAndInfo.Panel1.ResumeLayout(false);
            this.splitContainerMenuAndInfo.Panel2.ResumeLayout(false);
            this.splitContainerMenuAndInfo.ResumeLayout(false);
            this.splitContainerTemporyPanelInscreaseProjectInfo.Panel1.ResumeLayout(false);
            this.splitContainerTemporyPanelInscreaseProjectInfo.Panel2.ResumeLayout(false);
            this.splitContainerTemporyPanelInscreaseProjectInfo.ResumeLayout(false);
            this.tableLayoutPanelProjectTitle.ResumeLayout(false);
            this.tableLayoutPanelProjectTitle.PerformLayout();
            this.tableLayoutPanelTemporyInsreaseFileInfo.ResumeLayout(false);
            this.tableLayoutPanelTemporyInsreaseFileInfo.PerformLayout();
            this.toolStripRevision.ResumeLayout(false);
            this.toolStripRevision.PerformLayout();
            this.ToolStripFile.ResumeLayout(false);
            this.ToolStripFile.PerformLayout();
            this.ToolStripViews.ResumeLayout(false);
            this.ToolStripViews.PerformLayout();
            this.panelViews.ResumeLayout(false);
            this.tableLayoutPanelFilter.ResumeLayout(false);
            this.panelFilter.ResumeLayout(false);
            this.tableLayoutPanelInfo.ResumeLayout(false);
            this.panelInfoTitle.ResumeLayout(false);
            this.tableLayoutPanelInfoTitle.ResumeLayout(false);
            this.tableLayoutPanelInfoTitle.PerformLayout();
            this.TableLayoutPanelMenuButtons.ResumeLayout(false);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.panelLogo.ResumeLayout(false);
            this.tableLayoutPanelLogo.ResumeLayout(false);
            this.tableLayoutPanelLogo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNoAnalyzed)).EndInit();
            this.panelWarning.ResumeLayout(false);
            this.tableLayoutPanelWarning.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).EndInit();
            this.ResumeLayout(false);
        }

        #region General properties

        /// <summary>
        /// Returns the ID of the currently selected Measurement.
        /// </summary>
        public int CurrentMeasurementId
        {
            // Asks the visible view in a fixed order: template first, then reports, then multiple
            // remove.
            get
            {
                if (templateView.Visible)
                    return templateView.CurrentMeasurementId;
                if (reportsView.Visible)
                    return reportsView.CurrentMeasurmentNumber;
                if (removeAllView.Visible)
                    return removeAllView.CurrentMeasurementNumber;

                // -1 when none of the three is visible, for example while the history view is
                // shown.
                return -1;
            }
        }

        /// <summary>
        /// Returns the index of the currently selected Measurement.
        /// </summary>
        public int CurrentMeasurementIndex
        {
            // Always read from the template view, even when another view is shown.
            get
            {
                return templateView.CurrentMeasurementIndex;
            }
        }

        /// <summary>
        /// Returns or sets the currently selected Report number.
        /// </summary>
        public int CurrentReportNumber
        {
            get
            {
                return reportsView.CurrentReportNumber;
            }
            // Setting it only forwards the number to the reports view; it does not reload the
            // reports.
            set
            {
                reportsView.CurrentReportNumber = value;
            }
        }

        /// <summary>
        /// Gets the current revision of the drawing.
        /// </summary>
        public string CurrentDrawingRevision
        {
            get
            {
                // No selection gives an empty string; otherwise the combo text with surrounding
                // spaces trimmed.
                if (toolStripComboBoxDrwRevisionName.SelectedIndex < 0)
                    return string.Empty;
                else
                    return toolStripComboBoxDrwRevisionName.Text.Trim();
            }
        }

        /// <summary>
        /// Gets the current version of the project.
        /// </summary>
        public int CurrentVersion
        {
            get
            {
                // -1 when no version is selected, for example right after the user changes the
                // revision.
                if (toolStripComboBoxVersion.SelectedIndex < 0)
                    return -1;
                else
                {
                    // Items are VerEntry objects, so the value returned is the entry's index
                    // field, not the list position; with items [1, 3 - final] and the second
                    // selected, the result is 3.
                    VerEntry ve = (VerEntry)toolStripComboBoxVersion.Items[toolStripComboBoxVersion.SelectedIndex];
                    return ve.index;
                }
            }
        }

        /// <summary>
        /// Top side always enable.
        /// </summary>
        public bool TopEnable
        {
            // Enables or disables only the upper, project part of the split container; the info
            // panel stays usable.
            set
            {
                splitContainerMenuAndInfo.Panel1.Enabled = value;
            }
        }

        /// <summary>
        /// Get Current balloon number in History view.
        /// </summary>
        public int CurrentBalloonInHistoryView
        {
            // Passed through unchanged from the history view.
            get
            {
                return historyView.CurrentBalloonNumber;
            }
        }

        /// <summary>
        /// Get Current property in History view.
        /// </summary>
        public string CurrentPropertyInHistoryView
        {
            get
            {
                return historyView.CurrentProperty;
            }
        }

        /// <summary>
        /// Returns the ObjectFilter object, which defines template's display filter.
        /// </summary>
        public ObjectFilter TemplateViewFilter
        {
            // Filters are owned by the views; these getters only pass them through.
            get { return this.templateView.Filter; }
        }

        /// <summary>
        /// Returns the filter of the multiple remove view.
        /// </summary>
        public ObjectFilter RemoveMultipleViewFilter
        {
            get { return this.removeAllView.Filter; }
        }

        /// <summary>
        /// Returns the filter of the add multiple tree.
        /// </summary>
        public ObjectFilter AddMultipleFilter
        {
            // The filter of the add-multiple tree, held by its filter button.
            get { return this.filterButtonTreeViw.Filter; }
        }

        #endregion

        #region General methods

        /// <summary>
        /// Sets the logo image and the buttons that depend on run mode.
        /// </summary>
        /// <param name="limited">limited mode</param>
        /// <param name="reportMod">reportMod</param>
        internal void SetLogoState(bool limited, int reportMod)
        {
            // Limited mode uses logo image 0 and shows the label and warning table; full mode uses
            // image 1.
            pictureBoxNoAnalyzed.Image = imageListLogo.Images[limited ? 0 : 1];
            this.labelNoAnalyzed.Visible = limited;
            this.tableLayoutPanelWarning.Visible = limited;
            // Row 2 of the main table holds the warning panel; height 0 removes it from the layout
            // in full mode.
            this.tableLayoutPanelMain.RowStyles[2].Height = limited ? 80 : 0;
            // The reports button and the separator next to it are shown only when reportMod is
            // exactly 1.
            this.ToolStripButtonReports.Visible = (reportMod == 1);
            toolStripSeparatorTemplate.Visible = (reportMod == 1);
        }

        /// <summary>
        /// Clear Project data.
        /// </summary>
        internal void ResetProjectState()
        {
            // Removes the info control without calling SetBottomContent.
            PanelMeasurmentInfo.Controls.Clear();

            projFileName = string.Empty;

            // Needs drwData from an earlier LoadProject.
            drwData.Clear();
            toolStripComboBoxDrwRevisionName.Items.Clear();
            toolStripComboBoxVersion.Items.Clear();

            templateView.Clear();
            reportsView.Clear();
            historyView.Clear();

            // Nothing saved, so a later expand keeps the current splitter position.
            _projectInfoSplitterDistance = -1;

            // Hides every view, including the filter table and the multiple-remove view.
            ShowOnlyMenuItem(string.Empty);

            //reset all filters.
            _treeViewFilterDisconnectDimSel = false;
            // Every combo and tree flag is cleared, so stale guards from the old project cannot
            // swallow the first events of the next one.
            _treeViewFilterSel = false;
            _toolStripComboBoxDrwRevisionNameSel = false;
            _toolStripComboBoxVersionSel = false;
            _toolStripComboBoxDrwRevisionNameSelIniIndex = false;
            _toolStripComboBoxVersionOpenOnEnter = false;
            _toolStripComboBoxVersionRenamed = false;
            _treeViewFilterFilterCheckedNodeChange = false;

            // Forgets the highlighted keys; the tree nodes themselves stay until the tree is
            // rebuilt.
            _treeViewFilterJustCkhecked.Clear();

            templateView.ResetFilterButton();
            removeAllView.ResetFilter();
            // Clears all three filters: template, multiple remove and the add-multiple tree.
            filterButtonTreeViw.ResetFilter(true);
        }

        /// <summary>
        /// Allows to update the state and information of this project.
        /// </summary>
        /// <param name="p_projFileName">Current project File Name</param>
        /// <param name="p_drwData">Store all project revisions information</param>
        /// <param name="drwRevName">Current drawing revision name</param>
        /// <param name="version">Current version</param>
        /// <param name="gotNewDims">Whether new dimensions were found</param>
        internal void LoadProject(string p_projFileName, SortedList<int, projData> p_drwData, string drwRevName, int version, bool gotNewDims)
        {
            // Flags are cleared before the combo boxes are refilled below, so only the flags set
            // by AddNewRevisionDrwRevisionNameToParentData control the events it raises.
            _treeViewFilterDisconnectDimSel = false;
            _treeViewFilterSel = false;
            _toolStripComboBoxDrwRevisionNameSel = false;
            _toolStripComboBoxVersionSel = false;
            _toolStripComboBoxDrwRevisionNameSelIniIndex = false;
            _toolStripComboBoxVersionOpenOnEnter = false;
            _toolStripComboBoxVersionRenamed = false;
            _treeViewFilterFilterCheckedNodeChange = false;

            projFileName = p_projFileName;
            // The file name is shown as the project title.
            LabelProjectName.Text = p_projFileName;

            // A null list becomes an empty one. Otherwise the caller's list object is kept, so
            // changes made here, such as a renamed version key, are visible to the caller.
            if (p_drwData == null)
                drwData = new SortedList<int, projData>();
            else
                drwData = p_drwData;

            // The template view is reloaded and shown; the reports and history views are emptied
            // and are filled again only when their buttons are pressed.
            templateView.Clear();
            templateView.LoadView();
            templateView.SetImageForState(gotNewDims);
            reportsView.Clear();
            historyView.Clear();

            ShowOnlyMenuItem(templateView.Name);

            // Any saved splitter position belongs to the previous project.
            _projectInfoSplitterDistance = -1;

            PanelMeasurmentInfo.Controls.Clear();

            // The entry has no name, but VerEntry equality and ordering use only the index, so it
            // still finds the listed version with the same index. For example, VerEntry(4, "")
            // matches a listed "4 - final".
            VerEntry newVer = new VerEntry(version, string.Empty);
            // Fills both combo boxes and selects drwRevName and version, or the last revision and
            // version when either is missing.
            AddNewRevisionDrwRevisionNameToParentData(drwRevName, newVer);
        }

        /// <summary>
        /// Fills the revision and version lists and selects the given revision and version.
        /// </summary>
        /// <param name="drwRevName">Drawing revision name.</param>
        /// <param name="newVer">Version entry to select.</param>
        void AddNewRevisionDrwRevisionNameToParentData(string drwRevName, VerEntry newVer)
        {
            // Both lists are rebuilt from drwData each time; nothing is kept from the previous
            // fill.
            toolStripComboBoxDrwRevisionName.Items.Clear();
            toolStripComboBoxVersion.Items.Clear();

            // Revisions are added in key order of drwData, which keeps combo position i equal to
            // drwData.Keys[i].
            for (int i = 0; i < drwData.Keys.Count; i++)
            {
                // Looked up by key rather than by position, so drwData[magicNum] is the entry for
                // the i-th key.
                int magicNum = drwData.Keys[i];
                string name = drwData[magicNum].drwRevName;
                toolStripComboBoxDrwRevisionName.Items.Add(name);

                // Only the requested revision's versions are loaded. If several revisions share
                // that name, their versions are appended one after another.
                if (drwRevName != null && newVer.index != -1 && name.Equals(drwRevName))
                {
                    //fill upper combobox.
                    SortedList<VerEntry, int> ver_reportAmount = drwData[magicNum].ver_reportAmount;
                    // ver_reportAmount is a SortedList keyed by VerEntry, so versions are listed
                    // in ascending index order.
                    foreach (VerEntry ve in ver_reportAmount.Keys)
                    {
                        toolStripComboBoxVersion.Items.Add(ve);
                    }
                }
            }

            // A named revision and a real version (not -1) take the explicit-selection path.
            if (drwRevName != null && newVer.index != -1)
            {
                // Makes the revision handler return at once, so it does not refill the versions
                // loaded above, and makes the next version change skip the host.
                _toolStripComboBoxDrwRevisionNameSel = true;

                // IndexOf compares by string; an unknown name gives -1 and no revision is
                // selected.
                int index = toolStripComboBoxDrwRevisionName.Items.IndexOf(drwRevName);
                toolStripComboBoxDrwRevisionName.SelectedIndex = index;

                // IndexOf uses VerEntry.Equals, so it matches on index alone.
                index = toolStripComboBoxVersion.Items.IndexOf(newVer);
                // The version handler raised here consumes _toolStripComboBoxDrwRevisionNameSel,
                // so loading a project does not call CurrentRevisionChanged.
                toolStripComboBoxVersion.SelectedIndex = index;
                return;
            }

            // Fallback when no revision or version was requested. With keys 10 and 20 named A and
            // B, B is selected; its handler loads B's versions, selects the last one, and that
            // selection is reported to the host.
            _toolStripComboBoxDrwRevisionNameSelIniIndex = true;
            // With an empty drwData this sets index -1.
            toolStripComboBoxDrwRevisionName.SelectedIndex = toolStripComboBoxDrwRevisionName.Items.Count - 1;
        }

        /// <summary>
        /// Collapses or expands the project information part.
        /// </summary>
        private void ButtonCollapseProjectInfo_Click(object sender, EventArgs e)
        {
            // Toggles the image between 0 (open) and 1 (collapsed); the new index decides which
            // branch runs.
            ButtonCollapseProjectInfo.ImageIndex = 1 - ButtonCollapseProjectInfo.ImageIndex;
            if (ButtonCollapseProjectInfo.ImageIndex == 1)
            {
                // Saves the user's splitter position, then shrinks the upper half to the height of
                // the title bar alone and locks the splitter.
                _projectInfoSplitterDistance = splitContainerMenuAndInfo.SplitterDistance;
                splitContainerMenuAndInfo.SplitterDistance = splitContainerTemporyPanelInscreaseProjectInfo.Panel1.Height;
                splitContainerMenuAndInfo.IsSplitterFixed = true;
                // Panel2 holds the revision, file and view strips and the views, so they are
                // hidden while collapsed.
                splitContainerTemporyPanelInscreaseProjectInfo.Panel2Collapsed = true;
                return;
            }

            // Expanding unlocks the splitter before restoring the saved distance.
            splitContainerTemporyPanelInscreaseProjectInfo.Panel2Collapsed = false;
            splitContainerMenuAndInfo.IsSplitterFixed = false;
            // -1 means no distance was saved, for example after LoadProject cleared it while
            // collapsed, so the current position is kept.
            if (_projectInfoSplitterDistance != -1)
                splitContainerMenuAndInfo.SplitterDistance = _projectInfoSplitterDistance;
            _projectInfoSplitterDistance = -1;
        }

        /// <summary>
        /// Shows or hides the measurement information panel.
        /// </summary>
        private void ButtonCollapseInfo_Click(object sender, EventArgs e)
        {
            // Image 0 means open: the panel is visible exactly when the new index is 0.
            ButtonCollapseInfo.ImageIndex = 1 - ButtonCollapseInfo.ImageIndex;
            PanelMeasurmentInfo.Visible = ButtonCollapseInfo.ImageIndex == 0;
        }

        /// <summary>
        /// Replaces the content of the information panel.
        /// </summary>
        /// <param name="newUserControl">New content, or null to clear it.</param>
        internal void SetBottomContent(Control newUserControl)
        {
            // Every old control is removed from the panel and disposed, so a control passed in
            // here belongs to the panel from then on and must not be reused by the host after it
            // is replaced.
            foreach (Control control in PanelMeasurmentInfo.Controls)
            {
                PanelMeasurmentInfo.Controls.Remove(control);
                control.Dispose();
            }

            // Null only clears the panel; it is how the handlers empty it.
            if (newUserControl != null)
            {
                PanelMeasurmentInfo.Controls.Add(newUserControl);
                // The new content fills the panel.
                newUserControl.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Shows only the view with the given name.
        /// </summary>
        /// <param name="name">Name of the view to show.</param>
        private void ShowOnlyMenuItem(string name)
        {
            // Matches by Name, case-sensitive. Each non-matching child is undocked and hidden. The
            // match is docked to fill only after the loop, so two children are never docked to
            // fill at once.
            Control shown = null;
            foreach (Control control in panelViews.Controls)
            {
                if (control.Name.Equals(name))
                {
                    shown = control;
                }
                else
                {
                    control.Dock = DockStyle.None;
                    control.Visible = false;
                }
            }

            // An unknown or empty name leaves every view hidden.
            if (shown != null)
            {
                shown.Dock = DockStyle.Fill;
                shown.Visible = true;
            }
        }

        /// <summary>
        /// Allow to select fist measuring point.
        /// </summary>
        /// <param name="mid">Magic number of measurement.</param>
        public void SelectFirstMeasurment(int mid)
        {
            // Uses the template view when it is visible and otherwise always the reports view,
            // even if the reports view is hidden.
            if (templateView.Visible)
            {
                templateView.SelectMeasurement(mid);
                return;
            }
            reportsView.SelectMeasurement(mid);
        }

        #endregion

        #region File menu

        /// <summary>
        /// Event fired by clicked on external file button.
        /// </summary>
        public event EventHandler ExternalFilesClicked;

        /// <summary>
        /// Each On... method here raises its event only when it has a subscriber.
        /// </summary>
        private void OnExternalFilesClicked(object sender, EventArgs e)
        {
            if (ExternalFilesClicked != null)
                ExternalFilesClicked(sender, e);
        }

        private void ToolStripMenuItemExternalFiles_Click(object sender, EventArgs e)
        {
            // Forwards the menu item as sender.
            OnExternalFilesClicked(sender, e);
        }

        /// <summary>
        /// Event fired by revision change.
        /// </summary>
        public event GeneralEventHandler CurrentRevisionChanged;

        /// <summary>
        /// Returns the host handler's result, or null when no handler is attached;
        /// toolStripComboBoxVersion_SelectedIndexChanged casts that result to object[].
        /// </summary>
        private object OnCurrentRevisionChanged(object sender)
        {
            if (CurrentRevisionChanged != null)
                return CurrentRevisionChanged(sender);
            return null;
        }

        /// <summary>
        /// Event fired by clicked on project setting in menu.
        /// </summary>
        public event EventHandler ProjectSetting_Clicked;

        private void OnProjectSetting_Clicked(object sender, EventArgs e)
        {
            if (ProjectSetting_Clicked != null)
                ProjectSetting_Clicked(sender, e);
        }

        private void ToolStripMenuItemProjectSettings_Click(object sender, EventArgs e)
        {
            // Forwards the menu item as sender.
            OnProjectSetting_Clicked(sender, e);
        }

        /// <summary>
        /// Event fired by clicked on print option in menu.
        /// </summary>
        public event EventHandler PrintProject_Clicked;

        private void OnPrintProject_Clicked(object sender, EventArgs e)
        {
            if (PrintProject_Clicked != null)
                PrintProject_Clicked(sender, e);
        }

        private void ToolStripMenuItemPrint_Click(object sender, EventArgs e)
        {
            // Passes this control as sender, not the menu item, so the host sees the same sender
            // whether print came from the menu or from the template view's print request.
            OnPrintProject_Clicked(this, e);
        }

        private void ToolStripMenuItemPrintDrw_Click(object sender, EventArgs e)
        {
            // Same event as the PDF item, told apart only by the file format argument.
            OnPrintDrawingWithBallons(this, FileFormat.DRW);
        }

        /// <summary>
        /// Event fired by clicked on prinit drawing with ballons in menu.
        /// </summary>
        public event ProduceDocumentEventArgs PrintDrawingWithBallons;

        /// <summary>
        /// Returns nothing; the host produces the document in the requested format.
        /// </summary>
        private void OnPrintDrawingWithBallons(object sender, FileFormat fileType)
        {
            if (PrintDrawingWithBallons != null)
                PrintDrawingWithBallons(sender, fileType);
        }

        private void ToolStripMenuItemPrintPdf_Click(object sender, EventArgs e)
        {
            // Requests the PDF variant of the drawing with balloons.
            OnPrintDrawingWithBallons(this, FileFormat.Pdf);
        }

        #endregion

        #region Disconnected dimensions and add multiple

        /// <summary>
        /// Event fired by the OK button of the filter tree.
        /// </summary>
        public event DisconnectedDimensionEventHandler OkButtonInDisconnectedDim_Click;

        /// <summary>
        /// Each of these relays passes the current revision name and version number to the host
        /// with an extra argument and returns the host's result, or null when the event has no
        /// handler.
        /// </summary>
        private object OnOkButtonInDisconnectedDim_Click(object sender, string dimName, int type, object user)
        {
            if (OkButtonInDisconnectedDim_Click != null)
                return OkButtonInDisconnectedDim_Click(sender, dimName, type, user);
            return null;
        }

        /// <summary>
        /// Event fired by selecting a measurement in the filter tree.
        /// </summary>
        public event DisconnectedDimensionEventHandler DisconnectDim_Selected;

        /// <summary>
        /// Raised from AfterSelect; the host returns the control shown in the info panel.
        /// </summary>
        private object OnDisconnectDim_Selected(object sender, string dimName, int type, object user)
        {
            if (DisconnectDim_Selected != null)
                return DisconnectDim_Selected(sender, dimName, type, user);
            return null;
        }

        /// <summary>
        /// Event fired when the filter tree is opened; returns the measurements to show.
        /// </summary>
        public event DisconnectedDimensionEventHandler DisconnectSWDimButton_Clicked;

        /// <summary>
        /// Raised when the add-multiple tree opens; the host returns the measurement list that both
        /// trees are built from.
        /// </summary>
        private object OnDisconnectSWDimButton_Clicked(object sender, string dimName, int type, object user)
        {
            if (DisconnectSWDimButton_Clicked != null)
                return DisconnectSWDimButton_Clicked(sender, dimName, type, user);
            return null;
        }

        /// <summary>
        /// Event fired by enabled filter in add multi new revision.
        /// </summary>
        public event DisconnectedDimensionEventHandler AddMultiDim_FilterEnabled;

        /// <summary>
        /// Raised when the tree's filter is switched; the host returns the measurement list for the
        /// rebuilt visible tree.
        /// </summary>
        private object OnAddMultiDim_FilterEnabled(object sender, string dimName, int type, object user)
        {
            if (AddMultiDim_FilterEnabled != null)
                return AddMultiDim_FilterEnabled(sender, dimName, type, user);
            return null;
        }

        /// <summary>
        /// Event fired by press on details button in add multi new revision.
        /// </summary>
        public event GeneralEventHandler AddMultiFilterDetailsBtnClicked;

        /// <summary>
        /// The host's result is passed on to the filter button, with its first slot replaced below.
        /// </summary>
        private object OnAddMultiFilterDetailsBtnClicked(object sender)
        {
            if (AddMultiFilterDetailsBtnClicked != null)
                return AddMultiFilterDetailsBtnClicked(sender);
            return null;
        }

        /// <summary>
        /// Lets the host fill the details, then overwrites slot 0 of the returned array with the
        /// six type names. The filter details therefore list the same roots, in the same order, as
        /// the tree.
        /// </summary>
        private object filterButtonTreeViw_FilterDetailsBtnClicked(object sender, object e)
        {
            object objArr = OnAddMultiFilterDetailsBtnClicked(sender);

            // A null result is passed back as is.
            if (objArr != null)
            {
                ((object[])objArr)[0] = GetMeasTypesList();
            }

            return objArr;
        }

        private object filterButtonTreeViw_FilterEnableValueChanged(object sender, object e)
        {
            // Only the visible tree is rebuilt; the mirror keeps the full list and every check
            // made so far.
            SortedList<string, object[]> mapList = (SortedList<string, object[]>)OnAddMultiDim_FilterEnabled(this, CurrentDrawingRevision, CurrentVersion, null);
            // enableByType true drops entries whose enabled flag (data[5]) is false.
            PrepareTreeViewFilter(mapList, ref treeViewAftRMac, true);

            // The guard stops the restore from copying back into the mirror through AfterCheck.
            // Each restored check still runs the rest of AfterCheck, which sets the node's
            // children to the same state before FilterState visits them.
            _treeViewFilterObjCheckEven = true;
            foreach (TreeNode tn in treeViewAftRMac.Nodes)
                FilterState(tn);
            // Cleared again so later user checks are mirrored.
            _treeViewFilterObjCheckEven = false;

            return null;
        }

        /// <summary>
        /// Restores the check states of a node and its children from the stored filter tree.
        /// </summary>
        private void FilterState(TreeNode childNode)
        {
            // Finds the node with the same path of names in the mirror and copies its check state,
            // then recurses so the whole subtree matches.
            TreeNode parentNode = GetNodeFilter(childNode);
            childNode.Checked = parentNode.Checked;
            foreach (TreeNode child in childNode.Nodes)
                FilterState(child);
        }

        private void tableLayoutPanelFilter_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the filter button at the top right corner of the tree. For a tree at x 0 and
            // 209 wide, a 50-pixel button with a right margin of 3 is placed at 209 - 50 - 3 =
            // 156; the vertical position is kept.
            filterButtonTreeViw.Location = new Point(treeViewAftRMac.Location.X + treeViewAftRMac.Width - filterButtonTreeViw.Width - filterButtonTreeViw.Margin.Right, filterButtonTreeViw.Location.Y);
        }

        private void ButtonFilterCancel_Click(object sender, EventArgs e)
        {
            // Leaves the tree without telling the host anything: the panels close, the template
            // selection is redrawn without the filter's selection, and the highlight list is
            // forgotten.
            CloseFilterPanels();
            templateView.RefreshSelection(false);
            _treeViewFilterJustCkhecked.Clear();
        }

        private void ButtonFilterOk_Click(object sender, EventArgs e)
        {
            // Names come from the mirror, so measurements that are checked but currently hidden by
            // the filter are still sent.
            List<string> checkedNames = GetCheckedMeasurementNames();
            // The host returns [resulting MeasurementNode, all-approved flag].
            object[] objArr = (object[])OnOkButtonInDisconnectedDim_Click(this, CurrentDrawingRevision, CurrentVersion, checkedNames);
            MeasurementNode userMResults = (MeasurementNode)objArr[0];
            bool allApproved = (bool)objArr[1];
            CloseFilterPanels();
            // The result node is used both as the new tree and as the node to select.
            templateView.ReloadTree(userMResults, allApproved, userMResults);
            // The tree is hidden now, so the highlight keys are dropped.
            _treeViewFilterJustCkhecked.Clear();
        }

        internal bool IsTemplatePanelShown()
        {
            // Returns the filter table's visibility, the same value as IsTreeFilterShown.
            return tableLayoutPanelFilter.Visible;
        }

        internal string GetSelectedNodeName()
        {
            // For a measurement node this is its key; type nodes have an empty Name.
            return treeViewAftRMac.SelectedNode.Name;
        }

        private List<TreeNode> GetCheckedNodes(int level)
        {
            // Walks the mirror tree, not the visible one, so the result includes nodes hidden by
            // the filter.
            List<TreeNode> nodes = new List<TreeNode>();
            foreach (TreeNode tn in treeViewFilter.Nodes)
            {
                CollectCheckedNodes(tn, level, ref nodes);
            }
            return nodes;
        }

        private List<string> GetCheckedMeasurementNames()
        {
            List<string> names = new List<string>();
            // Level 3 holds the measurements (type, upper category, lower category, measurement),
            // so only checked measurement keys are returned.
            foreach (TreeNode tn in GetCheckedNodes(3))
            {
                names.Add(tn.Name);
            }
            return names;
        }

        private void CollectCheckedNodes(TreeNode node, int level, ref List<TreeNode> nodes)
        {
            // A checked node at the target level is collected and its children are skipped.
            if (node.Level == level && node.Checked)
            {
                nodes.Add(node);
                return;
            }
            // An unchecked node at the target level ends the walk there; only shallower nodes are
            // searched further, so nodes deeper than the level are never reached.
            if (node.Level != level)
            {
                foreach (TreeNode child in node.Nodes)
                {
                    CollectCheckedNodes(child, level, ref nodes);
                }
            }
        }

        /// <summary>
        /// Adds one measurement to the filter tree under its categories.
        /// </summary>
        private void AddMeasurementNode(string key, object[] data, ref TreeView treeView, bool enableByType)
        {
            // data holds, in order, kind, upper category, lower category, name, value (a boxed
            // double) and enabled flag. Kinds with no root in the tree are skipped.
            int numOfIndex = MapTemplateCategories((DrawingObject.ObjectKind)data[0]);
            if (numOfIndex == -1)
                return;

            // With enableByType false, entries are added whatever their enabled flag.
            bool enabled = Convert.ToBoolean(data[5]);
            if (enableByType & !enabled)
                return;

            string cat_upp_name = data[1].ToString();
            string cat_down_name = data[2].ToString();
            string name = data[3].ToString();
            // Direct unboxing, so data[4] must hold a double, not an int or a string.
            double value = (double)data[4];

            // The node text is the name, then the value wrapped between two localized separator
            // strings.
            string text = string.Concat(new object[] { name, StringResolver.DecodeString(-1831818656), value, StringResolver.DecodeString(-1831818725) });
            // The measurement key becomes the node Name, which lets other methods find the node
            // through Nodes[key].
            MeasurementNode measNode = new MeasurementNode(text, -1, MeasurementNode.NodeKind.Measurement, -1, true);
            // Node keys are assigned here so later Nodes[key] lookups resolve to this measurement.
            measNode.Name = key;

            // Missing category levels are created as needed, each named and titled with its
            // category name. Any exception leaves the measurement out of the tree without
            // reporting it.
            try
            {
                TreeNode typeNode = treeView.Nodes[numOfIndex];
                if (!typeNode.Nodes.ContainsKey(cat_upp_name))
                    typeNode.Nodes.Add(cat_upp_name, cat_upp_name).Nodes.Add(cat_down_name, cat_down_name).Nodes.Add(measNode);
                else if (!typeNode.Nodes[cat_upp_name].Nodes.ContainsKey(cat_down_name))
                    typeNode.Nodes[cat_upp_name].Nodes.Add(cat_down_name, cat_down_name).Nodes.Add(measNode);
                else
                    typeNode.Nodes[cat_upp_name].Nodes[cat_down_name].Nodes.Add(measNode);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Highlights the given measurements in the filter tree and removes the previous highlights.
        /// </summary>
        /// <param name="selected">Measurements to highlight, by key.</param>
        internal void SyncSelectedMeasurements(SortedList<string, object[]> selected)
        {
            // Clears the tree selection and the info panel before changing the highlights.
            treeViewAftRMac.SelectedNode = null;
            SetBottomContent(null);

            // Walks backwards because entries are removed while looping. A key still selected is
            // removed from selected, so it is not added a second time, and it stays highlighted. A
            // key no longer selected is un-highlighted and forgotten. For example, highlighted {a,
            // b} with selected {b, c} leaves a cleared, b kept, and c added below, giving {b, c}.
            // The caller's list loses b.
            for (int i = _treeViewFilterJustCkhecked.Count - 1; i >= 0; i--)
            {
                string magicNumber = _treeViewFilterJustCkhecked.Keys[i];
                if (selected.ContainsKey(magicNumber))
                {
                    selected.Remove(magicNumber);
                }
                else
                {
                    object[] objArr = _treeViewFilterJustCkhecked[magicNumber];
                    // The kind is stored as a boxed int and unboxed before the enum cast.
                    int numOfIndex = MapTemplateCategories((DrawingObject.ObjectKind)(int)objArr[0]);
                    // Entries whose kind has no root are neither cleared nor removed here.
                    if (numOfIndex != -1)
                    {
                        string cat_upp_name = (string)objArr[1];
                        string cat_down_name = (string)objArr[2];
                        _treeViewFilterJustCkhecked.Remove(magicNumber);
                        try
                        {
                            ((MeasurementNode)treeViewAftRMac.Nodes[numOfIndex].Nodes[cat_upp_name].Nodes[cat_down_name].Nodes[magicNumber]).SetFilterHighlighted(false);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }

            // Highlights what is left and records it; a key whose node is not found in the tree is
            // not recorded.
            foreach (string magicNumber in selected.Keys)
            {
                object[] objArr = selected[magicNumber];
                int numOfIndex = MapTemplateCategories((DrawingObject.ObjectKind)(int)objArr[0]);
                if (numOfIndex != -1)
                {
                    string cat_upp_name = (string)objArr[1];
                    string cat_down_name = (string)objArr[2];
                    try
                    {
                        ((MeasurementNode)treeViewAftRMac.Nodes[numOfIndex].Nodes[cat_upp_name].Nodes[cat_down_name].Nodes[magicNumber]).SetFilterHighlighted(true);
                        _treeViewFilterJustCkhecked.Add(magicNumber, objArr);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // Highlights are painted in DrawNode, so the tree must be redrawn to show the change.
            treeViewAftRMac.Invalidate();
        }

        /// <summary>
        /// Maps a measurement kind to its root node index in the filter tree.
        /// </summary>
        private int MapTemplateCategories(DrawingObject.ObjectKind kind)
        {
            // Returns the root index in the filter tree, in the same order as GetMeasTypesList.
            switch (kind)
            {
                case DrawingObject.ObjectKind.Structure:
                    return 0;
                case DrawingObject.ObjectKind.Dimension:
                    return 1;
                case DrawingObject.ObjectKind.Chamfer:
                    return 2;
                case DrawingObject.ObjectKind.Geometric:
                    return 3;
                case DrawingObject.ObjectKind.Datum:
                    return 4;
                case DrawingObject.ObjectKind.Surface:
                // Both surface kinds share root 5.
                case DrawingObject.ObjectKind.JisSurface:
                    return 5;
                default:
                    // Other kinds get -1, and callers skip them.
                    return -1;
            }
        }

        /// <summary>
        /// Select measurments in TreeView Filter.
        /// </summary>
        /// <param name="sender">IGMainMenu</param>
        /// <param name="e">Node</param>
        private void treeViewAftRMac_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Mirrors every check into the hidden tree unless FilterState is copying states from
            // it.
            if (!_treeViewFilterObjCheckEven)
            {
                // This lookup assumes the visible node exists in the mirror, which holds when both
                // trees were built from the same list.
                TreeNode childNode = GetNodeFilter(e.Node);
                childNode.Checked = e.Node.Checked;
            }
            // Nested AfterCheck events raised while highlighted nodes are being synced stop here.
            if (_treeViewFilterFilterCheckedNodeChange)
                return;

            // Exact type check, so a subclass of MeasurementNode is not treated as highlighted.
            if (e.Node.GetType().Equals(typeof(MeasurementNode))
                && ((MeasurementNode)e.Node).IsFilterHighlighted())
            {
                // Checking one highlighted measurement applies the same state to every other
                // highlighted measurement.
                _treeViewFilterFilterCheckedNodeChange = true;

                bool datumChecked = e.Node.Checked;

                // Only Checked is set inside the loop; the highlight list itself is not changed
                // while it is being iterated.
                foreach (string magicNumber in _treeViewFilterJustCkhecked.Keys)
                {
                    if (!magicNumber.Equals(e.Node.Name))
                    {
                        object[] objArr = _treeViewFilterJustCkhecked[magicNumber];

                        int numOfIndex = MapTemplateCategories((DrawingObject.ObjectKind)(int)objArr[0]);
                        if (numOfIndex != -1)
                        {
                            string cat_upp_name = (string)objArr[1];
                            string cat_down_name = (string)objArr[2];

                            // Each highlighted node is found by its root index, category names and
                            // key.
                            treeViewAftRMac.Nodes[numOfIndex].Nodes[cat_upp_name].Nodes[cat_down_name].Nodes[magicNumber].Checked = datumChecked;
                        }
                    }
                }

                _treeViewFilterFilterCheckedNodeChange = false;
                return;
            }

            // Any other node passes its state to its children, and each child's own AfterCheck
            // passes it further down. Checking a type node therefore checks its whole subtree, and
            // the mirror, level by level.
            bool isChecked = e.Node.Checked;
            foreach (TreeNode child in e.Node.Nodes)
            {
                child.Checked = isChecked;
            }
        }

        /// <summary>
        /// Gets the matching node of the stored filter tree by names.
        /// </summary>
        /// <param name="childNode">CurrentNode.</param>
        /// <returns>Node by names.</returns>
        TreeNode GetNodeFilter(TreeNode childNode)
        {
            // The node and its ancestors are pushed from the node up to the root, so popping gives
            // the path from the root down. A level 3 node pushes four entries.
            Stack<TreeNode> nodeList = new Stack<TreeNode>();
            nodeList.Push(childNode);

            TreeNode node = childNode;

            for (int i = childNode.Level; i > 0; i--)
            {
                node = node.Parent;
                nodeList.Push(node);
            }

            TreeNode nxtNode = nodeList.Pop();
            // Root nodes are added by text only, so their Name is empty and they are matched by
            // Index; both trees add the same roots in the same order.
            TreeNode parentNode = treeViewFilter.Nodes[nxtNode.Index];

            // Below the root, each step matches by Name.
            while (nodeList.Count > 0)
            {
                nxtNode = nodeList.Pop();
                if (parentNode.Nodes.ContainsKey(nxtNode.Name))
                    parentNode = parentNode.Nodes[nxtNode.Name];
                else
                    return null;
            }

            return parentNode;
        }

        /// <summary>
        /// Clears the highlights and shows the selected measurement information.
        /// </summary>
        private void treeViewAftRMac_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Any selection first removes all highlights.
            Control newUserControl = null;

            //Clean last filter highlights.
            for (int i = _treeViewFilterJustCkhecked.Count - 1; i >= 0; i--)
            {
                string magicNumber = _treeViewFilterJustCkhecked.Keys[i];
                object[] objArr = _treeViewFilterJustCkhecked[magicNumber];

                int numOfIndex = MapTemplateCategories((DrawingObject.ObjectKind)(int)objArr[0]);
                if (numOfIndex != -1)
                {
                    string cat_upp_name = (string)objArr[1];
                    string cat_down_name = (string)objArr[2];
                    // Removed only when its kind maps to a root; other entries stay in the list.
                    _treeViewFilterJustCkhecked.Remove(magicNumber);

                    try
                    {
                        ((MeasurementNode)treeViewAftRMac.Nodes[numOfIndex].Nodes[cat_upp_name].Nodes[cat_down_name].Nodes[magicNumber]).SetFilterHighlighted(false);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // Redraws the tree without the removed highlights.
            treeViewAftRMac.Invalidate();
            if (e.Node.Level == 3)//Measurment
            {
                // True when the user made the selection, and false when SelectMeasurementNode made
                // it. The true case also makes the host's likely call back into
                // SelectMeasurementNode do nothing once.
                _treeViewFilterDisconnectDimSel = !_treeViewFilterSel;
                _treeViewFilterSel = false;
                // The host receives [measurement key, selected by user], plus the current revision
                // and version, and returns the control for the info panel.
                object[] args = new object[] { e.Node.Name, _treeViewFilterDisconnectDimSel };
                newUserControl = (Control)OnDisconnectDim_Selected(sender, CurrentDrawingRevision, CurrentVersion, args);
            }
            // Selecting a non-measurement level leaves the info panel empty.
            SetBottomContent(newUserControl);
        }

        /// <summary>
        /// Draws selected and highlighted nodes.
        /// </summary>
        /// <param name="sender">Object that invoked the event.</param>
        /// <param name="e">Arguments of event.</param>
        private void treeViewAftRMac_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Selected nodes and highlighted measurements are drawn by hand with the highlight
            // colors, so several highlighted nodes can look selected at once; all others use
            // default drawing.
            if (((e.State & TreeNodeStates.Selected) != 0)
                || e.Node.GetType().Equals(typeof(MeasurementNode)) && ((MeasurementNode)e.Node).IsFilterHighlighted())
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Node.Bounds);
                // Draw the node text.
                System.Drawing.Font nodeFont = e.Node.NodeFont;
                // Nodes with no font of their own use the tree's font.
                if (nodeFont == null) nodeFont = ((TreeView)sender).Font;

                // The text rectangle is 10 pixels wider than the node bounds.
                Rectangle rect = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width + 10, e.Bounds.Height);
                e.Graphics.DrawString(e.Node.Text, nodeFont, SystemBrushes.HighlightText, rect);
                return;
            }

            // Use the default background and node text.
            e.DrawDefault = true;
        }

        /// <summary>
        /// Selects the measurement in the filter tree.
        /// </summary>
        internal void SelectMeasurementNode(DrawingObject.ObjectKind kind, string cat_upp, string cat_down, string magicNum)
        {
            // Does nothing while the tree is hidden, or once, resetting the flag, when the last
            // selection came from the user.
            if (!IsTreeFilterShown() || _treeViewFilterDisconnectDimSel)
            {
                _treeViewFilterDisconnectDimSel = false;
                return;
            }

            try
            {
                // Set before selecting so AfterSelect reports the selection as coming from code.
                _treeViewFilterSel = true;
                int numOfIndex = MapTemplateCategories(kind);
                // A kind without a root gives index -1. That, or a missing category or key, throws
                // here, and the selection is skipped.
                TreeNode node = treeViewAftRMac.Nodes[numOfIndex].Nodes[cat_upp].Nodes[cat_down].Nodes[magicNum];
                treeViewAftRMac.SelectedNode = node;
            }
            catch (Exception)
            {
            }
        }

        internal bool IsTreeFilterShown()
        {
            // Same value as IsTemplatePanelShown.
            return tableLayoutPanelFilter.Visible;
        }

        /// <summary>
        /// Hides the filter tree and the multiple remove view and shows the project information.
        /// </summary>
        private void CloseFilterPanels()
        {
            // Undocking before hiding matches how ShowOnlyMenuItem hides views.
            tableLayoutPanelFilter.Dock = DockStyle.None;
            tableLayoutPanelFilter.Visible = false;

            removeAllView.Dock = DockStyle.None;
            removeAllView.Visible = false;

            // Also disposes whatever was in the info panel.
            SetBottomContent(null);
            // Shows the project strips again; showing the template view is left to the caller.
            tableLayoutPanelTemporyInsreaseFileInfo.Dock = DockStyle.Fill;
            tableLayoutPanelTemporyInsreaseFileInfo.Visible = true;
        }

        #endregion

        #region Reports

        internal void SetReportNumber(int reportNumber)
        {
            // Same effect as setting CurrentReportNumber.
            reportsView.CurrentReportNumber = reportNumber;
        }

        /// <summary>
        /// Adding event to reportsView. 
        /// Should be call once.
        /// </summary>
        private void InitializeReportsViewEvents()
        {
            // Subscribes once from the constructor; the reports view's requests are relayed to the
            // host here.
            reportsView.AddReport_WasClicked += new ReportsView.ReportsViewEventHandler(reportsView_AddReport_WasClicked);
            reportsView.ShowReportTable_Clicked += new EventHandler(ShowReportTable_Clicked);
            reportsView.ReportMeasurement_Chocen += new EventHandler(ReportMeasurement_Chocen);
            reportsView.ReportLocation_Chocen += new EventHandler(reportsView_ReportLocation_Chocen);
            reportsView.ShapeStructure_Chocen += new EventHandler(reportsView_ShapeStructure_Chocen);
        }

        /// <summary>
        /// Event fired by press on Reports button.
        /// </summary>
        public event GeneralEventHandler ReportsView_Clicked;

        /// <summary>
        /// Returns the host's result or null when no handler is attached.
        /// </summary>
        private object OnReportsView_Clicked(object sender)
        {
            if (ReportsView_Clicked != null)
                return ReportsView_Clicked(sender);
            return null;
        }

        private void ToolStripButtonReports_Click(object sender, EventArgs e)
        {
            string btnName = reportsView.Name;

            // The host returns [selected MeasurementNode, report id].
            object[] objArr = (object[])OnReportsView_Clicked(this);
            MeasurementNode measTreeNode = (MeasurementNode)objArr[0];//Sel node
            int reportID = (int)objArr[1];

            // Reports are loaded before the view is shown.
            reportsView.LoadReports(measTreeNode, reportID);
            ShowOnlyMenuItem(btnName);
        }

        /// <summary>
        /// Event fired by ReportsView command to add report.
        /// </summary>
        public event ReportsView.ReportsViewEventHandler ReportAdd;

        /// <summary>
        /// Returns the host's result or null; the reports view receives it back.
        /// </summary>
        private object OnReportAdd(object sender, object measTreeNode)
        {
            if (ReportAdd != null)
                return ReportAdd(sender, measTreeNode);
            return null;
        }

        private object reportsView_AddReport_WasClicked(object sender, object measTreeNode)
        {
            // Pure pass-through; the reports view receives the host's answer unchanged.
            return OnReportAdd(sender, measTreeNode);
        }

        /// <summary>
        /// Event fired by ReportsView command to load extra location to report list.
        /// </summary>
        public event GeneralEventHandler ReportLocation_Chocen;

        /// <summary>
        /// The host returns a control for the info panel, or null.
        /// </summary>
        private object OnReportLocation_Chocen(object sender)
        {
            if (ReportLocation_Chocen != null)
                return ReportLocation_Chocen(sender);
            return null;
        }

        private void reportsView_ReportLocation_Chocen(object sender, EventArgs e)
        {
            // Each chosen report item puts the host's control, or nothing, into the info panel.
            Control newUserControl = (Control)OnReportLocation_Chocen(sender);
            SetBottomContent(newUserControl);
        }

        /// <summary>
        /// Event fired by ReportsView command to load shape satructure to report list.
        /// </summary>
        public event GeneralEventHandler ShapeStructure_Chocen;

        /// <summary>
        /// The host returns a control for the info panel, or null.
        /// </summary>
        private object OnShapeStructure_Chocen(object sender)
        {
            if (ShapeStructure_Chocen != null)
                return ShapeStructure_Chocen(sender);
            return null;
        }

        private void reportsView_ShapeStructure_Chocen(object sender, EventArgs e)
        {
            Control newUserControl = (Control)OnShapeStructure_Chocen(sender);
            SetBottomContent(newUserControl);
        }

        /// <summary>
        /// Event fired by ReportsView command to load measurment to report list.
        /// </summary>
        public event GeneralEventHandler ReportMeasurment_Chocen;

        /// <summary>
        /// The host returns a control for the info panel, or null.
        /// </summary>
        private object OnReportMeasurment_Chocen(object sender)
        {
            if (ReportMeasurment_Chocen != null)
                return ReportMeasurment_Chocen(sender);
            return null;
        }

        private void ReportMeasurement_Chocen(object sender, EventArgs e)
        {
            Control newUserControl = (Control)OnReportMeasurment_Chocen(sender);
            SetBottomContent(newUserControl);
        }

        /// <summary>
        /// Should show report table.
        /// </summary>
        private void ShowReportTable_Clicked(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("Not Implement");
        }

        #endregion

        #region Template

        private void InitializeTemplateViewEvents()
        {
            // Subscribes once from the constructor; template view requests are relayed to the host
            // or handled here.
            templateView.AddDimension_Clicked += new MeasurmentEventHandler(templateView_AddDimension_Clicked);
            templateView.AddMulti_Clicked += new GeneralEventHandler(templateView_AddMulti_Clicked);
            templateView.RemoveMulti_Clicked += new GeneralEventHandler(templateView_RemoveMulti_Clicked);
            templateView.AddStructure_Clicked += new MeasurmentEventHandler(templateView_AddStructure_Clicked);
            templateView.DeleteMeasurmentClicked += new MeasurmentEventHandler(templateView_DeleteMeasurment);
            templateView.GeneralInfoRequested += new EventHandler(templateView_GeneralInfoRequested);
            templateView.MeasurmentWasChocen += new MeasurmentEventHandler(templateView_MeasurmentWasChocen);
            templateView.LocationsCopy += new CopyMeasurmentEventHandler(templateView_LocationsCopy);
            templateView.ReanalyzeStructure += new EventHandler(templateView_ReanalyzeStructure);
            templateView.GeometricListWasChocen += new GeneralEventHandler(templateView_GeometricListWasChocen);
            // The template view's print and balloon requests reuse the menu handlers, so they
            // raise the same events as the menu; the balloon request asks for the drawing format.
            templateView.PrintWasClicked += new EventHandler(ToolStripMenuItemPrint_Click);
            templateView.BalloonItWasClicked += new EventHandler(ToolStripMenuItemPrintDrw_Click);
            templateView.ShowCurrentDimensionToolTipInDRW += new EventHandler(templateView_ShowCurrentDimensionToolTipInDRW);
            templateView.ApproveMeasurmentRightClicked += new MeasurmentEventHandler(templateView_ApproveMeasurmentRightClicked);
            templateView.AllApprovedChanged += new MeasurmentEventHandler(templateView_AllApprovedChanged);
            templateView.FilterDetailsBtnClicked += new GeneralEventHandler(templateView_FilterDetailsBtnClicked);
            templateView.FilterEnabled += new FilterButtonEventHandler(templateView_FilterEnabled);
        }

        /// <summary>
        /// Event fired by command to save configuration with new filter.
        /// </summary>
        public event FilterButtonEventHandler FilterTemplateEnabled;

        /// <summary>
        /// Returns whatever the host returns for the filter request, or null.
        /// </summary>
        private object OnFilterTemplateEnabled(object sender, object filterRequiere)
        {
            if (FilterTemplateEnabled != null)
                return FilterTemplateEnabled(sender, filterRequiere);
            return null;
        }

        private object templateView_FilterEnabled(object sender, object filterRequiere)
        {
            // Pure pass-through of the template view's filter request.
            return OnFilterTemplateEnabled(sender, filterRequiere);
        }

        /// <summary>
        /// Event fired by press on the filter details button in the template view.
        /// </summary>
        public event GeneralEventHandler FilterDetailsBtnClicked;

        /// <summary>
        /// Also used by the multiple-remove view's details button, so the host gets one event from
        /// either view.
        /// </summary>
        private object OnFilterDetailsBtnClicked(object sender)
        {
            if (FilterDetailsBtnClicked != null)
                return FilterDetailsBtnClicked(sender);
            return null;
        }

        private object templateView_FilterDetailsBtnClicked(object sender)
        {
            return OnFilterDetailsBtnClicked(sender);
        }

        /// <summary>
        /// Enables or disables the print and new revision menus when the approve state changes.
        /// </summary>
        private object templateView_AllApprovedChanged(object sender, object allApproved)
        {
            // The value arrives boxed and must be a bool.
            bool enabled = (bool)allApproved;
            // Printing and new revisions are enabled only while every measurement is approved.
            ToolStripMenuItemPrint.Enabled = enabled;
            ToolStripMenuItemPrintDrawing.Enabled = enabled;
            ToolStripMenuItemPrintPdf.Enabled = enabled;
            ToolStripMenuItemPrintDrw.Enabled = enabled;
            ToolStripSplitButtonNewRevision.Enabled = enabled;
            ToolStripMenuItemNewRevision.Enabled = enabled;
            ToolStripMenuItemNewRevisionWithDrawing.Enabled = enabled;
            return null;
        }

        internal int GetTemplateMeasurementIndexCount()
        {
            // Returns the template view's current group id.
            return templateView.GetCurrentGroupId();
        }

        internal List<MeasurementNode> GetTemplateMeasurements(int group)
        {
            // Returns the template view's measurements for the given group.
            return templateView.GetMeasurementsByGroup(group);
        }

        /// <summary>
        /// Event fired by add dimension button in TemplateView.
        /// </summary>
        public event MeasurmentEventHandler AddDimension;

        /// <summary>
        /// Unlike the other relays, this one sends this control as sender, not the template view.
        /// </summary>
        private object OnAddDimension(object sender, object userMResults)
        {
            if (AddDimension != null)
                return AddDimension(this, userMResults);
            return null;
        }

        /// <summary>
        /// Returns the host's result to the template view.
        /// </summary>
        private object templateView_AddDimension_Clicked(object sender, object arg)
        {
            return OnAddDimension(sender, arg);
        }

        /// <summary>
        /// Event fired by add structure button in TemplateView.
        /// </summary>
        public event MeasurmentEventHandler AddShapeStructure;

        /// <summary>
        /// Keeps the template view as sender.
        /// </summary>
        private object OnAddShapeStructure(object sender, object userMResults)
        {
            if (AddShapeStructure != null)
                return AddShapeStructure(sender, userMResults);
            return null;
        }

        private object templateView_AddStructure_Clicked(object sender, object arg)
        {
            return OnAddShapeStructure(sender, arg);
        }

        /// <summary>
        /// Event fired by click on general information button in the template view.
        /// </summary>
        public event GeneralEventHandler GeneralInfoRequested;

        private object OnGeneralInfoRequested(object sender)
        {
            if (GeneralInfoRequested != null)
                return GeneralInfoRequested(sender);
            return null;
        }

        private void templateView_GeneralInfoRequested(object sender, EventArgs e)
        {
            // The host returns the general information control, or null to clear the panel.
            Control newUserControl = (Control)OnGeneralInfoRequested(sender);
            SetBottomContent(newUserControl);
        }

        /// <summary>
        /// Reloads the template tree with the updated measurement.
        /// </summary>
        /// <param name="resultNode">Results</param>
        /// <param name="allApproved">True dimension</param> 
        /// <param name="parentNode">Selected node</param>
        internal void UpdateMeasurement(MeasurementNode resultNode, bool allApproved, MeasurementNode parentNode)
        {
            // The tree is reloaded from resultNode, and parentNode is the node selected
            // afterwards.
            templateView.ReloadTree(resultNode, allApproved, parentNode);
        }

        private void ToolStripButtonTemplate_Click(object sender, EventArgs e)
        {
            // Showing the template view hides the filter table and the multiple-remove view
            // through ShowOnlyMenuItem.
            string btnName = templateView.Name;
            ShowOnlyMenuItem(btnName);
        }

        /// <summary>
        /// Event fired by clicked on Remove Multi in TemplateView; returns the template tree.
        /// </summary>
        public event GeneralEventHandler RemoveMultipleBtnClicked;

        /// <summary>
        /// Returns the host's result or null when no handler is attached.
        /// </summary>
        private object OnRemoveMultipleBtnClicked(object sender)
        {
            if (RemoveMultipleBtnClicked != null)
                return RemoveMultipleBtnClicked(sender);
            return null;
        }

        /// <summary>
        /// Event fired by button (in template view) to start the multiple remove mode.
        /// </summary>
        private object templateView_RemoveMulti_Clicked(object sender)
        {
            // Clears the info panel and hides the template view while multiple remove runs.
            SetBottomContent(null);
            templateView.Visible = false;
            // Docked while hidden so it fills the area as soon as a cancel or OK shows it again.
            templateView.Dock = DockStyle.Fill;
            removeAllView.ResetFilter();
            // The host returns a tree, and its second child node is what the remove view lists.
            MeasurementNode dim = (MeasurementNode)OnRemoveMultipleBtnClicked(sender);
            removeAllView.LoadView(dim.Nodes[1]);
            removeAllView.Dock = DockStyle.Fill;
            removeAllView.Visible = true;
            // Leaves the template filter cleared while the remove view is open.
            templateView.ResetFilterButton();

            return null;
        }

        /// <summary>
        /// Event fired by the add multiple button in the template view; shows the filter tree.
        /// </summary>
        private object templateView_AddMulti_Clicked(object sender)
        {
            // Old highlight keys refer to the previous tree, so they are dropped before
            // rebuilding.
            _treeViewFilterJustCkhecked.Clear();
            SetBottomContent(null);
            // The host returns a list keyed by measurement key, described in AddMeasurementNode.
            SortedList<string, object[]> mapList = (SortedList<string, object[]>)OnDisconnectSWDimButton_Clicked(this, CurrentDrawingRevision, CurrentVersion, null);

            // Both trees are built from the same unfiltered list, so every visible node has a twin
            // at the same path in the mirror, which GetNodeFilter relies on.
            PrepareTreeViewFilter(mapList, ref treeViewAftRMac, false);
            PrepareTreeViewFilter(mapList, ref treeViewFilter, false);
            // Filter button reset so the tree opens unfiltered.
            filterButtonTreeViw.ResetFilter(true);
            // The filter table fills panelViews.
            tableLayoutPanelFilter.Dock = DockStyle.Fill;
            tableLayoutPanelFilter.Visible = true;
            templateView.ResetFilterButton();
            return null;
        }

        /// <summary>
        /// Builds the filter tree from the measurements list.
        /// </summary>
        private void PrepareTreeViewFilter(SortedList<string, object[]> mapList, ref TreeView treeView, bool enableByType)
        {
            // The capture object only carries the list so its GetOrderKey can order the keys.
            RevisionDataCapture capture = new RevisionDataCapture();
            capture.Data = mapList;
            // Roots are recreated each time, in the order MapTemplateCategories expects.
            treeView.Nodes.Clear();

            List<string> allTypesList = GetMeasTypesList();
            foreach (string type in allTypesList)
                treeView.Nodes.Add(type);

            // A null list leaves only the six empty roots.
            if (capture.Data != null)
            {
                // Keys are sorted with capture.GetOrderKey, so siblings appear in that order, not
                // in key order.
                foreach (string key in capture.Data.Keys.OrderBy<string, object>(capture.GetOrderKey))
                {
                    object[] data = capture.Data[key];
                    AddMeasurementNode(key, data, ref treeView, enableByType);
                }
            }
            // Fully expanded so every measurement is visible at once.
            treeView.ExpandAll();
        }

        /// <summary>
        /// Gets the names of the measurement types (root nodes of the filter tree).
        /// </summary>
        private List<string> GetMeasTypesList()
        {
            // Six localized type names; their order must match indices 0 to 5 of
            // MapTemplateCategories.
            List<string> types = new List<string>();
            types.Add(IGManager.Strings.GetString(StringResolver.DecodeString(-1831818695), IGManager.Culture));
            types.Add(IGManager.Strings.GetString(StringResolver.DecodeString(-1831818709), IGManager.Culture));
            types.Add(IGManager.Strings.GetString(StringResolver.DecodeString(-1831818536), IGManager.Culture));
            types.Add(IGManager.Strings.GetString(StringResolver.DecodeString(-1831818551), IGManager.Culture));
            types.Add(IGManager.Strings.GetString(StringResolver.DecodeString(-1831818498), IGManager.Culture));
            types.Add(IGManager.Strings.GetString(StringResolver.DecodeString(-1831818519), IGManager.Culture));
            return types;
        }

        /// <summary>
        /// Event fired by approving a measurement value.
        /// </summary>
        public event MeasurmentEventHandler ApproveMeasurmentRightClicked;

        /// <summary>
        /// Returns the host's result or null when no handler is attached.
        /// </summary>
        private object OnApproveMeasurmentRightClicked(object sender, object userMResults)
        {
            if (ApproveMeasurmentRightClicked != null)
                return ApproveMeasurmentRightClicked(sender, userMResults);
            return null;
        }

        private object templateView_ApproveMeasurmentRightClicked(object sender, object userMResults)
        {
            // The host returns [result node, all-approved flag, clicked node], and the tree is
            // reloaded with the clicked node kept selected.
            object[] objArr = (object[])OnApproveMeasurmentRightClicked(sender, userMResults);
            MeasurementNode resultNode = (MeasurementNode)objArr[0];
            bool allApproved = (bool)objArr[1];
            MeasurementNode clickedNode = (MeasurementNode)objArr[2];

            templateView.ReloadTree(resultNode, allApproved, clickedNode);
            return null;
        }

        /// <summary>
        /// Event fired by request to remove a measurement from the template.
        /// </summary>
        public event MeasurmentEventHandler DeleteMeasurmentFromTemplate;

        /// <summary>
        /// Returns the host's result or null when no handler is attached.
        /// </summary>
        private object OnDeleteMeasurmentFromTemplate(object sender, object measurementTreeNode)
        {
            if (DeleteMeasurmentFromTemplate != null)
                return DeleteMeasurmentFromTemplate(sender, measurementTreeNode);
            return null;
        }

        private object templateView_DeleteMeasurment(object sender, object measurementTreeNode)
        {
            // Returns the host's answer to the template view.
            return OnDeleteMeasurmentFromTemplate(sender, measurementTreeNode);
        }

        /// <summary>
        /// Occred by clicked on copy measurments in meas info panel (in template view)
        /// </summary>
        public event CopyMeasurmentEventHandler LocationCopy;

        /// <summary>
        /// Both integer arguments are forwarded unchanged.
        /// </summary>
        private object OnLocationCopy(object sender, int sM, int dM)
        {
            if (LocationCopy != null)
                return LocationCopy(sender, sM, dM);
            return null;
        }

        private object templateView_LocationsCopy(object sender, int sM, int dM)
        {
            return OnLocationCopy(sender, sM, dM);
        }

        /// <summary>
        /// Event fired by choosing a measurement in the template view.
        /// </summary>
        public event MeasurmentEventHandler MeasurmentWasChocen;

        /// <summary>
        /// Returns the host's result or null when no handler is attached.
        /// </summary>
        private object OnMeasurmentWasChocen(object sender, object userMResults)
        {
            if (MeasurmentWasChocen != null)
                return MeasurmentWasChocen(sender, userMResults);
            return null;
        }

        private object templateView_MeasurmentWasChocen(object sender, object userMResults)
        {
            // The host returns the control for the chosen measurement, which goes into the info
            // panel.
            Control newUserControl = (Control)OnMeasurmentWasChocen(sender, userMResults);
            SetBottomContent(newUserControl);

            // Focus moves into the new control only when the allowReselectTreeView option is on.
            if (!IGManager.Options.allowReselectTreeView)
                return null;

            // Null content ends here.
            Type newControlType = newUserControl != null ? newUserControl.GetType() : null;
            if (newControlType == null)
                return null;

            bool done = false;
            // Exact type checks; for the two known control types the first text box gets focus.
            if (newControlType.Equals(typeof(MeasurementUserControl)))
            {
                MeasurementUserControl selectedControl = (MeasurementUserControl)newUserControl;
                selectedControl.SelectFstTxtBox();
                done = true;
            }
            if (newControlType.Equals(typeof(UnanalyzeStructureUserControl)))
            {
                UnanalyzeStructureUserControl selectedControl = (UnanalyzeStructureUserControl)newUserControl;
                selectedControl.SelectFstTxtBox();
                done = true;
            }

            // The template selection is redrawn only when focus was moved.
            if (done)
                templateView.RefreshSelection(true);
            return null;
        }

        /// <summary>
        /// Occured by mouse enter in a dimension measurment in the template view.
        /// </summary>
        public event EventHandler ShowCurrentDimensionToolTipInDRW;

        /// <summary>
        /// Raised with the template view's own sender and arguments.
        /// </summary>
        private void OnShowCurrentDimensionToolTipInDRW(object sender, EventArgs e)
        {
            if (ShowCurrentDimensionToolTipInDRW != null)
                ShowCurrentDimensionToolTipInDRW(sender, e);
        }

        private void templateView_ShowCurrentDimensionToolTipInDRW(object sender, EventArgs e)
        {
            OnShowCurrentDimensionToolTipInDRW(sender, e);
        }

        /// <summary>
        /// Event fired by choosing the geometric list in the template view.
        /// </summary>
        public event GeneralEventHandler GeometricListWasChocen;

        /// <summary>
        /// Returns the host's result or null when no handler is attached.
        /// </summary>
        private object OnGeometricListWasChocen(object sender)
        {
            if (GeometricListWasChocen != null)
                return GeometricListWasChocen(sender);
            return null;
        }

        private object templateView_GeometricListWasChocen(object sender)
        {
            // The host returns the control for the geometric list, shown in the info panel.
            Control newUserControl = (Control)OnGeometricListWasChocen(sender);
            SetBottomContent(newUserControl);
            return null;
        }

        /// <summary>
        /// Request to reanalyze the structrure
        /// </summary>
        public event EventHandler ReAnalyzeStructure_Clicked;

        /// <summary>
        /// Raised with the template view's own sender and arguments.
        /// </summary>
        private void OnReAnalyzeStructure_Clicked(object sender, EventArgs e)
        {
            if (ReAnalyzeStructure_Clicked != null)
                ReAnalyzeStructure_Clicked(sender, e);
        }

        private void templateView_ReanalyzeStructure(object sender, EventArgs e)
        {
            OnReAnalyzeStructure_Clicked(sender, e);
        }

        internal void RefreshTemplateView()
        {
            // Only expands all template nodes; no data is reloaded.
            templateView.ExpandAllNodes();
        }

        internal void RefreshTemplateViewCurrent()
        {
            // Sets the template state image as if new dimensions were found.
            templateView.SetImageForState(true);
        }

        #endregion

        #region Revision and version

        private void toolStripComboBoxDrwRevisionName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Set by AddNewRevisionDrwRevisionNameToParentData, which has already loaded the
            // matching versions.
            if (_toolStripComboBoxDrwRevisionNameSel)
                return;

            int index = toolStripComboBoxDrwRevisionName.SelectedIndex;
            // The revision is found by name, and the versions of every revision with that name are
            // loaded.
            string selectedName = toolStripComboBoxDrwRevisionName.Items[index].ToString();
            for (int i = 0; i < drwData.Keys.Count; i++)
            {
                int magicNum = drwData.Keys[i];
                string name = drwData[magicNum].drwRevName;
                if (name.Equals(selectedName))
                {
                    // The version list is cleared only once a matching revision is found.
                    toolStripComboBoxVersion.Items.Clear();
                    SortedList<VerEntry, int> ver_reportAmount = drwData[magicNum].ver_reportAmount;
                    foreach (VerEntry ve in ver_reportAmount.Keys)
                    {
                        toolStripComboBoxVersion.Items.Add(ve);
                    }
                }
            }

            // Initial selection with no version requested: the last version is picked and, with no
            // guard set, reported to the host.
            if (_toolStripComboBoxDrwRevisionNameSelIniIndex)
            {
                _toolStripComboBoxDrwRevisionNameSelIniIndex = false;
                toolStripComboBoxVersion.SelectedIndex = toolStripComboBoxVersion.Items.Count - 1;
                return;
            }

            // Changing the revision leaves no version selected, and the list is dropped open on
            // focus, so the host is notified when the user picks a version, the first one included.
            _toolStripComboBoxVersionSel = false;
            _toolStripComboBoxVersionOpenOnEnter = true;
            toolStripComboBoxVersion.SelectedIndex = -1;
            toolStripComboBoxVersion.Focus();
        }

        /// <summary>
        /// With the flag set, focusing the version box drops its list open. The flag stays set
        /// until LoadProject or ResetProjectState clears it, so later focus events open the list
        /// too.
        /// </summary>
        private void toolStripComboBoxVersion_Enter(object sender, EventArgs e)
        {
            if (_toolStripComboBoxVersionOpenOnEnter)
            {
                toolStripComboBoxVersion.DroppedDown = true;
                _toolStripComboBoxVersionOpenOnEnter = true;
            }
        }

        private void toolStripComboBoxVersion_Leave(object sender, EventArgs e)
        {
            // The list is closed whenever focus leaves.
            toolStripComboBoxVersion.DroppedDown = false;
        }

        private void toolStripComboBoxVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The three guards are checked in this order, and only the first set one is consumed.
            // Only when none is set is the change reported.
            if (_toolStripComboBoxVersionRenamed)
            {
                _toolStripComboBoxVersionRenamed = false;
                return;
            }
            if (_toolStripComboBoxVersionSel)
            {
                _toolStripComboBoxVersionSel = false;
                return;
            }
            if (_toolStripComboBoxDrwRevisionNameSel)
            {
                _toolStripComboBoxDrwRevisionNameSel = false;
                return;
            }

            // The host returns [template node, report node, report id, all-approved flag].
            object[] objArr = (object[])OnCurrentRevisionChanged(this);
            MeasurementNode templateNode = (MeasurementNode)objArr[0];
            MeasurementNode reportNode = (MeasurementNode)objArr[1];
            int reportID = (int)objArr[2];
            bool allApproved = (bool)objArr[3];

            // Clears the info panel, reloads the template tree for the new version, and resets
            // both view filters.
            SetBottomContent(null);
            templateView.ReloadTree(templateNode, allApproved, templateNode);
            templateView.ResetFilterButton();
            removeAllView.ResetFilter();
            // A report id of -1 leaves the reports view as it was.
            if (reportID != -1)
                reportsView.LoadReports(reportNode, reportID);
        }

        /// <summary>
        /// Returns the host's result or null when no handler is attached.
        /// </summary>
        private object OnNewRevisionAdded(object sender)
        {
            if (NewRevisionAdded != null)
                return NewRevisionAdded(sender);
            return null;
        }

        /// <summary>
        /// Raised with the menu item's own sender and arguments.
        /// </summary>
        private void OnAddNewRevisionWithDrawing(object sender, EventArgs e)
        {
            if (AddNewRevisionWithDrawing != null)
                AddNewRevisionWithDrawing(sender, e);
        }

        /// <summary>
        /// Event arise by clicked on new revision with drawing button.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void TopDocNewRevisionWithDrawing(object sender, EventArgs e)
        {
            OnAddNewRevisionWithDrawing(sender, e);
        }

        /// <summary>
        /// Event rised by click on new revision button.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void TopDocNewRevision(object sender, EventArgs e)
        {
            // A null result means the host added no version.
            object obj = OnNewRevisionAdded(this);

            if (obj == null)
                return;

            VerEntry newVerEntry = (VerEntry)obj;

            // The new entry is appended at the end of the list, not sorted in.
            int num = toolStripComboBoxVersion.Items.Add(newVerEntry);
            // No guard is set, so this selection reaches the host through CurrentRevisionChanged.
            toolStripComboBoxVersion.SelectedIndex = num;
        }

        /// <summary>
        /// Gives the current version a new name.
        /// </summary>
        /// <param name="name">New version name.</param>
        internal void RenameVersionEntry(string name)
        {
            // The new entry has the same index as the current version; only the name differs.
            int version = CurrentVersion;
            int revIndex = toolStripComboBoxDrwRevisionName.SelectedIndex;
            VerEntry entry = new VerEntry(version, name);
            // Combo position and drwData key position match, because the combo was filled in key
            // order.
            projData data = drwData[drwData.Keys[revIndex]];
            // SortedList finds keys by CompareTo, which compares indices, so the renamed entry
            // finds the old key. The count is kept while the key is replaced; for example version
            // 3 with 2 reports becomes "3 - final" with 2 reports.
            int reportAmount = data.ver_reportAmount[entry];
            data.ver_reportAmount.Remove(entry);
            data.ver_reportAmount.Add(entry, reportAmount);

            // Keeps the rebuild and reselection below from being reported as a version change.
            _toolStripComboBoxVersionRenamed = true;
            toolStripComboBoxVersion.Items.Clear();
            int selected = 0;
            foreach (VerEntry ve in data.ver_reportAmount.Keys)
            {
                int index = toolStripComboBoxVersion.Items.Add(ve);
                // Equals compares indices, so this finds the renamed entry's position; 0 is the
                // fallback.
                if (entry.Equals(ve))
                    selected = index;
            }
            toolStripComboBoxVersion.SelectedIndex = selected;
        }

        #endregion

        #region history

        /// <summary>
        /// Event rasied when the history view is chosen; returns the history data.
        /// </summary>
        public event GeneralEventHandler HistoryView_Clicked;

        /// <summary>
        /// Returns the host's result or null when no handler is attached.
        /// </summary>
        private object OnHistoryView_Clicked(object sender)
        {
            if (HistoryView_Clicked != null)
                return HistoryView_Clicked(sender);
            return null;
        }

        private void ToolStripButtonHisView_Click(object sender, EventArgs e)
        {
            // The host returns the history tree; it is loaded before the view is shown.
            MeasurementNode history = (MeasurementNode)OnHistoryView_Clicked(this);
            historyView.SetHistory(history);
            ShowOnlyMenuItem(historyView.Name);
        }

        /// <summary>
        /// Add events in history view User control.
        /// </summary>
        private void InitializeHistoryEvents()
        {
            // Subscribes once from the constructor; history view requests are relayed to the host.
            historyView.DimHistoryWasSelected += new EventHandler(HistoryDimClicked);
            historyView.ExcelButton_Clicked += new EventHandler(ExcelButton_Clicked);
            historyView.PropertyHistoryWasSelected += new EventHandler(HistoryPropertyClicked);
        }

        /// <summary>
        /// Event rasied when export button excel is requested.
        /// </summary>
        public event EventHandler HisView_ExcelButton_Clicked;

        /// <summary>
        /// Raised with the history view's own sender and arguments.
        /// </summary>
        private void OnHisView_ExcelButton_Clicked(object sender, EventArgs e)
        {
            if (HisView_ExcelButton_Clicked != null)
                HisView_ExcelButton_Clicked(sender, e);
        }

        private void ExcelButton_Clicked(object sender, EventArgs e)
        {
            OnHisView_ExcelButton_Clicked(sender, e);
        }

        /// <summary>
        /// Event rasied when the dimension history is chosen.
        /// </summary>
        public event GeneralEventHandler DimHistoryWasSelected;

        /// <summary>
        /// Returns the host's result or null when no handler is attached.
        /// </summary>
        private object OnDimHistoryWasSelected(object sender)
        {
            if (DimHistoryWasSelected != null)
                return DimHistoryWasSelected(sender);
            return null;
        }

        /// <summary>
        /// Event rasied when the property history is chosen.
        /// </summary>
        public event GeneralEventHandler PropertyHistoryWasSelected;

        /// <summary>
        /// Returns the host's result or null when no handler is attached.
        /// </summary>
        private object OnPropertyHistoryWasSelected(object sender)
        {
            if (PropertyHistoryWasSelected != null)
                return PropertyHistoryWasSelected(sender);
            return null;
        }

        private void HistoryPropertyClicked(object sender, EventArgs e)
        {
            // The host returns a control for the info panel, or null.
            Control newUserControl = (Control)OnPropertyHistoryWasSelected(sender);
            SetBottomContent(newUserControl);
        }

        private void HistoryDimClicked(object sender, EventArgs e)
        {
            // The host returns a control for the info panel, or null.
            Control newUserControl = (Control)OnDimHistoryWasSelected(sender);
            SetBottomContent(newUserControl);
        }

        #endregion

        #region about

        /// <summary>
        /// Occuered by press on the warning button.
        /// </summary>
        private void buttonWarning_Click(object sender, EventArgs e)
        {
            // Hands IGManMatcher.path to the operating system to open.
            System.Diagnostics.Process.Start(TelmeNix.IGManMatcher.path);
        }

        /// <summary>
        /// Occured by press on update button.
        /// </summary>
        private void toolStripButtonProjectUpdate_Click(object sender, EventArgs e)
        {
            // Shown modally, with the update information passed in at construction.
            UpdateForm uForm = new UpdateForm(updateInfo);
            uForm.ShowDialog();
        }

        #endregion

        #region remove

        private void InitializeRemoveViewEvents()
        {
            // Subscribes once from the constructor; multiple-remove requests are relayed to the
            // host or handled here.
            removeAllView.CancelButtonClicked += new EventHandler(removeView_CancelButtonClicked);
            removeAllView.OkButtonClicked += new MultipuleRemoveEventHandler(removeView_OkButtonClicked);
            removeAllView.NodeSelected += new MultipuleRemoveEventHandler(removeView_NodeSelected);
            removeAllView.FilterDetailsBtnClicked += new GeneralEventHandler(removeView_FilterDetailsBtnClicked);
            removeAllView.FilterEnabled += new FilterButtonEventHandler(removeView_FilterEnabled);
        }

        /// <summary>
        /// Event fired by enabling the filter in the multiple remove view.
        /// </summary>
        public event FilterButtonEventHandler FilterOfMultiRemoveEnabled;

        /// <summary>
        /// Returns the host's result or null when no handler is attached.
        /// </summary>
        private object OnFilterOfMultiRemoveEnabled(object sender, object e)
        {
            if (FilterOfMultiRemoveEnabled != null)
                return FilterOfMultiRemoveEnabled(sender, e);
            return null;
        }

        private object removeView_FilterEnabled(object sender, object args)
        {
            // Pure pass-through of the remove view's filter request.
            return OnFilterOfMultiRemoveEnabled(sender, args);
        }

        private object removeView_FilterDetailsBtnClicked(object sender)
        {
            // Raises the same FilterDetailsBtnClicked event as the template view.
            return OnFilterDetailsBtnClicked(sender);
        }

        /// <summary>
        /// Event fired by selected node in multiple remove.
        /// </summary>
        public event MultipuleRemoveEventHandler MultipuleRemoveNodeSelected;

        /// <summary>
        /// Raised with the remove view's own sender and payload; nothing is returned.
        /// </summary>
        private void OnMultipuleRemoveNodeSelected(object sender, object userMResults)
        {
            if (MultipuleRemoveNodeSelected != null)
                MultipuleRemoveNodeSelected(sender, userMResults);
        }

        private object removeView_NodeSelected(object sender, object userMResults)
        {
            // The host's handler returns nothing, so null is returned to the remove view.
            OnMultipuleRemoveNodeSelected(sender, userMResults);
            return null;
        }

        /// <summary>
        /// Event fired by clicked on ok button in multiple remove.
        /// </summary>
        public event MultipuleRemoveEventHandler MultipuleRemoveOkButton_Click;

        /// <summary>
        /// Returns the host's result or null when no handler is attached.
        /// </summary>
        private object OnMultipuleRemoveOkButton_Click(object sender, object userMResults)
        {
            if (MultipuleRemoveOkButton_Click != null)
                return MultipuleRemoveOkButton_Click(sender, userMResults);
            return null;
        }

        /// <summary>
        /// Occured by clicked on Ok button in multiple remove.
        /// </summary>
        private object removeView_OkButtonClicked(object sender, object userMResults)
        {
            // The host returns [result node, all-approved flag].
            object[] objArr = (object[])OnMultipuleRemoveOkButton_Click(sender, userMResults);
            MeasurementNode resultNode = (MeasurementNode)objArr[0];
            bool allApproved = (bool)objArr[1];

            // The template view is shown again before the panels close and its tree reloads.
            templateView.Visible = true;
            templateView.Dock = DockStyle.Fill;
            CloseFilterPanels();
            templateView.ReloadTree(resultNode, allApproved, resultNode);
            return null;
        }

        /// <summary>
        /// Occured by returning from Multiple remove view to template view.
        /// </summary>
        private void removeView_CancelButtonClicked(object sender, EventArgs e)
        {
            // Nothing is sent to the host; the template view returns and its selection is redrawn.
            templateView.Visible = true;
            templateView.Dock = DockStyle.Fill;
            CloseFilterPanels();
            templateView.RefreshSelection(false);
        }

        internal bool IsRemoveMultipleViewVisible()
        {
            // Tells callers whether a selection should go to the remove view rather than the
            // template.
            return removeAllView.Visible;
        }

        internal void SetRemoveMultipleSelectionItem(int mid)
        {
            removeAllView.SelectMeasurement(mid);
        }

        internal void SetRemoveMultipleSelectionList(List<int> mids)
        {
            // Forwards the ids to the remove view, which checks those measurements.
            removeAllView.SetCheckedMeasurements(mids);
        }

        #endregion

        #region paint

        /// <summary>
        /// Paints a gradient background of a title table.
        /// </summary>
        private void TemporyPanelInscreaseSize_Paint(object sender, PaintEventArgs e)
        {
            // Shared paint handler for the two title tables.
            TableLayoutPanel tableLayoutPanel = (TableLayoutPanel)sender;

            // Fills the table with a gradient from WhiteSmoke to Gainsboro.
            GlobalControlFunctions.PaintTYPGradient(e, tableLayoutPanel, Brushes.WhiteSmoke, Brushes.Gainsboro);
        }

        /// <summary>
        /// Repaints the control after resize.
        /// </summary>
        private void TemporyPanelInscreaseSize_ChangeRowHeight_SizeChanged(object sender, EventArgs e) { ((Control)sender).Invalidate(); }

        /// <summary>
        /// Paints a gradient background of a panel.
        /// </summary>
        void TemporyPanelInscreaseRemark_Report_Title_Paint(object sender, PaintEventArgs e)
        {
            // Fills the logo panel with a vertical gradient from WhiteSmoke to Gainsboro.
            Panel panelTmp = (Panel)(sender);
            // The rectangle leaves out the last pixel column and row.
            Rectangle rectangleTmp = new Rectangle(0, 0, panelTmp.Width - 1, panelTmp.Height - 1);
            Brush gB = new System.Drawing.Drawing2D.LinearGradientBrush(rectangleTmp, Color.WhiteSmoke, Color.Gainsboro, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(gB, rectangleTmp);
        }

        #endregion

        /// <summary>
        /// Holds the measurements list used to order the filter tree.
        /// </summary>
        private sealed partial class RevisionDataCapture
        {
            /// <summary>
            /// Set by PrepareTreeViewFilter just before its keys are ordered with GetOrderKey.
            /// </summary>
            public SortedList<string, object[]> Data;
        }

        /// <summary>
        /// Version entry.
        /// </summary>
        public class VerEntry : IComparable
        {
            /// <summary>
            /// Version index (changes number).
            /// </summary>
            public int index;
            /// <summary>
            /// Version name.
            /// </summary>
            public string name;
            /// <summary>
            /// Ctor of version entry.
            /// </summary>
            /// <param name="_index">Index.</param>
            /// <param name="_name">Name.</param>
            public VerEntry(int _index, string _name)
            {
                // The name may be empty; ToString then shows the index alone.
                index = _index;
                name = _name;
            }
            /// <summary>
            /// Show as index + name.
            /// </summary>
            /// <returns>Index + name.</returns>
            public override string ToString()
            {
                // Shows "3" for an empty name and "3 - final" for a named one.
                if (name.Equals(string.Empty))
                    return index.ToString();
                else
                    return index.ToString() + " - " + name;
            }
            /// <summary>
            /// Force equals only by index.
            /// </summary>
            /// <param name="obj">The object to compare with the current object.</param>
            /// <returns>True if object and current object have the same index.</returns>
            public override bool Equals(object obj)
            {
                // Only the index is compared, so VerEntry(3, "") equals VerEntry(3, "final");
                // LoadProject and RenameVersionEntry depend on this to find listed entries.
                if (obj.GetType().Equals(typeof(VerEntry)))
                    return this.index == ((VerEntry)obj).index;
                else
                    return false;
            }
            /// <summary>
            /// Returns the hash code for this instance.
            /// </summary>
            /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
            /// <summary>
            /// Compares the current object with another object of the same type by index.
            /// </summary>
            /// <param name="obj">An object to compare with this object.</param>
            /// <returns>A value that indicates the relative order of the objects being compared.</returns>
            public int CompareTo(object obj)
            {
                // Orders entries by index, so a SortedList keyed by VerEntry lists versions in
                // ascending index order and finds keys regardless of name.
                return index.CompareTo(((VerEntry)obj).index);
            }
        }

        /// <summary>
        /// Defines the type of files available for produce as template balloon.
        /// </summary>
        public enum FileFormat : int
        {
            /// <summary>
            /// PDF file format
            /// </summary>
            Pdf = 0,
            /// <summary>
            /// Drawings file format
            /// </summary>
            DRW = 1,
        }

        /// <summary>
        /// container (vector) of project data members
        /// </summary>
        public struct projData
        {
            /// <summary>
            /// Revision name shown in the revision combo; AddNewRevisionDrwRevisionNameToParentData
            /// and the revision handler match entries by this name.
            /// </summary>
            public string drwRevName;

            /// <summary>
            /// Each version's int value; RenameVersionEntry keeps the value when it replaces a
            /// version's key.
            /// </summary>
            public SortedList<VerEntry, int> ver_reportAmount;
        }
    }
}
