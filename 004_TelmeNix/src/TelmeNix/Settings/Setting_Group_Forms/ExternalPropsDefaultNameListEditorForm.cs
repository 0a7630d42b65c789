/*
 * A Windows Forms dialog for editing a list of candidate property names. The constructor fills a
 * list box from the caller's list. The buttons add trimmed text, remove selected entries, clear
 * the list, or replace it with lines from an embedded resource. PropertyDefaultNameList reads the
 * result back. Choosing a CSV file stores its path and raises the static ImportButtonClicked
 * event. A subscriber can then read the path through GetSelectedFilePath and feed names back
 * through SelectItems. The list box items are the working data that every handler reads and
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TelmeNix.Properties;

namespace TelmeNix.Settings.Setting_Group_Forms
{
    /// <summary>
    /// 外部連携（SolidWorks製品）のカスタムプロパティ定義などに使う、
    /// プロパティ名候補一覧を取り扱うためのフォーム。
    /// </summary>
    public class ExternalPropsDefaultNameListEditorForm : Form
    {
        /// <summary>
        /// Set only when the file dialog returns OK. It is null until then and keeps the last
        /// chosen path afterwards.
        /// </summary>
        string importFilepath;

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel_Main;
        private Button btn_Remove;
        private TextBox txtbox_NewItem;
        private Button btn_Append;
        private ListBox lstbox_PropertyDefaultName;
        private TableLayoutPanel tableLayoutPanel_OKCancel;
        private Button btn_OK;
        private Button btn_Cancel;
        private Button btn_SelectImportFile;
        private Button btn_RestoreDefault;
        private Button btn_DeleteAll;

        /// <summary>
        /// listToEdit is only read, never kept. Repeated strings collapse to their first occurrence
        /// and the order is preserved.
        /// </summary>
        public ExternalPropsDefaultNameListEditorForm(List<string> listToEdit)
        {
            InitializeComponent();

            // テキストリソースを組み込む
            this.Text = SettingsDB.Resources.GetString("テキスト_CP名候補リスト", IGManager.Culture);
            this.btn_Append.Text = SettingsDB.Resources.GetString("テキスト_入力文字列を追加", IGManager.Culture);
            this.btn_Remove.Text = SettingsDB.Resources.GetString("テキスト_選択された項目を削除", IGManager.Culture);
            this.btn_SelectImportFile.Text = SettingsDB.Resources.GetString(StringResolver.DecodeString(-1831816538), IGManager.Culture);
            this.btn_RestoreDefault.Text = SettingsDB.Resources.GetString(StringResolver.DecodeString(-1831813814), IGManager.Culture);
            this.btn_DeleteAll.Text = SettingsDB.Resources.GetString(StringResolver.DecodeString(-1831813772), IGManager.Culture);
            this.btn_OK.Text = SettingsDB.Resources.GetString("テキスト_OK", IGManager.Culture);
            this.btn_Cancel.Text = SettingsDB.Resources.GetString("テキスト_Cancel", IGManager.Culture);


            // listToEditにある文字列がない場合にだけ追加
            foreach (string s in listToEdit)
            {
                // Matching uses string equality, so names differing only in case are both kept.
                if (!this.lstbox_PropertyDefaultName.Items.Contains(s))
                {
                    this.lstbox_PropertyDefaultName.Items.Add(s);
                }
            }
        }

        internal string GetSelectedFilePath() { return importFilepath; }

        /// <summary>
        /// Builds a new list on every read. The later edits made to it do not reach the list box.
        /// </summary>
        public List<string> PropertyDefaultNameList 
        {
            get
            {
                List<string> retList = new List<string>();
                foreach (object o in this.lstbox_PropertyDefaultName.Items)
                {
                    retList.Add(o + string.Empty);
                }
                return retList;
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close lets a caller of ShowDialog tell OK from Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btn_Append_Click(object sender, EventArgs e)
        {
            string s = txtbox_NewItem.Text.Trim();
            // Empty or whitespace-only input adds nothing.
            if (s.Length < 1) { return; }

            int new_index;
            // An existing name is not added a second time; its current position is highlighted
            // instead.
            if (this.lstbox_PropertyDefaultName.Items.Contains(s)) 
            { 
                new_index = this.lstbox_PropertyDefaultName.Items.IndexOf(s);
            }
            else
            {
                new_index = this.lstbox_PropertyDefaultName.Items.Add(s);
            }
            txtbox_NewItem.Text = string.Empty;

            // 新規エントリをハイライトして分かりやすく
            this.lstbox_PropertyDefaultName.ClearSelected();
            // The list box uses MultiSimple selection, so ClearSelected is needed first for the
            // new entry to be the only one highlighted.
            this.lstbox_PropertyDefaultName.SelectedIndices.Add( new_index );
        }

        private void btn_Remove_Click(object sender, EventArgs e)
        {
            if (lstbox_PropertyDefaultName.SelectedIndices.Count == 0) { return; }
            // Removing from the highest selected index down keeps the lower indices valid. For
            // example, with items 1 and 3 selected, item 3 goes first and item 1 is still at index
            // 1.
            for (int i = lstbox_PropertyDefaultName.SelectedIndices.Count - 1; i >= 0; i--)
            {
                int selectedIndex = lstbox_PropertyDefaultName.SelectedIndices[i];
                lstbox_PropertyDefaultName.Items.RemoveAt(selectedIndex);
            }
        }

        #region // イベント中継
        /// <summary>
        /// The event is static, so handlers are shared by every instance. Here they receive the
        /// form as sender and null event args.
        /// </summary>
        public static event EventHandler ImportButtonClicked;
        private void btn_Import_Click(object sender, EventArgs e)
        {
            if (ImportButtonClicked != null)
            {
                ImportButtonClicked(sender, null);
            }
        }
        #endregion

        private void btn_SelectImportFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.FileName = "cp_listfile";
            dlg.Filter = "cp list file (csv)|*.csv|all files (*.*)|*.*";
            dlg.Title = "Select export file path";
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                // The path is stored before the event is raised, so a handler calling
                // GetSelectedFilePath sees the new value. Cancelling keeps the old path and raises
                // nothing.
                importFilepath = dlg.FileName;
                btn_Import_Click(this, null);
            }
        }

        private void txtbox_NewItem_TextChanged(object sender, EventArgs e)
        {
            // Append starts disabled and stays so while the trimmed text is empty, matching the
            // check in btn_Append_Click.
            btn_Append.Enabled = this.txtbox_NewItem.Text.Trim().Length > 0;
        }

        private void btn_RestoreDefault_Click(object sender, EventArgs e)
        {
            // The resource replaces the current list rather than merging with it. Lines are split
            // only on CRLF pairs, and empty lines are dropped.
            this.lstbox_PropertyDefaultName.Items.Clear();

            string defaultPropsList = Properties.Resources.SwDefaultCustomProperties;
            var defaultList = defaultPropsList.Split(new string[] { "\r\n" },StringSplitOptions.RemoveEmptyEntries);
            
            this.lstbox_PropertyDefaultName.Items.AddRange(defaultList);
        }

        private void btn_DeleteAll_Click(object sender, EventArgs e)
        {
            lstbox_PropertyDefaultName.Items.Clear();
        }



        /// <summary>
        /// Afterwards exactly the given names are selected. Any name not yet listed is appended
        /// first, and a name repeated in propnames just selects the same index again.
        /// </summary>
        internal void SelectItems(string[] propnames)
        {
            this.lstbox_PropertyDefaultName.ClearSelected();
            foreach (string str in propnames)
            {
                if (lstbox_PropertyDefaultName.Items.Contains(str))
                {
                    int idx = lstbox_PropertyDefaultName.Items.IndexOf(str);
                    lstbox_PropertyDefaultName.SelectedIndices.Add(idx);
                }
                else
                {
                    int ix = lstbox_PropertyDefaultName.Items.Add(str);
                    lstbox_PropertyDefaultName.SelectedIndices.Add(ix);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout is two columns and seven rows. The list spans rows 1 to 5 on the left, the
        /// action buttons sit in the right column, and OK/Cancel span both columns in the last row.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel_Main = new TableLayoutPanel();
            this.btn_Remove = new Button();
            this.txtbox_NewItem = new TextBox();
            this.btn_Append = new Button();
            this.lstbox_PropertyDefaultName = new ListBox();
            this.tableLayoutPanel_OKCancel = new TableLayoutPanel();
            this.btn_OK = new Button();
            this.btn_Cancel = new Button();
            this.btn_SelectImportFile = new Button();
            this.btn_RestoreDefault = new Button();
            this.btn_DeleteAll = new Button();
            this.tableLayoutPanel_Main.SuspendLayout();
            this.tableLayoutPanel_OKCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Main
            // 
            this.tableLayoutPanel_Main.ColumnCount = 2;
            this.tableLayoutPanel_Main.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 64.08451F));
            this.tableLayoutPanel_Main.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35.91549F));
            this.tableLayoutPanel_Main.Controls.Add(this.btn_Remove, 1, 1);
            this.tableLayoutPanel_Main.Controls.Add(this.txtbox_NewItem, 0, 0);
            this.tableLayoutPanel_Main.Controls.Add(this.btn_Append, 1, 0);
            this.tableLayoutPanel_Main.Controls.Add(this.lstbox_PropertyDefaultName, 0, 1);
            this.tableLayoutPanel_Main.Controls.Add(this.tableLayoutPanel_OKCancel, 0, 6);
            this.tableLayoutPanel_Main.Controls.Add(this.btn_SelectImportFile, 1, 2);
            this.tableLayoutPanel_Main.Controls.Add(this.btn_RestoreDefault, 1, 3);
            this.tableLayoutPanel_Main.Controls.Add(this.btn_DeleteAll, 1, 4);
            this.tableLayoutPanel_Main.Dock = DockStyle.Fill;
            this.tableLayoutPanel_Main.Location = new Point(0, 0);
            this.tableLayoutPanel_Main.Name = "tableLayoutPanel_Main";
            this.tableLayoutPanel_Main.RowCount = 7;
            this.tableLayoutPanel_Main.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel_Main.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel_Main.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel_Main.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel_Main.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel_Main.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel_Main.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel_Main.Size = new Size(284, 287);
            this.tableLayoutPanel_Main.TabIndex = 0;
            // 
            // btn_Remove
            // 
            this.btn_Remove.Dock = DockStyle.Fill;
            this.btn_Remove.Location = new Point(185, 33);
            this.btn_Remove.Name = "btn_Remove";
            this.btn_Remove.Size = new Size(96, 24);
            this.btn_Remove.TabIndex = 2;
            this.btn_Remove.Text = "btn_Remove";
            this.btn_Remove.UseVisualStyleBackColor = true;
            this.btn_Remove.Click += new EventHandler(this.btn_Remove_Click);
            // 
            // txtbox_NewItem
            // 
            this.txtbox_NewItem.Dock = DockStyle.Fill;
            this.txtbox_NewItem.Location = new Point(3, 3);
            this.txtbox_NewItem.Name = "txtbox_NewItem";
            this.txtbox_NewItem.Size = new Size(176, 20);
            this.txtbox_NewItem.TabIndex = 0;
            this.txtbox_NewItem.TextChanged += new EventHandler(this.txtbox_NewItem_TextChanged);
            // 
            // btn_Append
            // 
            this.btn_Append.Dock = DockStyle.Fill;
            this.btn_Append.Enabled = false;
            this.btn_Append.Location = new Point(185, 3);
            this.btn_Append.Name = "btn_Append";
            this.btn_Append.Size = new Size(96, 24);
            this.btn_Append.TabIndex = 1;
            this.btn_Append.Text = "btn_Append";
            this.btn_Append.UseVisualStyleBackColor = true;
            this.btn_Append.Click += new EventHandler(this.btn_Append_Click);
            // 
            // lstbox_PropertyDefaultName
            // 
            this.lstbox_PropertyDefaultName.Dock = DockStyle.Fill;
            this.lstbox_PropertyDefaultName.FormattingEnabled = true;
            this.lstbox_PropertyDefaultName.Location = new Point(3, 33);
            this.lstbox_PropertyDefaultName.Name = "lstbox_PropertyDefaultName";
            this.tableLayoutPanel_Main.SetRowSpan(this.lstbox_PropertyDefaultName, 5);
            this.lstbox_PropertyDefaultName.SelectionMode = SelectionMode.MultiSimple;
            this.lstbox_PropertyDefaultName.Size = new Size(176, 212);
            this.lstbox_PropertyDefaultName.TabIndex = 3;
            // 
            // tableLayoutPanel_OKCancel
            // 
            this.tableLayoutPanel_OKCancel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.tableLayoutPanel_OKCancel.ColumnCount = 2;
            this.tableLayoutPanel_Main.SetColumnSpan(this.tableLayoutPanel_OKCancel, 2);
            this.tableLayoutPanel_OKCancel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel_OKCancel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel_OKCancel.Controls.Add(this.btn_OK, 0, 0);
            this.tableLayoutPanel_OKCancel.Controls.Add(this.btn_Cancel, 1, 0);
            this.tableLayoutPanel_OKCancel.Location = new Point(84, 257);
            this.tableLayoutPanel_OKCancel.Margin = new Padding(0);
            this.tableLayoutPanel_OKCancel.Name = "tableLayoutPanel_OKCancel";
            this.tableLayoutPanel_OKCancel.RowCount = 1;
            this.tableLayoutPanel_OKCancel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel_OKCancel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel_OKCancel.Size = new Size(200, 30);
            this.tableLayoutPanel_OKCancel.TabIndex = 4;
            // 
            // btn_OK
            // 
            this.btn_OK.Dock = DockStyle.Fill;
            this.btn_OK.Location = new Point(3, 3);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new Size(94, 24);
            this.btn_OK.TabIndex = 0;
            this.btn_OK.Text = "btn_OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Dock = DockStyle.Fill;
            this.btn_Cancel.Location = new Point(103, 3);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(94, 24);
            this.btn_Cancel.TabIndex = 1;
            this.btn_Cancel.Text = "btn_Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
            // 
            // btn_SelectImportFile
            // 
            this.btn_SelectImportFile.Dock = DockStyle.Fill;
            this.btn_SelectImportFile.Location = new Point(185, 63);
            this.btn_SelectImportFile.Name = "btn_SelectImportFile";
            this.btn_SelectImportFile.Size = new Size(96, 24);
            this.btn_SelectImportFile.TabIndex = 5;
            this.btn_SelectImportFile.Text = "btn_SelectImportFile";
            this.btn_SelectImportFile.UseVisualStyleBackColor = true;
            this.btn_SelectImportFile.Click += new EventHandler(this.btn_SelectImportFile_Click);
            // 
            // btn_RestoreDefault
            // 
            this.btn_RestoreDefault.Dock = DockStyle.Fill;
            this.btn_RestoreDefault.Location = new Point(185, 93);
            this.btn_RestoreDefault.Name = "btn_RestoreDefault";
            this.btn_RestoreDefault.Size = new Size(96, 24);
            this.btn_RestoreDefault.TabIndex = 6;
            this.btn_RestoreDefault.Text = "btn_RestoreDefault";
            this.btn_RestoreDefault.UseVisualStyleBackColor = true;
            this.btn_RestoreDefault.Click += new EventHandler(this.btn_RestoreDefault_Click);
            // 
            // btn_DeleteAll
            // 
            this.btn_DeleteAll.Dock = DockStyle.Fill;
            this.btn_DeleteAll.Location = new Point(185, 123);
            this.btn_DeleteAll.Name = "btn_DeleteAll";
            this.btn_DeleteAll.Size = new Size(96, 24);
            this.btn_DeleteAll.TabIndex = 7;
            this.btn_DeleteAll.Text = "btn_DeleteAll";
            this.btn_DeleteAll.UseVisualStyleBackColor = true;
            this.btn_DeleteAll.Click += new EventHandler(this.btn_DeleteAll_Click);
            // 
            // ExternalPropsDefaultNameListEditorForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 287);
            this.Controls.Add(this.tableLayoutPanel_Main);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExternalPropsDefaultNameListEditorForm";
            this.ShowIcon = false;
            this.tableLayoutPanel_Main.ResumeLayout(false);
            this.tableLayoutPanel_Main.PerformLayout();
            this.tableLayoutPanel_OKCancel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
