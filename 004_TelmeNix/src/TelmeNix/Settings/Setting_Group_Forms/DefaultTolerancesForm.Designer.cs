	namespace TelmeNix.Settings.Setting_Group_Forms {
		partial class DefaultTolerancesForm {
			/// <summary>
			/// Required designer variable.
			/// </summary>
			private System.ComponentModel.IContainer components = null;

			/// <summary>
			/// Clean up any resources being used.
			/// </summary>
			/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
			protected override void Dispose(bool disposing) {
				if ((disposing) && (components != null)) {
					components.Dispose();
				}
				base.Dispose(disposing);
			}

			#region Windows Form Designer generated code

			/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent() {
				this.components = new System.ComponentModel.Container();
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefaultTolerancesForm));
				this.mSplitContainer = new System.Windows.Forms.SplitContainer();
				this.mTableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
				this.mTreeView = new System.Windows.Forms.TreeView();
				this.mToolStrip1 = new System.Windows.Forms.ToolStrip();
				this.mAddButton = new System.Windows.Forms.ToolStripButton();
				this.mDeleteButton = new System.Windows.Forms.ToolStripButton();
				this.mRightTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
				this.mIdMatccherGroupBox = new System.Windows.Forms.GroupBox();
				this.mTableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
				this.mRangeRadioButton = new System.Windows.Forms.RadioButton();
				this.mPrecisionRadioButton = new System.Windows.Forms.RadioButton();
				this.mPrecisionGroupBox = new System.Windows.Forms.GroupBox();
				this.mRangeGroupBox = new System.Windows.Forms.GroupBox();
				this.mContextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
				this.mAddToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.mDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.mRenameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
				this.mTableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
				this.mToolStrip2 = new System.Windows.Forms.ToolStrip();
				this.mLabel = new System.Windows.Forms.ToolStripLabel();
				this.mComboBox = new System.Windows.Forms.ToolStripComboBox();
				this.mEditPanelsButton = new System.Windows.Forms.ToolStripButton();
				this.mPredicatePrecisionSettingPanel = new TelmeNix.Settings.Setting_Group_Forms.PrecisionPredicateTable();
				this.mPredicateRangeSettingPanel = new TelmeNix.Settings.Setting_Group_Forms.RangePredicateTable();
				this.mSplitContainer.Panel1.SuspendLayout();
				this.mSplitContainer.Panel2.SuspendLayout();
				this.mSplitContainer.SuspendLayout();
				this.mTableLayoutPanel1.SuspendLayout();
				this.mToolStrip1.SuspendLayout();
				this.mRightTableLayoutPanel.SuspendLayout();
				this.mIdMatccherGroupBox.SuspendLayout();
				this.mTableLayoutPanel3.SuspendLayout();
				this.mPrecisionGroupBox.SuspendLayout();
				this.mRangeGroupBox.SuspendLayout();
				this.mContextMenuStrip1.SuspendLayout();
				this.mTableLayoutPanel2.SuspendLayout();
				this.mToolStrip2.SuspendLayout();
				this.SuspendLayout();
				// 
				// mSplitContainer
				// 
				this.mSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
				this.mSplitContainer.Location = new System.Drawing.Point(0, 30);
				this.mSplitContainer.Margin = new System.Windows.Forms.Padding(0);
				this.mSplitContainer.Name = "mSplitContainer";
				// 
				// mSplitContainer.Panel1
				// 
				this.mSplitContainer.Panel1.Controls.Add(this.mTableLayoutPanel1);
				// 
				// mSplitContainer.Panel2
				// 
				this.mSplitContainer.Panel2.Controls.Add(this.mRightTableLayoutPanel);
				this.mSplitContainer.Size = new System.Drawing.Size(683, 454);
				this.mSplitContainer.SplitterDistance = 226;
				this.mSplitContainer.TabIndex = 2;
				// 
				// mTableLayoutPanel1
				// 
				this.mTableLayoutPanel1.ColumnCount = 1;
				this.mTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
				this.mTableLayoutPanel1.Controls.Add(this.mTreeView, 0, 1);
				this.mTableLayoutPanel1.Controls.Add(this.mToolStrip1, 0, 0);
				this.mTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
				this.mTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
				this.mTableLayoutPanel1.Name = "mTableLayoutPanel1";
				this.mTableLayoutPanel1.RowCount = 2;
				this.mTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
				this.mTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
				this.mTableLayoutPanel1.Size = new System.Drawing.Size(226, 454);
				this.mTableLayoutPanel1.TabIndex = 0;
				// 
				// mTreeView
				// 
				this.mTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
				this.mTreeView.HideSelection = false;
				this.mTreeView.LabelEdit = true;
				this.mTreeView.Location = new System.Drawing.Point(3, 28);
				this.mTreeView.Name = "mTreeView";
				this.mTreeView.Size = new System.Drawing.Size(220, 423);
				this.mTreeView.TabIndex = 0;
				this.mTreeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.mTreeView_AfterLabelEdit);
				this.mTreeView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mTreeView_MouseClick);
				this.mTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.mTreeView_AfterSelect);
				this.mTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.mTreeView_BeforeSelect);
				// 
				// mToolStrip1
				// 
				this.mToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
				this.mToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mAddButton,
            this.mDeleteButton});
				this.mToolStrip1.Location = new System.Drawing.Point(0, 0);
				this.mToolStrip1.Name = "mToolStrip1";
				this.mToolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
				this.mToolStrip1.Size = new System.Drawing.Size(226, 25);
				this.mToolStrip1.TabIndex = 1;
				this.mToolStrip1.Text = "toolStrip1";
				// 
				// mAddButton
				// 
				this.mAddButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
				this.mAddButton.Image = ((System.Drawing.Image)(resources.GetObject("mAddButton.Image")));
				this.mAddButton.ImageTransparentColor = System.Drawing.Color.Magenta;
				this.mAddButton.Name = "mAddButton";
				this.mAddButton.Size = new System.Drawing.Size(33, 22);
				this.mAddButton.Text = "+";
				this.mAddButton.Click += new System.EventHandler(this.mAddButton_Click);
				// 
				// mDeleteButton
				// 
				this.mDeleteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
				this.mDeleteButton.Image = ((System.Drawing.Image)(resources.GetObject("mDeleteButton.Image")));
				this.mDeleteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
				this.mDeleteButton.Name = "mDeleteButton";
				this.mDeleteButton.Size = new System.Drawing.Size(54, 22);
				this.mDeleteButton.Text = "Delete";
				this.mDeleteButton.Click += new System.EventHandler(this.mDeleteButton_Click);
				// 
				// mRightTableLayoutPanel
				// 
				this.mRightTableLayoutPanel.ColumnCount = 1;
				this.mRightTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
				this.mRightTableLayoutPanel.Controls.Add(this.mIdMatccherGroupBox, 0, 0);
				this.mRightTableLayoutPanel.Controls.Add(this.mPrecisionGroupBox, 0, 1);
				this.mRightTableLayoutPanel.Controls.Add(this.mRangeGroupBox, 0, 2);
				this.mRightTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
				this.mRightTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
				this.mRightTableLayoutPanel.Name = "mRightTableLayoutPanel";
				this.mRightTableLayoutPanel.RowCount = 3;
				this.mRightTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
				this.mRightTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
				this.mRightTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
				this.mRightTableLayoutPanel.Size = new System.Drawing.Size(453, 454);
				this.mRightTableLayoutPanel.TabIndex = 0;
				// 
				// mIdMatccherGroupBox
				// 
				this.mIdMatccherGroupBox.Controls.Add(this.mTableLayoutPanel3);
				this.mIdMatccherGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
				this.mIdMatccherGroupBox.Location = new System.Drawing.Point(3, 3);
				this.mIdMatccherGroupBox.Name = "mIdMatccherGroupBox";
				this.mIdMatccherGroupBox.Size = new System.Drawing.Size(447, 44);
				this.mIdMatccherGroupBox.TabIndex = 2;
				this.mIdMatccherGroupBox.TabStop = false;
				this.mIdMatccherGroupBox.Text = "共通の閾値判定クラス";
				// 
				// mTableLayoutPanel3
				// 
				this.mTableLayoutPanel3.ColumnCount = 2;
				this.mTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
				this.mTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
				this.mTableLayoutPanel3.Controls.Add(this.mRangeRadioButton, 1, 0);
				this.mTableLayoutPanel3.Controls.Add(this.mPrecisionRadioButton, 0, 0);
				this.mTableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
				this.mTableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
				this.mTableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
				this.mTableLayoutPanel3.Name = "mTableLayoutPanel3";
				this.mTableLayoutPanel3.RowCount = 1;
				this.mTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
				this.mTableLayoutPanel3.Size = new System.Drawing.Size(441, 25);
				this.mTableLayoutPanel3.TabIndex = 3;
				// 
				// mPrecisionRadioButton
				// 
				this.mPrecisionRadioButton.AutoSize = true;
				this.mPrecisionRadioButton.Location = new System.Drawing.Point(3, 3);
				this.mPrecisionRadioButton.Name = "mPrecisionRadioButton";
				this.mPrecisionRadioButton.Size = new System.Drawing.Size(68, 17);
				this.mPrecisionRadioButton.TabIndex = 0;
				this.mPrecisionRadioButton.TabStop = true;
				this.mPrecisionRadioButton.Text = "Precision";
				this.mPrecisionRadioButton.UseVisualStyleBackColor = true;
				this.mPrecisionRadioButton.CheckedChanged += new System.EventHandler(this.mPrecisionRadioButton_CheckedChanged);
				// 
				// mRangeRadioButton
				// 
				this.mRangeRadioButton.AutoSize = true;
				this.mRangeRadioButton.Location = new System.Drawing.Point(153, 3);
				this.mRangeRadioButton.Name = "mRangeRadioButton";
				this.mRangeRadioButton.Size = new System.Drawing.Size(57, 17);
				this.mRangeRadioButton.TabIndex = 1;
				this.mRangeRadioButton.TabStop = true;
				this.mRangeRadioButton.Text = "Range";
				this.mRangeRadioButton.UseVisualStyleBackColor = true;
				this.mRangeRadioButton.CheckedChanged += new System.EventHandler(this.mRangeRadioButton_CheckedChanged);
				// 
				// mPrecisionGroupBox
				// 
				this.mPrecisionGroupBox.Controls.Add(this.mPredicatePrecisionSettingPanel);
				this.mPrecisionGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
				this.mPrecisionGroupBox.Location = new System.Drawing.Point(3, 53);
				this.mPrecisionGroupBox.Name = "mPrecisionGroupBox";
				this.mPrecisionGroupBox.Size = new System.Drawing.Size(447, 196);
				this.mPrecisionGroupBox.TabIndex = 3;
				this.mPrecisionGroupBox.TabStop = false;
				this.mPrecisionGroupBox.Text = "Precision判定クラスリスト：";
				// 
				// mRangeGroupBox
				// 
				this.mRangeGroupBox.Controls.Add(this.mPredicateRangeSettingPanel);
				this.mRangeGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
				this.mRangeGroupBox.Location = new System.Drawing.Point(3, 255);
				this.mRangeGroupBox.Name = "mRangeGroupBox";
				this.mRangeGroupBox.Size = new System.Drawing.Size(447, 196);
				this.mRangeGroupBox.TabIndex = 4;
				this.mRangeGroupBox.TabStop = false;
				this.mRangeGroupBox.Text = "Range判定クラスリスト：";
				// 
				// mContextMenuStrip1
				// 
				this.mContextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mAddToolStripMenuItem,
            this.mDeleteToolStripMenuItem,
            this.mRenameToolStripMenuItem});
				this.mContextMenuStrip1.Name = "mContextMenuStrip1";
				this.mContextMenuStrip1.Size = new System.Drawing.Size(118, 70);
				// 
				// mAddToolStripMenuItem
				// 
				this.mAddToolStripMenuItem.Name = "mAddToolStripMenuItem";
				this.mAddToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
				this.mAddToolStripMenuItem.Text = "Add";
				this.mAddToolStripMenuItem.Click += new System.EventHandler(this.cloneToolStripMenuItem_Click);
				// 
				// mDeleteToolStripMenuItem
				// 
				this.mDeleteToolStripMenuItem.Name = "mDeleteToolStripMenuItem";
				this.mDeleteToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
				this.mDeleteToolStripMenuItem.Text = "Delete";
				this.mDeleteToolStripMenuItem.Click += new System.EventHandler(this.mDeleteToolStripMenuItem_Click);
				// 
				// mRenameToolStripMenuItem
				// 
				this.mRenameToolStripMenuItem.Name = "mRenameToolStripMenuItem";
				this.mRenameToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
				this.mRenameToolStripMenuItem.Text = "Rename";
				this.mRenameToolStripMenuItem.Click += new System.EventHandler(this.mRenameToolStripMenuItem_Click);
				// 
				// mTableLayoutPanel2
				// 
				this.mTableLayoutPanel2.ColumnCount = 1;
				this.mTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
				this.mTableLayoutPanel2.Controls.Add(this.mToolStrip2, 0, 0);
				this.mTableLayoutPanel2.Controls.Add(this.mSplitContainer, 0, 1);
				this.mTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
				this.mTableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
				this.mTableLayoutPanel2.Name = "mTableLayoutPanel2";
				this.mTableLayoutPanel2.RowCount = 2;
				this.mTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
				this.mTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
				this.mTableLayoutPanel2.Size = new System.Drawing.Size(683, 484);
				this.mTableLayoutPanel2.TabIndex = 3;
				// 
				// mToolStrip2
				// 
				this.mToolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
				this.mToolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mLabel,
            this.mComboBox,
            this.mEditPanelsButton});
				this.mToolStrip2.Location = new System.Drawing.Point(0, 0);
				this.mToolStrip2.Name = "mToolStrip2";
				this.mToolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
				this.mToolStrip2.Size = new System.Drawing.Size(683, 25);
				this.mToolStrip2.TabIndex = 3;
				this.mToolStrip2.Text = "mToolStrip2";
				// 
				// mLabel
				// 
				this.mLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
				this.mLabel.Image = ((System.Drawing.Image)(resources.GetObject("mLabel.Image")));
				this.mLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
				this.mLabel.Name = "mLabel";
				this.mLabel.Size = new System.Drawing.Size(122, 22);
				this.mLabel.Text = "Setting Configuration";
				// 
				// mComboBox
				// 
				this.mComboBox.Name = "mComboBox";
				this.mComboBox.Size = new System.Drawing.Size(121, 25);
				this.mComboBox.SelectedIndexChanged += new System.EventHandler(this.mComboBox_SelectedIndexChanged);
				// 
				// mEditPanelsButton
				// 
				this.mEditPanelsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
				this.mEditPanelsButton.Image = ((System.Drawing.Image)(resources.GetObject("mEditPanelsButton.Image")));
				this.mEditPanelsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
				this.mEditPanelsButton.Name = "mEditPanelsButton";
				this.mEditPanelsButton.Size = new System.Drawing.Size(31, 22);
				this.mEditPanelsButton.Text = "...";
				this.mEditPanelsButton.Click += new System.EventHandler(this.mEditPnlsButton_Click);
				// 
				// mPredicatePrecisionSettingPanel
				// 
				this.mPredicatePrecisionSettingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
				this.mPredicatePrecisionSettingPanel.Location = new System.Drawing.Point(3, 16);
				this.mPredicatePrecisionSettingPanel.Name = "mPredicatePrecisionSettingPanel";
				this.mPredicatePrecisionSettingPanel.Size = new System.Drawing.Size(441, 177);
				this.mPredicatePrecisionSettingPanel.TabIndex = 1;
				// 
				// mPredicateRangeSettingPanel
				// 
				this.mPredicateRangeSettingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
				this.mPredicateRangeSettingPanel.Location = new System.Drawing.Point(3, 16);
				this.mPredicateRangeSettingPanel.Name = "mPredicateRangeSettingPanel";
				this.mPredicateRangeSettingPanel.Size = new System.Drawing.Size(441, 177);
				this.mPredicateRangeSettingPanel.TabIndex = 2;
				// 
				// DefaultTolerancesForm
				// 
				this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.ClientSize = new System.Drawing.Size(683, 484);
				this.ControlBox = false;
				this.Controls.Add(this.mTableLayoutPanel2);
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
				this.Name = "ConstantDefaultTolerancesForm";
				this.mSplitContainer.Panel1.ResumeLayout(false);
				this.mSplitContainer.Panel2.ResumeLayout(false);
				this.mSplitContainer.ResumeLayout(false);
				this.mTableLayoutPanel1.ResumeLayout(false);
				this.mTableLayoutPanel1.PerformLayout();
				this.mToolStrip1.ResumeLayout(false);
				this.mToolStrip1.PerformLayout();
				this.mRightTableLayoutPanel.ResumeLayout(false);
				this.mIdMatccherGroupBox.ResumeLayout(false);
				this.mTableLayoutPanel3.ResumeLayout(false);
				this.mTableLayoutPanel3.PerformLayout();
				this.mPrecisionGroupBox.ResumeLayout(false);
				this.mRangeGroupBox.ResumeLayout(false);
				this.mContextMenuStrip1.ResumeLayout(false);
				this.mTableLayoutPanel2.ResumeLayout(false);
				this.mTableLayoutPanel2.PerformLayout();
				this.mToolStrip2.ResumeLayout(false);
				this.mToolStrip2.PerformLayout();
				this.ResumeLayout(false);

			}

			#endregion

			private System.Windows.Forms.SplitContainer mSplitContainer;
			private System.Windows.Forms.TableLayoutPanel mTableLayoutPanel1;
			private System.Windows.Forms.TreeView mTreeView;
			private System.Windows.Forms.ToolStrip mToolStrip1;
			private System.Windows.Forms.ToolStripButton mAddButton;
			private System.Windows.Forms.ToolStripButton mDeleteButton;
			private System.Windows.Forms.TableLayoutPanel mRightTableLayoutPanel;
			private System.Windows.Forms.GroupBox mIdMatccherGroupBox;
			private System.Windows.Forms.GroupBox mPrecisionGroupBox;
			private PrecisionPredicateTable mPredicatePrecisionSettingPanel;
			private System.Windows.Forms.GroupBox mRangeGroupBox;
			private TelmeNix.Settings.Setting_Group_Forms.RangePredicateTable mPredicateRangeSettingPanel;
			private System.Windows.Forms.ContextMenuStrip mContextMenuStrip1;
			private System.Windows.Forms.ToolStripMenuItem mAddToolStripMenuItem;
			private System.Windows.Forms.ToolStripMenuItem mRenameToolStripMenuItem;
			private System.Windows.Forms.ToolStripMenuItem mDeleteToolStripMenuItem;
			private System.Windows.Forms.TableLayoutPanel mTableLayoutPanel2;
			private System.Windows.Forms.ToolStrip mToolStrip2;
			private System.Windows.Forms.ToolStripLabel mLabel;
			private System.Windows.Forms.ToolStripComboBox mComboBox;
			private System.Windows.Forms.ToolStripButton mEditPanelsButton;
			private System.Windows.Forms.TableLayoutPanel mTableLayoutPanel3;
			private System.Windows.Forms.RadioButton mRangeRadioButton;
			private System.Windows.Forms.RadioButton mPrecisionRadioButton;
		}
	}
