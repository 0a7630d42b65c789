/*
 * Provides a borderless, scrolling settings panel whose check boxes, text boxes and seconds
 * spinner start from the values passed to the constructor and whose public getters read the
 * controls' current state back to the caller. The constructor first builds the controls, then
 * localizes their captions through SettingsDB.Resources with IGManager.Culture, then applies the
 * incoming values. The event handlers keep the two template-name boxes mutually exclusive, require
 * a non-blank custom name, enable the output text boxes only while the drawing-location box is
 * checked, and resize the inner table with its panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelmeNix.Settings.Setting_Group_Forms
{
	public class PropertiesForm : Form
	{
		/// <summary>
		/// Shared by Change_Radio_State and Change_Radio_State2 so that the CheckedChanged raised
		/// by one handler's own assignment is absorbed by the other handler.
		/// </summary>
		private bool updatingPairedBox;

		/// <summary>
		/// Never assigned in this class, so Dispose skips it and only base disposal runs.
		/// </summary>
		private IContainer components = null;

		private CheckBox selectGraphicsInDRWCheckBox;

		private CheckBox dispalyDimensionTooltipCheckBox;

		private TableLayoutPanel tableLayoutPanel4;

		private GroupBox insertGroupBox;

		private GroupBox tooltipGroupBox;

		private TableLayoutPanel tableLayoutPanel2;

		private CheckBox zoom2SelectWhenClickOnRowCheck;

		private CheckBox showFormLimitsWarningDialogCheckBox;

		private TableLayoutPanel tableLayoutPanel3;

		private GroupBox returnBehaviorGroupBox;

		private TableLayoutPanel tableLayoutPanel5;

		private CheckBox balloonDatumTagCheckBox;

		private CheckBox autoAnalyzeCheckBox;

		private CheckBox autoInsterCheckBox;

		private TableLayoutPanel tableLayoutPanel1;

		private GroupBox templateGroupBox;

		private CheckBox customFstName;

		private CheckBox defaultFstName;

		private TableLayoutPanel tableLayoutPanel6;

		private TextBox customFstName_textBox;

		private GroupBox output_GroupBox;

		private TableLayoutPanel tableLayoutPanel7;

		private Label label3;

		private CheckBox produceOutputIntoExternalDirectoyWithDifferentNameCheckBox;

		private CheckBox produceOutputIntoRelatedDrwLocationCheckbox;

		private Label label2;

		private TextBox prefix_TextBox;

		private TextBox extDirPath_TextBox;

		private Panel Panel1;

		private CheckBox _ezEntriesLocationCheckBox;

		private NumericUpDown _numberOfSecWait;

		private Label _SecsTooltip;

		/// <summary>
		/// These getters read the controls live and are not cached, so they return whatever the
		/// user has set at the moment the caller reads them.
		/// </summary>
		public bool ActivateItemReselection => this.selectGraphicsInDRWCheckBox.Checked;

		public bool AutoAnalyze => this.autoAnalyzeCheckBox.Checked;

		public bool AutoInsert => this.autoInsterCheckBox.Checked;

		public bool ShowDimToolTip => this.dispalyDimensionTooltipCheckBox.Checked;

		public bool Zoom2Select => this.zoom2SelectWhenClickOnRowCheck.Checked;

		public bool ShowLimitMsgs => this.showFormLimitsWarningDialogCheckBox.Checked;

		public bool UseDefaultFstTemplateName => this.defaultFstName.Checked;

		/// <summary>
		/// Yields the text only when the custom box is chosen and an empty string otherwise, so the
		/// "&lt;Default if blank&gt;" placeholder written by the constructor is never returned as a
		/// name.
		/// </summary>
		public string CustomFstTemplateName
		{
			get
			{
				if (!this.UseDefaultFstTemplateName)
				{
					return this.customFstName_textBox.Text;
				}
				return string.Empty;
			}
		}

		public bool ProduceOutputIntoExternalFileDir => this.produceOutputIntoExternalDirectoyWithDifferentNameCheckBox.Checked;

		public bool ProduceOutputIntoDirInOriginalDrwLocation => this.produceOutputIntoRelatedDrwLocationCheckbox.Checked;

		public string OutputDirName => this.extDirPath_TextBox.Text;

		public string BalloonedDrawingPrefix => this.prefix_TextBox.Text;

		public bool AutoBalloonDatumTags => this.balloonDatumTagCheckBox.Checked;

		/// <summary>
		/// The spinner keeps no decimals, so the conversion only turns the decimal into an int,
		/// giving whole seconds from 0 up to the 5000 maximum set in InitializeComponent.
		/// </summary>
		public int TimeToWaitBetweenRevision => Convert.ToInt32(this._numberOfSecWait.Value);

		public bool UseLocations => this._ezEntriesLocationCheckBox.Checked;

		public PropertiesForm(bool autoInsert, bool autoAnalyze, bool showDimToolTip, bool zoom2Select, bool showLimitMsgs, bool selectInDrw, bool useDefaultTemplateName, string customTemplateName, bool balDatumTag, bool outputToExternalFileDir, bool outputToDirInDrwOrginalLocation, string output_DirName, string ballDrwPrefix, int waitBetweenRev, bool useLocations)
		{
			// Must come first, because every control used below is created there.
			this.InitializeComponent();
			this.insertGroupBox.Text = SettingsDB.Resources.GetString("Properties_InsertGroupBox", IGManager.Culture);
			this.autoInsterCheckBox.Text = SettingsDB.Resources.GetString("Properties_AutoinsertCheckbox", IGManager.Culture);
			this.autoAnalyzeCheckBox.Text = SettingsDB.Resources.GetString("Properties_AutoAnalyzeCheckbox", IGManager.Culture);
			this.returnBehaviorGroupBox.Text = SettingsDB.Resources.GetString("Properties_ReturnBehaviorGroupbox", IGManager.Culture);
			this.dispalyDimensionTooltipCheckBox.Text = SettingsDB.Resources.GetString("Properties_DisplayItemTooltip", IGManager.Culture);
			this.zoom2SelectWhenClickOnRowCheck.Text = SettingsDB.Resources.GetString("Properties_ZoomWhenSelect", IGManager.Culture);
			this._SecsTooltip.Text = SettingsDB.Resources.GetString("Properties_WaitBetweenRevSecTooltip", IGManager.Culture);
			this.selectGraphicsInDRWCheckBox.Text = SettingsDB.Resources.GetString("Properties_ActivateRowSelection", IGManager.Culture);
			this.tooltipGroupBox.Text = SettingsDB.Resources.GetString("Properties_TooltipGroup", IGManager.Culture);
			this._ezEntriesLocationCheckBox.Text = SettingsDB.Resources.GetString(StringResolver.DecodeString(-1831829086), IGManager.Culture);
			this.templateGroupBox.Text = SettingsDB.Resources.GetString("Properties_TemplateGroup", IGManager.Culture);
			this.showFormLimitsWarningDialogCheckBox.Text = SettingsDB.Resources.GetString("Properties_ShowLimitsInDrw", IGManager.Culture);
			this.defaultFstName.Text = SettingsDB.Resources.GetString("Properties_DefaultName", IGManager.Culture);
			this.customFstName.Text = SettingsDB.Resources.GetString("Properties_CutomName", IGManager.Culture);
			this.output_GroupBox.Text = SettingsDB.Resources.GetString("Properties_OutputGroup", IGManager.Culture);
			this.produceOutputIntoRelatedDrwLocationCheckbox.Text = SettingsDB.Resources.GetString("Properties_CreateOutputDrawingDir", IGManager.Culture);
			this.produceOutputIntoExternalDirectoyWithDifferentNameCheckBox.Text = SettingsDB.Resources.GetString("Properties_ExternalDir", IGManager.Culture);
			this.label2.Text = SettingsDB.Resources.GetString("Properties_DirNameLabel", IGManager.Culture);
			this.label3.Text = SettingsDB.Resources.GetString("Properties_PrefixLabel", IGManager.Culture);
			this.balloonDatumTagCheckBox.Text = SettingsDB.Resources.GetString("Properties_BallonDatumTag", IGManager.Culture);
			this.autoInsterCheckBox.Checked = autoInsert;
			this.autoAnalyzeCheckBox.Checked = autoAnalyze;
			this._ezEntriesLocationCheckBox.Checked = useLocations;
			this.dispalyDimensionTooltipCheckBox.Checked = showDimToolTip;
			this.zoom2SelectWhenClickOnRowCheck.Checked = zoom2Select;
			this.showFormLimitsWarningDialogCheckBox.Checked = showLimitMsgs;
			this.selectGraphicsInDRWCheckBox.Checked = selectInDrw;
			this.balloonDatumTagCheckBox.Checked = balDatumTag;
			// Trace for a custom name: checking customFstName raises Change_Radio_State2, which
			// sets the flag and clears defaultFstName. That raises Change_Radio_State, which only
			// resets the flag. Control then returns to Change_Radio_State2, which enables the text
			// box.
			if (useDefaultTemplateName)
			{
				this.defaultFstName.Checked = true;
				// Fills the box so that it is not blank if the user later switches to a custom
				// name, since Validating rejects blank text.
				this.customFstName_textBox.Text = "<Default if blank>";
			}
			else
			{
				this.customFstName.Checked = true;
				this.customFstName_textBox.Text = customTemplateName;
			}
			this.produceOutputIntoExternalDirectoyWithDifferentNameCheckBox.Checked = outputToExternalFileDir;
			this.produceOutputIntoRelatedDrwLocationCheckbox.Checked = outputToDirInDrwOrginalLocation;
			this.extDirPath_TextBox.Text = output_DirName;
			this.prefix_TextBox.Text = ballDrwPrefix;
			// CheckedChanged fires only when the value actually changes, so the enabled state is
			// synced here directly; a false argument would leave Enable_UI_By_ChB unraised.
			this.prefix_TextBox.Enabled = this.produceOutputIntoRelatedDrwLocationCheckbox.Checked;
			this.extDirPath_TextBox.Enabled = this.produceOutputIntoRelatedDrwLocationCheckbox.Checked;
			// NumericUpDown throws ArgumentOutOfRangeException for values outside its range, so
			// waitBetweenRev must lie between 0 and 5000.
			this._numberOfSecWait.Value = waitBetweenRev;
		}

		/// <summary>
		/// Pairs with Change_Radio_State2 so the two check boxes act as radio buttons. Setting the
		/// other box raises its CheckedChanged, and updatingPairedBox tells that nested call to clear
		/// the flag and return instead of flipping this box back.
		/// </summary>
		private void Change_Radio_State(object sender, EventArgs e)
		{
			if (this.updatingPairedBox)
			{
				this.updatingPairedBox = false;
				return;
			}
			this.updatingPairedBox = true;
			this.customFstName.Checked = !this.defaultFstName.Checked;
		}

		/// <summary>
		/// Also keeps the custom-name text box editable only while the custom option is checked,
		/// including on the nested call where the flag is just cleared.
		/// </summary>
		private void Change_Radio_State2(object sender, EventArgs e)
		{
			if (this.updatingPairedBox)
			{
				this.updatingPairedBox = false;
			}
			else
			{
				this.updatingPairedBox = true;
				this.defaultFstName.Checked = !this.customFstName.Checked;
			}
			this.customFstName_textBox.Enabled = this.customFstName.Checked;
		}

		private void customFstName_textBox_Validating(object sender, CancelEventArgs e)
		{
			// Whitespace-only text counts as empty. Cancelling keeps focus in the box until the
			// user supplies a name.
			e.Cancel = this.customFstName_textBox.Text.Trim().Equals(string.Empty);
			if (e.Cancel)
			{
				MessageBox.Show(SettingsDB.Resources.GetString("Properties_EmptyDefaultTemplateName", IGManager.Culture));
			}
		}

		private void Panel1_SizeChanged(object sender, EventArgs e)
		{
			// Keeps the auto-sized table 30 pixels narrower than the scrolling panel, so a
			// 339-wide panel gives a 309-wide table.
			this.tableLayoutPanel4.Width = this.Panel1.Width - 30;
		}

		/// <summary>
		/// Both the prefix and directory-name boxes follow only the drawing-location check box.
		/// </summary>
		private void Enable_UI_By_ChB(object sender, EventArgs e)
		{
			this.prefix_TextBox.Enabled = this.produceOutputIntoRelatedDrwLocationCheckbox.Checked;
			this.extDirPath_TextBox.Enabled = this.produceOutputIntoRelatedDrwLocationCheckbox.Checked;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the nested layout: five group boxes stacked in one fixed-size table inside an
		/// auto-scrolling panel. It wires the handlers and starts with the default-name box checked
		/// and the custom-name box disabled. The layout is suspended while the controls are
		/// configured and resumed child-first at the end.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.autoInsterCheckBox = new CheckBox();
			this.autoAnalyzeCheckBox = new CheckBox();
			this.balloonDatumTagCheckBox = new CheckBox();
			this.insertGroupBox = new GroupBox();
			this.returnBehaviorGroupBox = new GroupBox();
			this.tableLayoutPanel5 = new TableLayoutPanel();
			this.selectGraphicsInDRWCheckBox = new CheckBox();
			this.dispalyDimensionTooltipCheckBox = new CheckBox();
			this.zoom2SelectWhenClickOnRowCheck = new CheckBox();
			this.tableLayoutPanel4 = new TableLayoutPanel();
			this.tooltipGroupBox = new GroupBox();
			this.tableLayoutPanel3 = new TableLayoutPanel();
			this.tableLayoutPanel2 = new TableLayoutPanel();
			this._numberOfSecWait = new NumericUpDown();
			this._SecsTooltip = new Label();
			this.showFormLimitsWarningDialogCheckBox = new CheckBox();
			this.templateGroupBox = new GroupBox();
			this.tableLayoutPanel6 = new TableLayoutPanel();
			this.defaultFstName = new CheckBox();
			this.customFstName_textBox = new TextBox();
			this.customFstName = new CheckBox();
			this.output_GroupBox = new GroupBox();
			this.tableLayoutPanel7 = new TableLayoutPanel();
			this.produceOutputIntoRelatedDrwLocationCheckbox = new CheckBox();
			this.produceOutputIntoExternalDirectoyWithDifferentNameCheckBox = new CheckBox();
			this.prefix_TextBox = new TextBox();
			this.extDirPath_TextBox = new TextBox();
			this.label3 = new Label();
			this.label2 = new Label();
			this.Panel1 = new Panel();
			this._ezEntriesLocationCheckBox = new CheckBox();
			this.tableLayoutPanel1.SuspendLayout();
			this.insertGroupBox.SuspendLayout();
			this.returnBehaviorGroupBox.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.tooltipGroupBox.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this._numberOfSecWait.BeginInit();
			this.templateGroupBox.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			this.output_GroupBox.SuspendLayout();
			this.tableLayoutPanel7.SuspendLayout();
			this.Panel1.SuspendLayout();
			base.SuspendLayout();
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel1.Controls.Add(this.autoInsterCheckBox, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.autoAnalyzeCheckBox, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.balloonDatumTagCheckBox, 0, 2);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(327, 75);
			this.tableLayoutPanel1.TabIndex = 0;
			this.autoInsterCheckBox.AutoSize = true;
			this.autoInsterCheckBox.Location = new System.Drawing.Point(3, 3);
			this.autoInsterCheckBox.Name = "autoInsterCheckBox";
			this.autoInsterCheckBox.Size = new System.Drawing.Size(202, 17);
			this.autoInsterCheckBox.TabIndex = 0;
			this.autoInsterCheckBox.Text = "Automatic Route and Insert, each PN";
			this.autoInsterCheckBox.TextAlign = ContentAlignment.MiddleCenter;
			this.autoInsterCheckBox.UseVisualStyleBackColor = true;
			this.autoAnalyzeCheckBox.AutoSize = true;
			this.autoAnalyzeCheckBox.Location = new System.Drawing.Point(3, 28);
			this.autoAnalyzeCheckBox.Name = "autoAnalyzeCheckBox";
			this.autoAnalyzeCheckBox.Size = new System.Drawing.Size(246, 17);
			this.autoAnalyzeCheckBox.TabIndex = 1;
			this.autoAnalyzeCheckBox.Text = "Automatic analyze, drawing area confirmed";
			this.autoAnalyzeCheckBox.TextAlign = ContentAlignment.MiddleCenter;
			this.autoAnalyzeCheckBox.UseVisualStyleBackColor = true;
			this.balloonDatumTagCheckBox.AutoSize = true;
			this.balloonDatumTagCheckBox.Dock = DockStyle.Fill;
			this.balloonDatumTagCheckBox.Location = new System.Drawing.Point(3, 53);
			this.balloonDatumTagCheckBox.Name = "checkBox1";
			this.balloonDatumTagCheckBox.Size = new System.Drawing.Size(321, 19);
			this.balloonDatumTagCheckBox.TabIndex = 2;
			this.balloonDatumTagCheckBox.Text = "checkBox1";
			this.balloonDatumTagCheckBox.UseVisualStyleBackColor = true;
			this.insertGroupBox.Controls.Add(this.tableLayoutPanel1);
			this.insertGroupBox.Dock = DockStyle.Fill;
			this.insertGroupBox.Location = new System.Drawing.Point(3, 3);
			this.insertGroupBox.Name = "insertGroupBox";
			this.insertGroupBox.Size = new System.Drawing.Size(333, 94);
			this.insertGroupBox.TabIndex = 1;
			this.insertGroupBox.TabStop = false;
			this.insertGroupBox.Text = "Insert";
			this.returnBehaviorGroupBox.Controls.Add(this.tableLayoutPanel5);
			this.returnBehaviorGroupBox.Dock = DockStyle.Fill;
			this.returnBehaviorGroupBox.Location = new System.Drawing.Point(3, 103);
			this.returnBehaviorGroupBox.Name = "returnBehaviorGroupBox";
			this.returnBehaviorGroupBox.Size = new System.Drawing.Size(333, 94);
			this.returnBehaviorGroupBox.TabIndex = 2;
			this.returnBehaviorGroupBox.TabStop = false;
			this.returnBehaviorGroupBox.Text = "Return Balloon balance behavoir to prerious when";
			this.tableLayoutPanel5.ColumnCount = 1;
			this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel5.Controls.Add(this.selectGraphicsInDRWCheckBox, 0, 2);
			this.tableLayoutPanel5.Controls.Add(this.dispalyDimensionTooltipCheckBox, 0, 0);
			this.tableLayoutPanel5.Controls.Add(this.zoom2SelectWhenClickOnRowCheck, 0, 1);
			this.tableLayoutPanel5.Dock = DockStyle.Fill;
			this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this.tableLayoutPanel5.RowCount = 3;
			this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
			this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
			this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
			this.tableLayoutPanel5.Size = new System.Drawing.Size(327, 75);
			this.tableLayoutPanel5.TabIndex = 1;
			this.selectGraphicsInDRWCheckBox.AutoSize = true;
			this.selectGraphicsInDRWCheckBox.Location = new System.Drawing.Point(3, 53);
			this.selectGraphicsInDRWCheckBox.Name = "checkBox1";
			this.selectGraphicsInDRWCheckBox.Size = new System.Drawing.Size(105, 17);
			this.selectGraphicsInDRWCheckBox.TabIndex = 6;
			this.selectGraphicsInDRWCheckBox.Text = "checkBox1";
			this.selectGraphicsInDRWCheckBox.UseVisualStyleBackColor = true;
			this.dispalyDimensionTooltipCheckBox.AutoSize = true;
			this.dispalyDimensionTooltipCheckBox.Location = new System.Drawing.Point(3, 3);
			this.dispalyDimensionTooltipCheckBox.Name = "dispalyDimensionTooltipCheckBox";
			this.dispalyDimensionTooltipCheckBox.Size = new System.Drawing.Size(140, 17);
			this.dispalyDimensionTooltipCheckBox.TabIndex = 0;
			this.dispalyDimensionTooltipCheckBox.Text = "Display Item tool tip in DRW";
			this.dispalyDimensionTooltipCheckBox.TextAlign = ContentAlignment.MiddleCenter;
			this.dispalyDimensionTooltipCheckBox.UseVisualStyleBackColor = true;
			this.zoom2SelectWhenClickOnRowCheck.AutoSize = true;
			this.zoom2SelectWhenClickOnRowCheck.Location = new System.Drawing.Point(3, 28);
			this.zoom2SelectWhenClickOnRowCheck.Name = "zoom2SelectWhenClickOnRowCheck";
			this.zoom2SelectWhenClickOnRowCheck.Size = new System.Drawing.Size(179, 17);
			this.zoom2SelectWhenClickOnRowCheck.TabIndex = 1;
			this.zoom2SelectWhenClickOnRowCheck.Text = "Pan to start Item when selected";
			this.zoom2SelectWhenClickOnRowCheck.TextAlign = ContentAlignment.MiddleCenter;
			this.zoom2SelectWhenClickOnRowCheck.UseVisualStyleBackColor = true;
			this.tableLayoutPanel4.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.tableLayoutPanel4.AutoSize = true;
			this.tableLayoutPanel4.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel4.ColumnCount = 1;
			this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 339f));
			this.tableLayoutPanel4.Controls.Add(this.insertGroupBox, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.returnBehaviorGroupBox, 0, 1);
			this.tableLayoutPanel4.Controls.Add(this.tooltipGroupBox, 0, 2);
			this.tableLayoutPanel4.Controls.Add(this.templateGroupBox, 0, 3);
			this.tableLayoutPanel4.Controls.Add(this.output_GroupBox, 0, 4);
			this.tableLayoutPanel4.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
			this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel4.Name = "TableLayout_AllUi";
			this.tableLayoutPanel4.RowCount = 5;
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 100f));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 100f));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 100f));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 80f));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 125f));
			this.tableLayoutPanel4.Size = new System.Drawing.Size(339, 505);
			this.tableLayoutPanel4.TabIndex = 3;
			this.tooltipGroupBox.Controls.Add(this.tableLayoutPanel3);
			this.tooltipGroupBox.Dock = DockStyle.Fill;
			this.tooltipGroupBox.Location = new System.Drawing.Point(3, 203);
			this.tooltipGroupBox.Name = "ToolTipGroupBox";
			this.tooltipGroupBox.Size = new System.Drawing.Size(333, 94);
			this.tooltipGroupBox.TabIndex = 4;
			this.tooltipGroupBox.TabStop = false;
			this.tooltipGroupBox.Text = "PDF Ext file Properties";
			this.tableLayoutPanel3.ColumnCount = 1;
			this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel3.Controls.Add(this._ezEntriesLocationCheckBox, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel2, 0, 2);
			this.tableLayoutPanel3.Controls.Add(this.showFormLimitsWarningDialogCheckBox, 0, 1);
			this.tableLayoutPanel3.Dock = DockStyle.Fill;
			this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel3.Name = "tableLayoutPanel4";
			this.tableLayoutPanel3.RowCount = 3;
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutPanel3.Size = new System.Drawing.Size(327, 75);
			this.tableLayoutPanel3.TabIndex = 2;
			this.tableLayoutPanel2.ColumnCount = 2;
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90f));
			this.tableLayoutPanel2.Controls.Add(this._numberOfSecWait, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this._SecsTooltip, 0, 0);
			this.tableLayoutPanel2.Dock = DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 50);
			this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel6";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(327, 25);
			this.tableLayoutPanel2.TabIndex = 2;
			this._numberOfSecWait.Dock = DockStyle.Fill;
			this._numberOfSecWait.Location = new System.Drawing.Point(240, 3);
			NumericUpDown numericUpDown = this._numberOfSecWait;
			int[] array = new int[4];
			array[0] = 5000;
			numericUpDown.Maximum = new decimal(array);
			this._numberOfSecWait.Name = "Sec_Wait_numericUpDown";
			this._numberOfSecWait.Size = new System.Drawing.Size(84, 20);
			this._numberOfSecWait.TabIndex = 0;
			this._SecsTooltip.AutoSize = true;
			this._SecsTooltip.Dock = DockStyle.Fill;
			this._SecsTooltip.Location = new System.Drawing.Point(3, 0);
			this._SecsTooltip.Name = "label1";
			this._SecsTooltip.Size = new System.Drawing.Size(231, 25);
			this._SecsTooltip.TabIndex = 1;
			this._SecsTooltip.Text = "Wait Between Rev events in Seconds";
			this._SecsTooltip.TextAlign = ContentAlignment.MiddleLeft;
			this.showFormLimitsWarningDialogCheckBox.AutoSize = true;
			this.showFormLimitsWarningDialogCheckBox.Location = new System.Drawing.Point(3, 28);
			this.showFormLimitsWarningDialogCheckBox.Name = "checkBox4";
			this.showFormLimitsWarningDialogCheckBox.Size = new System.Drawing.Size(104, 17);
			this.showFormLimitsWarningDialogCheckBox.TabIndex = 0;
			this.showFormLimitsWarningDialogCheckBox.Text = "checkBox1";
			this.showFormLimitsWarningDialogCheckBox.TextAlign = ContentAlignment.MiddleCenter;
			this.showFormLimitsWarningDialogCheckBox.UseVisualStyleBackColor = true;
			this.templateGroupBox.Controls.Add(this.tableLayoutPanel6);
			this.templateGroupBox.Dock = DockStyle.Fill;
			this.templateGroupBox.Location = new System.Drawing.Point(3, 303);
			this.templateGroupBox.Name = "FST_Naming_GroupBox";
			this.templateGroupBox.Size = new System.Drawing.Size(333, 74);
			this.templateGroupBox.TabIndex = 5;
			this.templateGroupBox.TabStop = false;
			this.templateGroupBox.Text = "FST_Naming_GroupBox";
			this.tableLayoutPanel6.ColumnCount = 2;
			this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
			this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel6.Controls.Add(this.defaultFstName, 0, 0);
			this.tableLayoutPanel6.Controls.Add(this.customFstName_textBox, 1, 1);
			this.tableLayoutPanel6.Controls.Add(this.customFstName, 0, 1);
			this.tableLayoutPanel6.Dock = DockStyle.Fill;
			this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel6.Name = "tableLayoutPanel8";
			this.tableLayoutPanel6.RowCount = 2;
			this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
			this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
			this.tableLayoutPanel6.Size = new System.Drawing.Size(327, 55);
			this.tableLayoutPanel6.TabIndex = 3;
			this.defaultFstName.AutoSize = true;
			this.defaultFstName.Checked = true;
			this.defaultFstName.CheckState = CheckState.Checked;
			this.defaultFstName.Location = new System.Drawing.Point(3, 3);
			this.defaultFstName.Name = "Default_Name_Radio";
			this.defaultFstName.Size = new System.Drawing.Size(94, 17);
			this.defaultFstName.TabIndex = 0;
			this.defaultFstName.Text = "Default_Name_Radio";
			this.defaultFstName.UseVisualStyleBackColor = true;
			this.defaultFstName.CheckedChanged += new EventHandler(Change_Radio_State);
			this.customFstName_textBox.Enabled = false;
			this.customFstName_textBox.Location = new System.Drawing.Point(103, 28);
			this.customFstName_textBox.Name = "Custom_Name_textBox";
			this.customFstName_textBox.Size = new System.Drawing.Size(168, 20);
			this.customFstName_textBox.TabIndex = 2;
			this.customFstName_textBox.Validating += new CancelEventHandler(customFstName_textBox_Validating);
			this.customFstName.AutoSize = true;
			this.customFstName.Location = new System.Drawing.Point(3, 28);
			this.customFstName.Name = "Custom_Name_Radio";
			this.customFstName.Size = new System.Drawing.Size(94, 17);
			this.customFstName.TabIndex = 1;
			this.customFstName.Text = "Custom_Name_Radio";
			this.customFstName.UseVisualStyleBackColor = true;
			this.customFstName.CheckedChanged += new EventHandler(Change_Radio_State2);
			this.output_GroupBox.Controls.Add(this.tableLayoutPanel7);
			this.output_GroupBox.Dock = DockStyle.Fill;
			this.output_GroupBox.Location = new System.Drawing.Point(3, 383);
			this.output_GroupBox.Name = "OutputOptions_GroupBox";
			this.output_GroupBox.Size = new System.Drawing.Size(333, 119);
			this.output_GroupBox.TabIndex = 6;
			this.output_GroupBox.TabStop = false;
			this.output_GroupBox.Text = "OutputOptions_GroupBox";
			this.tableLayoutPanel7.ColumnCount = 2;
			this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180f));
			this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel7.Controls.Add(this.produceOutputIntoRelatedDrwLocationCheckbox, 0, 1);
			this.tableLayoutPanel7.Controls.Add(this.produceOutputIntoExternalDirectoyWithDifferentNameCheckBox, 0, 0);
			this.tableLayoutPanel7.Controls.Add(this.prefix_TextBox, 1, 3);
			this.tableLayoutPanel7.Controls.Add(this.extDirPath_TextBox, 1, 2);
			this.tableLayoutPanel7.Controls.Add(this.label3, 0, 3);
			this.tableLayoutPanel7.Controls.Add(this.label2, 0, 2);
			this.tableLayoutPanel7.Dock = DockStyle.Fill;
			this.tableLayoutPanel7.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel7.Name = "tableLayoutPanel9";
			this.tableLayoutPanel7.RowCount = 4;
			this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
			this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
			this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
			this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
			this.tableLayoutPanel7.Size = new System.Drawing.Size(327, 100);
			this.tableLayoutPanel7.TabIndex = 0;
			this.produceOutputIntoRelatedDrwLocationCheckbox.AutoSize = true;
			this.tableLayoutPanel7.SetColumnSpan(this.produceOutputIntoRelatedDrwLocationCheckbox, 2);
			this.produceOutputIntoRelatedDrwLocationCheckbox.Dock = DockStyle.Fill;
			this.produceOutputIntoRelatedDrwLocationCheckbox.Location = new System.Drawing.Point(3, 28);
			this.produceOutputIntoRelatedDrwLocationCheckbox.Name = "produceOutputIntoRelatedDrwLocationCheckbox";
			this.produceOutputIntoRelatedDrwLocationCheckbox.Size = new System.Drawing.Size(321, 19);
			this.produceOutputIntoRelatedDrwLocationCheckbox.TabIndex = 0;
			this.produceOutputIntoRelatedDrwLocationCheckbox.Text = "produceOutputIntoRelatedDrwLocationCheckbox";
			this.produceOutputIntoRelatedDrwLocationCheckbox.UseVisualStyleBackColor = true;
			this.produceOutputIntoRelatedDrwLocationCheckbox.CheckedChanged += new EventHandler(Enable_UI_By_ChB);
			this.produceOutputIntoExternalDirectoyWithDifferentNameCheckBox.AutoSize = true;
			this.tableLayoutPanel7.SetColumnSpan(this.produceOutputIntoExternalDirectoyWithDifferentNameCheckBox, 2);
			this.produceOutputIntoExternalDirectoyWithDifferentNameCheckBox.Dock = DockStyle.Fill;
			this.produceOutputIntoExternalDirectoyWithDifferentNameCheckBox.Location = new System.Drawing.Point(3, 3);
			this.produceOutputIntoExternalDirectoyWithDifferentNameCheckBox.Name = "produceOutputIntoExternalDirectoyWithDifferentNameCheckBox";
			this.produceOutputIntoExternalDirectoyWithDifferentNameCheckBox.Size = new System.Drawing.Size(321, 19);
			this.produceOutputIntoExternalDirectoyWithDifferentNameCheckBox.TabIndex = 1;
			this.produceOutputIntoExternalDirectoyWithDifferentNameCheckBox.Text = "produceOutputIntoExternalDirectoyWithDifferentNameCheckBox";
			this.produceOutputIntoExternalDirectoyWithDifferentNameCheckBox.UseVisualStyleBackColor = true;
			this.prefix_TextBox.Location = new System.Drawing.Point(183, 78);
			this.prefix_TextBox.Name = "Prefix_textBox";
			this.prefix_TextBox.Size = new System.Drawing.Size(87, 20);
			this.prefix_TextBox.TabIndex = 5;
			this.extDirPath_TextBox.Location = new System.Drawing.Point(183, 53);
			this.extDirPath_TextBox.Name = "Dir_Name_Container";
			this.extDirPath_TextBox.Size = new System.Drawing.Size(87, 20);
			this.extDirPath_TextBox.TabIndex = 4;
			this.label3.AutoSize = true;
			this.label3.Dock = DockStyle.Fill;
			this.label3.Location = new System.Drawing.Point(20, 75);
			this.label3.Margin = new System.Windows.Forms.Padding(20, 0, 3, 0);
			this.label3.Name = "Prefix";
			this.label3.Size = new System.Drawing.Size(157, 25);
			this.label3.TabIndex = 3;
			this.label3.Text = "Prefix";
			this.label3.TextAlign = ContentAlignment.MiddleLeft;
			this.label2.AutoSize = true;
			this.label2.Dock = DockStyle.Fill;
			this.label2.Location = new System.Drawing.Point(20, 50);
			this.label2.Margin = new System.Windows.Forms.Padding(20, 0, 3, 0);
			this.label2.Name = "label_Dir_Name";
			this.label2.Size = new System.Drawing.Size(157, 25);
			this.label2.TabIndex = 2;
			this.label2.Text = "label_Dir_Name";
			this.label2.TextAlign = ContentAlignment.MiddleLeft;
			this.Panel1.AutoScroll = true;
			this.Panel1.Controls.Add(this.tableLayoutPanel4);
			this.Panel1.Dock = DockStyle.Fill;
			this.Panel1.Location = new System.Drawing.Point(0, 0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(339, 487);
			this.Panel1.TabIndex = 4;
			this.Panel1.SizeChanged += new EventHandler(Panel1_SizeChanged);
			this._ezEntriesLocationCheckBox.AutoSize = true;
			this._ezEntriesLocationCheckBox.Location = new System.Drawing.Point(3, 3);
			this._ezEntriesLocationCheckBox.Name = "UseLoc";
			this._ezEntriesLocationCheckBox.Size = new System.Drawing.Size(86, 17);
			this._ezEntriesLocationCheckBox.TabIndex = 3;
			this._ezEntriesLocationCheckBox.Text = "EZ My Loc";
			this._ezEntriesLocationCheckBox.TextAlign = ContentAlignment.MiddleCenter;
			this._ezEntriesLocationCheckBox.UseVisualStyleBackColor = true;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.BackColor = System.Drawing.SystemColors.Control;
			base.ClientSize = new System.Drawing.Size(339, 487);
			base.ControlBox = false;
			base.Controls.Add(this.Panel1);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = "PropertiesForm";
			this.Text = "PropertiesForm";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.insertGroupBox.ResumeLayout(false);
			this.returnBehaviorGroupBox.ResumeLayout(false);
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel5.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tooltipGroupBox.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this._numberOfSecWait.EndInit();
			this.templateGroupBox.ResumeLayout(false);
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanel6.PerformLayout();
			this.output_GroupBox.ResumeLayout(false);
			this.tableLayoutPanel7.ResumeLayout(false);
			this.tableLayoutPanel7.PerformLayout();
			this.Panel1.ResumeLayout(false);
			this.Panel1.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
