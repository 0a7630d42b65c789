/*
 * A WinForms user control that lists custom properties in a grid and hands each change to its
 * owner through CustomPropertiesEventHandler events. LoadData resets the grid, then switches
 * between two layouts: a default layout with a show-checkbox column and flag buttons, and an edit
 * layout with add and delete buttons. It then fills the grid from five-element row arrays. Edits
 * pass through CellValidating (name checks, creation, rename) and CellValidated (display name,
 * visibility, text), and each raised event is keyed by the row's IG variable name. Reordering goes
 * ahead only when SwitchOrder returns true, and deleting rebuilds the grid from whatever
 * RemoveRows returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TelmeNix.Controls;
using TelmeNix.Properties;

namespace TelmeNix.Settings.Setting_Group_Forms
{
    public partial class CustomPropertiesUserControl : UserControl
    {
        #region 生成元件時的自動產生內容



        private IContainer components = null;

        private TableLayoutPanel mainTable;
        private TableLayoutPanel editTable;
        private Button editMove_Up;
        private Button editMove_Dow;
        private DataGridView editData_DGV;
        private DataGridViewTextBoxColumn propSequence;
        private DataGridViewTextBoxColumn sw_Props_Field;
        private DataGridViewComboBoxColumn ExcelField;
        private Button editAdd_Btn;
        private Button editModify_Btn;
        private Button clear_Btn;
        private Button select_All;
        private DataGridViewTextBoxColumn doc_com_name;
        private DataGridViewTextBoxColumn iGVariableName;
        private DataGridViewTextBoxColumn swDefaultPropName;
        private FreeTextComboBoxColumn prop_Name;
        private DataGridViewCheckBoxColumn prop_UseFlag;
        private DataGridViewTextBoxColumn useFlag;
        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomPropertiesUserControl));
            this.mainTable = new System.Windows.Forms.TableLayoutPanel();
            this.select_All = new System.Windows.Forms.Button();
            this.editData_DGV = new System.Windows.Forms.DataGridView();
            this.editTable = new System.Windows.Forms.TableLayoutPanel();
            this.editMove_Up = new System.Windows.Forms.Button();
            this.editMove_Dow = new System.Windows.Forms.Button();
            this.editAdd_Btn = new System.Windows.Forms.Button();
            this.editModify_Btn = new System.Windows.Forms.Button();
            this.clear_Btn = new System.Windows.Forms.Button();
            this.propSequence = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sw_Props_Field = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.useFlag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExcelField = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.doc_com_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iGVariableName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.swDefaultPropName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.prop_Name = new TelmeNix.Controls.FreeTextComboBoxColumn();
            this.prop_UseFlag = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.mainTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editData_DGV)).BeginInit();
            this.editTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainTable
            // 
            this.mainTable.ColumnCount = 4;
            this.mainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.mainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.mainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.mainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainTable.Controls.Add(this.select_All, 2, 0);
            this.mainTable.Controls.Add(this.editData_DGV, 1, 2);
            this.mainTable.Controls.Add(this.editTable, 0, 2);
            this.mainTable.Controls.Add(this.editAdd_Btn, 1, 1);
            this.mainTable.Controls.Add(this.editModify_Btn, 2, 1);
            this.mainTable.Controls.Add(this.clear_Btn, 1, 0);
            this.mainTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTable.Location = new System.Drawing.Point(0, 0);
            this.mainTable.Name = "mainTable";
            this.mainTable.RowCount = 3;
            this.mainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.mainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.mainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainTable.Size = new System.Drawing.Size(450, 258);
            this.mainTable.TabIndex = 0;
            // 
            // select_All
            // 
            this.select_All.Dock = System.Windows.Forms.DockStyle.Fill;
            this.select_All.Location = new System.Drawing.Point(133, 3);
            this.select_All.Name = "select_All";
            this.select_All.Size = new System.Drawing.Size(94, 24);
            this.select_All.TabIndex = 7;
            this.select_All.Text = "相反刪選";
            this.select_All.UseVisualStyleBackColor = true;
            this.select_All.Click += new System.EventHandler(this.select_All_Click);
            // 
            // editData_DGV
            // 
            this.editData_DGV.AllowUserToAddRows = false;
            this.editData_DGV.AllowUserToDeleteRows = false;
            this.editData_DGV.AllowUserToOrderColumns = true;
            this.editData_DGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.editData_DGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.doc_com_name,
            this.iGVariableName,
            this.swDefaultPropName,
            this.prop_Name,
            this.prop_UseFlag});
            this.mainTable.SetColumnSpan(this.editData_DGV, 3);
            this.editData_DGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editData_DGV.Location = new System.Drawing.Point(33, 63);
            this.editData_DGV.Name = "editData_DGV";
            this.editData_DGV.Size = new System.Drawing.Size(414, 192);
            this.editData_DGV.TabIndex = 3;
            this.editData_DGV.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.editData_DGV_CellValidated);
            this.editData_DGV.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.editData_DGV_CellValidating);
            this.editData_DGV.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.editData_DGV_EditingControlShowing_1);
            this.editData_DGV.SelectionChanged += new System.EventHandler(this.editData_DGV_SelectionChanged);
            // 
            // editTable
            // 
            this.editTable.ColumnCount = 1;
            this.editTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.editTable.Controls.Add(this.editMove_Up, 0, 1);
            this.editTable.Controls.Add(this.editMove_Dow, 0, 2);
            this.editTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editTable.Location = new System.Drawing.Point(3, 63);
            this.editTable.Name = "editTable";
            this.editTable.RowCount = 4;
            this.editTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.editTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.editTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.editTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.editTable.Size = new System.Drawing.Size(24, 192);
            this.editTable.TabIndex = 2;
            // 
            // editMove_Up
            // 
            this.editMove_Up.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editMove_Up.Enabled = false;
            this.editMove_Up.Image = ((System.Drawing.Image)(resources.GetObject("editMove_Up.Image")));
            this.editMove_Up.Location = new System.Drawing.Point(1, 72);
            this.editMove_Up.Margin = new System.Windows.Forms.Padding(1);
            this.editMove_Up.Name = "editMove_Up";
            this.editMove_Up.Size = new System.Drawing.Size(22, 23);
            this.editMove_Up.TabIndex = 0;
            this.editMove_Up.UseVisualStyleBackColor = true;
            this.editMove_Up.Click += new System.EventHandler(this.editMove_Up_Click);
            // 
            // editMove_Dow
            // 
            this.editMove_Dow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editMove_Dow.Enabled = false;
            this.editMove_Dow.Image = ((System.Drawing.Image)(resources.GetObject("editMove_Dow.Image")));
            this.editMove_Dow.Location = new System.Drawing.Point(1, 97);
            this.editMove_Dow.Margin = new System.Windows.Forms.Padding(1);
            this.editMove_Dow.Name = "editMove_Dow";
            this.editMove_Dow.Size = new System.Drawing.Size(22, 23);
            this.editMove_Dow.TabIndex = 1;
            this.editMove_Dow.UseVisualStyleBackColor = true;
            this.editMove_Dow.Click += new System.EventHandler(this.editMove_Dow_Click);
            // 
            // editAdd_Btn
            // 
            this.editAdd_Btn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editAdd_Btn.Location = new System.Drawing.Point(33, 33);
            this.editAdd_Btn.Name = "editAdd_Btn";
            this.editAdd_Btn.Size = new System.Drawing.Size(94, 24);
            this.editAdd_Btn.TabIndex = 4;
            this.editAdd_Btn.Text = "增加";
            this.editAdd_Btn.UseVisualStyleBackColor = true;
            this.editAdd_Btn.Click += new System.EventHandler(this.editAdd_Btn_Click);
            // 
            // editModify_Btn
            // 
            this.editModify_Btn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editModify_Btn.Location = new System.Drawing.Point(133, 33);
            this.editModify_Btn.Name = "editModify_Btn";
            this.editModify_Btn.Size = new System.Drawing.Size(94, 24);
            this.editModify_Btn.TabIndex = 5;
            this.editModify_Btn.Text = "刪除";
            this.editModify_Btn.UseVisualStyleBackColor = true;
            this.editModify_Btn.Click += new System.EventHandler(this.editModify_Btn_Click);
            // 
            // clear_Btn
            // 
            this.clear_Btn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clear_Btn.Location = new System.Drawing.Point(33, 3);
            this.clear_Btn.Name = "clear_Btn";
            this.clear_Btn.Size = new System.Drawing.Size(94, 24);
            this.clear_Btn.TabIndex = 6;
            this.clear_Btn.Text = "清空所有";
            this.clear_Btn.UseVisualStyleBackColor = true;
            this.clear_Btn.Click += new System.EventHandler(this.button11_Click);
            // 
            // propSequence
            // 
            this.propSequence.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.propSequence.HeaderText = "";
            this.propSequence.Name = "propSequence";
            this.propSequence.ReadOnly = true;
            this.propSequence.Width = 19;
            // 
            // sw_Props_Field
            // 
            this.sw_Props_Field.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.sw_Props_Field.HeaderText = "名稱";
            this.sw_Props_Field.Name = "sw_Props_Field";
            this.sw_Props_Field.ReadOnly = true;
            // 
            // useFlag
            // 
            this.useFlag.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.useFlag.HeaderText = "名稱";
            this.useFlag.Name = "useFlag";
            // 
            // ExcelField
            // 
            this.ExcelField.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ExcelField.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.ExcelField.HeaderText = "Excel 欄位名稱";
            this.ExcelField.Items.AddRange(new object[] {
            "EP_INVENT_NO",
            "EP_TEXTURE",
            "EP_ZW_NAME",
            "EP_SPEC_TEXT_1",
            "EP_SPEC_TEXT_2",
            "EP_SPEC_TEXT_3",
            "EP_SPEC_TEXT_4",
            "EP_SPEC_TEXT_5",
            "EP_SPEC_TEXT_6",
            "EP_SPEC_TEXT_7",
            "EP_SPEC_TEXT_8",
            "EP_SPEC_TEXT_9",
            "EP_SPEC_TEXT_10",
            "EP_SPEC_TEXT_END",
            "EP_CATEGORY_NAME",
            "EP_SIZE_200_WEIGHT",
            "EP_TOP_DOC",
            "EP_SYS_TEMP_FILED_1",
            "EP_SYS_TEMP_FILED_2",
            "EP_SYS_TEMP_FILED_3",
            "EP_SYS_TEMP_FILED_4",
            "EP_SYS_TEMP_FILED_5",
            "EP_SYS_TEMP_FILED_6",
            "EP_SYS_TEMP_FILED_END",
            "EP_BASE_NAME",
            "EP_LOGO",
            "EP_TBL_12",
            "EP_TBL_23",
            "EP_TBL_31",
            "EP_PARENT_SW_FILE_NAME",
            "EP_PACKAGE_NO",
            "EP_PACKAGE_NO1",
            "EP_IMPORT_FIELD_1",
            "EP_IMPORT_FIELD_2",
            "EP_IMPORT_FIELD_3",
            "EP_IMPORT_FIELD_4",
            "EP_IMPORT_FIELD_5",
            "EP_IMPORT_FIELD_6",
            ""});
            this.ExcelField.Name = "ExcelField";
            this.ExcelField.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ExcelField.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // doc_com_name
            // 
            this.doc_com_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.doc_com_name.HeaderText = "";
            this.doc_com_name.Name = "doc_com_name";
            this.doc_com_name.ReadOnly = true;
            this.doc_com_name.Width = 19;
            // 
            // iGVariableName
            // 
            this.iGVariableName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.iGVariableName.HeaderText = "IG變數名稱";
            this.iGVariableName.Name = "iGVariableName";
            this.iGVariableName.ReadOnly = true;
            // 
            // swDefaultPropName
            // 
            this.swDefaultPropName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.swDefaultPropName.HeaderText = "名稱";
            this.swDefaultPropName.Name = "swDefaultPropName";
            // 
            // prop_Name
            // 
            this.prop_Name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.prop_Name.HeaderText = "顯示名稱";
            this.prop_Name.Name = "prop_Name";
            this.prop_Name.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.prop_Name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // prop_UseFlag
            // 
            this.prop_UseFlag.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.prop_UseFlag.HeaderText = "顯示";
            this.prop_UseFlag.Name = "prop_UseFlag";
            this.prop_UseFlag.Width = 55;
            // 
            // CustomPropertiesUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainTable);
            this.Name = "CustomPropertiesUserControl";
            this.Size = new System.Drawing.Size(450, 258);
            this.mainTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editData_DGV)).EndInit();
            this.editTable.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion

        /// <summary>
        /// Set by the add button and cleared by CallCancelNew or by the next accepted edit of the
        /// name column, which then raises NewPropertyAdded instead of RenameProperty.
        /// </summary>
        private bool is_New_ = false;
        public CustomPropertiesUserControl()
        {
            InitializeComponent();
            // Localized texts from SettingsDB.Resources in IGManager.Culture replace the designer
            // texts set in InitializeComponent.
            editAdd_Btn.Text = SettingsDB.Resources.GetString("ADD_PROP_BTN", IGManager.Culture);
            clear_Btn.Text = SettingsDB.Resources.GetString("CLEAR_PROP_BTN", IGManager.Culture);
            editModify_Btn.Text = SettingsDB.Resources.GetString("DELETE_BTN", IGManager.Culture);
            select_All.Text = SettingsDB.Resources.GetString("SELECT_ALL", IGManager.Culture);
            iGVariableName.HeaderText = SettingsDB.Resources.GetString("PROP_NAME", IGManager.Culture);
            swDefaultPropName.HeaderText = SettingsDB.Resources.GetString("IGBOM_VAR_NAME", IGManager.Culture);
            doc_com_name.HeaderText = string.Empty;
            prop_Name.HeaderText = SettingsDB.Resources.GetString("DISPLAY_NAME", IGManager.Culture);
            prop_UseFlag.HeaderText = SettingsDB.Resources.GetString("NEED_SHOW", IGManager.Culture);
            is_New_ = false;
            // Splits the resource on CRLF and drops empty lines to seed the prop_Name choices;
            // LoadData later replaces this list.
            string[] cps = Resources.SwDefaultCustomProperties.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            prop_Name.Items.AddRange(cps);
        }
        /// <summary>
        /// 取消建立新內容時的操作，還原UI
        /// </summary>
        private void CallCancelNew()
        {
            // Restores both button rows to 30 pixels; LoadData calls SetEditFlagInfo right after,
            // which collapses one of them again.
            is_New_ = false;
            mainTable.RowStyles[0].Height = 30;
            mainTable.RowStyles[1].Height = 30;
            editModify_Btn.Visible = true;
            editAdd_Btn.Visible = true;
            editData_DGV.Rows.Clear();
            // Showing every column undoes an earlier SetEditFlagInfo(false) that hid prop_UseFlag.
            foreach (DataGridViewColumn column in editData_DGV.Columns)
            {
                column.Visible = true;
            }
        }

        /// <summary>
        /// Each row array needs at least five elements in column order: sequence, IG variable name,
        /// default name, display name, show flag; a shorter array throws IndexOutOfRangeException.
        /// </summary>
        public void LoadData(List<object[]> rows, bool isDefault, List<string> swDefaultPropNameList)
        {
            CallCancelNew();
            SetEditFlagInfo(isDefault);
            prop_Name.Items.Clear();
            // The column's list is replaced before rows are added, so the new cells take the
            // updated choices from the column template.
            prop_Name.Items.AddRange(swDefaultPropNameList.ToArray());
            foreach (object[] row in rows)
            {
                var index = editData_DGV.Rows.Add();
                editData_DGV[doc_com_name.Index, index].Value = row[0];
                editData_DGV[iGVariableName.Index, index].Value = row[1];
                editData_DGV[swDefaultPropName.Index, index].Value = row[2];
                editData_DGV[prop_Name.Index, index].Value = row[3];
                editData_DGV[prop_UseFlag.Index, index].Value = row[4];
            }
        }
        /// <summary>
        /// 根據default_property_name_list更新可供選擇的選項列表
        /// </summary>
        /// <param name="swDefaultPropNameList"></param>
        public void RefreshAllCellWithDefaultPropertyNameList(List<string> swDefaultPropNameList)
        {
            prop_Name.Items.Clear();
            prop_Name.Items.AddRange(swDefaultPropNameList.ToArray());
            foreach (DataGridViewRow row in editData_DGV.Rows)
            {
                // Existing cells keep their own item lists, so each one is refreshed; the cast
                // expects every prop_Name cell to be a FreeTextComboBoxCell.
                FreeTextComboBoxCell fcmb = (FreeTextComboBoxCell)row.Cells[prop_Name.Index];
                fcmb.Items.Clear();
                fcmb.Items.AddRange(swDefaultPropNameList.ToArray());
            }
        }
        /// <summary>
        /// 設置屬性名稱欄位輸入的相應更改
        /// </summary>
        /// <param name="flag"></param>
        private void SetEditFlagInfo(bool flag)
        {
            // With flag true the name column is read-only, the checkbox column shows, row 0 (flag
            // buttons) is shown and row 1 (add/delete) collapses; with flag false it is the
            // reverse.
            iGVariableName.ReadOnly = flag;
            prop_UseFlag.Visible = flag;
            mainTable.RowStyles[0].Height = flag ? 30 : 0;
            mainTable.RowStyles[1].Height = flag ? 0 : 30;
            editModify_Btn.Visible = !flag;
            editAdd_Btn.Visible = !flag;
        }

        private void editMove_Dow_Click(object sender, EventArgs e)
        {
            // SelectedRows[0] throws when nothing is selected; SelectionChanged enables this
            // button only for exactly one selected row that is not the last.
            DataGridViewRow selectedRow = editData_DGV.SelectedRows[0];
            // Moves the row below up into the selected position, so the selected row ends one
            // lower. Example: selected index 2 gives Move_(3, 2, 3), row 3 is reinserted at 2, and
            // the old row 2 is now at 3 and selected.
            Move_(selectedRow.Index + 1, selectedRow.Index, selectedRow.Index + 1);
            editData_DGV_SelectionChanged();
        }

        private void editMove_Up_Click(object sender, EventArgs e)
        {
            DataGridViewRow selectedRow = editData_DGV.SelectedRows[0];
            // Removes the selected row and reinserts it one position higher, then selects it at
            // its new index.
            Move_(selectedRow.Index, selectedRow.Index - 1, selectedRow.Index - 1);
            editData_DGV_SelectionChanged();
        }

        private void Move_(int Index, int NextIndex, int nowSelectedIndex)
        {
            // The owner receives [name at Index, name at NextIndex]. A null name cell throws here,
            // and a handler that returns something other than a bool makes the cast below throw.
            string orderStr = editData_DGV.Rows[Index].Cells[iGVariableName.Index].Value.ToString();
            string nextOrderStr = editData_DGV.Rows[NextIndex].Cells[iGVariableName.Index].Value.ToString();
            object[] orderArr = { orderStr, nextOrderStr };
            bool flg = (bool)OnSwitchOrder(this, orderArr);
            if (flg)
            {
                // Sequence values are swapped before the rows move, so each position keeps its
                // number. Example: A(1), B(2) with B moved up gives B(1), A(2).
                int col_Idx = doc_com_name.Index;
                object curVal = editData_DGV[col_Idx, Index].Value;
                object newVal = editData_DGV[col_Idx, NextIndex].Value;
                editData_DGV[col_Idx, Index].Value = newVal;
                editData_DGV[col_Idx, NextIndex].Value = curVal;
                //更換row index
                DataGridViewRow selectedRow = editData_DGV.Rows[Index];
                // Both callers pass NextIndex = Index - 1, so removing the row first does not
                // shift the insert position.
                editData_DGV.Rows.Remove(selectedRow);
                editData_DGV.Rows.Insert(NextIndex, selectedRow);
                // Remove and Insert disturb the selection, so exactly one row is reselected
                // explicitly.
                for (var i = 0; i < editData_DGV.Rows.Count; i++)
                {
                    editData_DGV.Rows[i].Selected = (i == nowSelectedIndex) ? true : false;
                }
            }
        }

        /// <summary>
        /// 行的排序發生變化時觸發，返回true時允許交換，反之則反
        /// </summary>
        public event CustomPropertiesEventHandler SwitchOrder;

        /// <summary>
        /// With no handler the result is false, so Move_ leaves the grid unchanged.
        /// </summary>
        private object OnSwitchOrder(object sender, object e)
        {
            if (SwitchOrder != null)
            {
                return SwitchOrder(sender, e);
            }
            return false;
        }

        private void editData_DGV_SelectionChanged(object sender, EventArgs e)
        {
            editData_DGV_SelectionChanged();
        }

        private void editData_DGV_SelectionChanged()
        {
            // Moving needs exactly one selected row: down is disabled on the last row and up on
            // the first. Delete only needs at least one selected row.
            if (editData_DGV.SelectedRows.Count == 1)
            {
                editMove_Dow.Enabled = (editData_DGV.SelectedRows[0].Index == (editData_DGV.Rows.Count - 1)) ? false : true;
                editMove_Up.Enabled = (editData_DGV.SelectedRows[0].Index == 0) ? false : true;
            }
            else
            {
                editMove_Dow.Enabled = false;
                editMove_Up.Enabled = false;
            }
            editModify_Btn.Enabled = (editData_DGV.SelectedRows.Count > 0) ? true : false;
        }

        private void editAdd_Btn_Click(object sender, EventArgs e)
        {
            is_New_ = true;
            // Adds a blank row and opens the name cell for editing; is_New_ makes the next
            // validation of that cell a creation rather than a rename.
            int idx = editData_DGV.Rows.Add();
            editData_DGV.CurrentCell = editData_DGV[iGVariableName.Index, idx];
            editData_DGV.BeginEdit(false);
        }

        private void editModify_Btn_Click(object sender, EventArgs e)
        {
            List<string> idxSV = new List<string>();
            foreach (DataGridViewRow row in editData_DGV.SelectedRows)
            {
                // Concatenating with string.Empty turns a null name into an empty key.
                idxSV.Add(row.Cells[iGVariableName.Index].Value + string.Empty);
            }
            // The handler must return a List<object[]> or null. With no handler the result is
            // null, and the grid is left empty.
            List<object[]> data = (List<object[]>)OnRemoveRows(this, idxSV);
            editData_DGV.Rows.Clear();
            if (data != null)
            {
                foreach (Object[] row in data)
                {
                    // Rows are added by position, so each array's elements must follow the column
                    // order used in LoadData.
                    editData_DGV.Rows.Add(row);
                }
            }
        }

        private void editData_DGV_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // Runs after any cell passes validation. Each event sends [IG variable name, new
            // value], and only the flag value is sent unconverted.
            DataGridViewCell dgvc = editData_DGV[e.ColumnIndex, e.RowIndex];
            if (e.ColumnIndex == prop_Name.Index)
            {
                string[] obj = { editData_DGV[iGVariableName.Index, e.RowIndex].Value + string.Empty, dgvc.Value + string.Empty };
                OnSwPropertyNameChanged(this, obj);
            }
            else if (e.ColumnIndex == prop_UseFlag.Index)
            {
                object[] obj = { editData_DGV[iGVariableName.Index, e.RowIndex].Value + string.Empty, dgvc.Value };
                OnPropertyVisibleChanged(this, obj);
            }
            else if (e.ColumnIndex == swDefaultPropName.Index)
            {
                string[] obj = { editData_DGV[iGVariableName.Index, e.RowIndex].Value + string.Empty, dgvc.Value + string.Empty };
                OnPropertyTextChanged(this, obj);
                // The owner has already received the blank text; the cell then falls back to the
                // IG variable name.
                if (dgvc.Value == null || dgvc.Value.ToString().Trim().Equals(string.Empty))
                {
                    dgvc.Value = editData_DGV[iGVariableName.Index, e.RowIndex].Value;
                }
            }
        }

        private void editData_DGV_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex == iGVariableName.Index)
            {
                // Names are checked only while the column is writable, which is the edit layout
                // from SetEditFlagInfo(false).
                if (!editData_DGV.Columns[iGVariableName.Index].ReadOnly)
                {
                    String original = editData_DGV[e.ColumnIndex, e.RowIndex].Value + string.Empty;
                    // An unchanged, non-empty name is accepted without raising events.
                    if (original.Equals(e.FormattedValue + string.Empty) && !original.Equals(string.Empty))
                    {
                        return;
                    }
                    // Blank or whitespace-only names are rejected; e.Cancel keeps focus in the
                    // cell until the user enters a name.
                    if (string.Empty.Equals((e.FormattedValue + string.Empty).Trim()))
                    {
                        e.Cancel = true;
                        MessageBox.Show(SettingsDB.Resources.GetString("EMPTY_PROPNAME_TIP", IGManager.Culture));
                        return;
                    }
                    // The handler reports whether the name already exists; with no handler the
                    // result is false and the name is accepted.
                    bool isNameHas = (bool)OnFieldNameAboutToChanged(this, e.FormattedValue);
                    if (isNameHas)
                    {
                        MessageBox.Show(SettingsDB.Resources.GetString("PROP_NAME_REPEAT_TIP", IGManager.Culture));
                        e.Cancel = true;
                        return;
                    }
                    if (is_New_)
                    {
                        // Cleared before the event is raised, so later edits of this row count as
                        // renames.
                        is_New_ = false;
                        // The returned sequence is stored as text in doc_com_name; with no handler
                        // it becomes "-1". The default name starts out equal to the new name.
                        int flg = (int)OnNewPropertyAdded(this, e.FormattedValue);
                        editData_DGV.Rows[e.RowIndex].Cells[doc_com_name.Index].Value = flg + string.Empty;
                        editData_DGV.Rows[e.RowIndex].Cells[swDefaultPropName.Index].Value = e.FormattedValue;
                        return;
                    }
                    // Pairs the old cell value with the typed text for RenameProperty.
                    string[] s = { editData_DGV[e.ColumnIndex, e.RowIndex].Value + string.Empty, e.FormattedValue + string.Empty };
                    OnRenameProperty(this, s);
                }
            }
        }

        #region 事件
        public event CustomPropertiesEventHandler SwPropertyNameChanged;

        /// <summary>
        /// Each On… method returns the handler's result or a fixed fallback: false here and for the
        /// text, visibility and name-check events, -1 for NewPropertyAdded, and null for
        /// RenameProperty and RemoveRows.
        /// </summary>
        private object OnSwPropertyNameChanged(object sender, object e)
        {
            if (SwPropertyNameChanged != null)
            {
                return SwPropertyNameChanged(sender, e);
            }
            return false;
        }

        /// <summary>
        /// 改變對應的 設置的自訂欄位名稱
        /// </summary>
        public event CustomPropertiesEventHandler PropertyTextChanged;

        private object OnPropertyTextChanged(object sender, object e)
        {
            if (PropertyTextChanged != null)
            {
                return PropertyTextChanged(sender, e);
            }
            return false;
        }

        /// <summary>
        /// 改變對應的自訂欄位顯示狀態
        /// </summary>
        public event CustomPropertiesEventHandler PropertyVisibleChanged;

        private object OnPropertyVisibleChanged(object sender, object e)
        {
            if (PropertyVisibleChanged != null)
            {
                return PropertyVisibleChanged(sender, e);
            }
            return false;
        }

        /// <summary>
        /// 修改自訂屬性名稱組建時驗證名字是否已經存在，存在時返回true反之false
        /// </summary>
        public event CustomPropertiesEventHandler FieldNameAboutToChanged;

        private object OnFieldNameAboutToChanged(object sender, object e)
        {
            if (FieldNameAboutToChanged != null)
            {
                return FieldNameAboutToChanged(sender, e);
            }
            return false;
        }

        /// <summary>
        /// 新增一行，返回順序號
        /// </summary>
        public event CustomPropertiesEventHandler NewPropertyAdded;

        private object OnNewPropertyAdded(object sender, object e)
        {
            if (NewPropertyAdded != null)
            {
                return NewPropertyAdded(sender, e);
            }
            return -1;
        }

        /// <summary>
        /// 增加確定自訂欄位，同時重名該邏輯的identify
        /// </summary>
        public event CustomPropertiesEventHandler RenameProperty;

        private object OnRenameProperty(object sender, object e)
        {
            if (RenameProperty != null)
            {
                return RenameProperty(sender, e);
            }
            return null;
        }

        /// <summary>
        /// 刪除對應的行後返回剩下的自訂欄位資訊列表（object[])
        /// </summary>
        public event CustomPropertiesEventHandler RemoveRows;

        private object OnRemoveRows(object sender, object e)
        {
            if (RemoveRows != null)
            {
                return RemoveRows(sender, e);
            }
            return null;
        }
        #endregion
        /// <summary>
        /// On Enter, adds a blank row and removes it at once, so the row set ends unchanged.
        /// </summary>
        void cb_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                editData_DGV.Rows.RemoveAt(editData_DGV.Rows.Add());
            }
        }

        private void editData_DGV_EditingControlShowing_1(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Only editing controls of exactly this type are changed. DropDown lets the user
                // type text outside the list, and the handler is removed before it is added
                // because the grid reuses editing controls, which would otherwise stack handlers.
                if (e.Control.GetType() == typeof(DataGridViewComboBoxEditingControl))
                {
                    ((ComboBox)e.Control).DropDownStyle = ComboBoxStyle.DropDown;
                    ((ComboBox)e.Control).PreviewKeyDown -= cb_PreviewKeyDown;
                    ((ComboBox)e.Control).PreviewKeyDown += cb_PreviewKeyDown;
                }
            }
            catch (Exception)
            {

            }
        }

        private void select_All_Click(object sender, EventArgs e)
        {
            // Sets every row's show flag to false; clear_Btn sets them all to true.
            rowSelect(false);
        }

        private void button11_Click(object sender, EventArgs e)
        {
            rowSelect(true);
        }

        private void rowSelect(bool flg)
        {
            foreach (DataGridViewRow row in editData_DGV.Rows)
            {
                // Setting Value in code does not raise CellValidated, so PropertyVisibleChanged is
                // not raised for these changes.
                row.Cells[prop_UseFlag.Index].Value = flg;
            }
        }

    }
}
