using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelmeNix.Settings.Data_objects;


namespace TelmeNix.Settings.Setting_Group_Forms
{
    /// <summary>
    /// Form that allows user to edit (modify, delete or add new) equipment values.
    /// </summary>
    public class EQValListSettingsForm : Form
    {
        private IContainer components = null;
        private ComboBox enumsCombo;
        private DataGridView enumsGrid;
        private Label enumsLabel;
        private SplitContainer splitContainer1;
        private TableLayoutPanel headerPanel;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn EngColumn;
        private DataGridViewTextBoxColumn LangColumn;
        private DataGridViewCheckBoxColumn hideInExport;
        private List<Equipment> enums;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eqList">list of Equipment objects</param>
        public EQValListSettingsForm(List<Equipment> eqList)
        {
            InitializeComponent();

            enumsLabel.Text = SettingsDB.Resources.GetString("LABEL_EQP_EQUIPMENT_VALUES", IGManager.Culture);
            EngColumn.HeaderText = SettingsDB.Resources.GetString("COLUMN_EQP_EQUIPMENT_VALUE_LANG_NAME_ENG", IGManager.Culture);
            LangColumn.HeaderText = SettingsDB.Resources.GetString("COLUMN_EQP_EQUIPMENT_VALUE_LANG_NAME_LAN", IGManager.Culture);
            hideInExport.HeaderText = SettingsDB.Resources.GetString("COLUMN_EQP_EQUIPMENT_HIDE", IGManager.Culture);
            enumsCombo.Items.Add(SettingsDB.Resources.GetString("COMBOVALUE_CONVERSION_ALL_ENG", IGManager.Culture));
            enumsCombo.Items.Add(SettingsDB.Resources.GetString("COMBOVALUE_CONVERSION_ALL_LANG", IGManager.Culture));
            enumsCombo.Items.Add(SettingsDB.Resources.GetString("COMBOVALUE_CONVERSION_NOT_MATTER", IGManager.Culture));

            enums = eqList;
            if (eqList != null)
            {
                FillEnumsList();
            }
            else
            {
                // When there is no list, there are no rows to summarise, so per-row editing is
                // enabled.
                enumsCombo.SelectedIndex = 2;
            }
        }

        /// <summary>
        /// Overrides dispose method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes all components.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.enumsLabel = new Label();
            this.enumsCombo = new ComboBox();
            this.enumsGrid = new DataGridView();
            this.LangColumn = new DataGridViewTextBoxColumn();
            this.EngColumn = new DataGridViewTextBoxColumn();
            this.hideInExport = new DataGridViewCheckBoxColumn();
            this.splitContainer1 = new SplitContainer();
            this.headerPanel = new TableLayoutPanel();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.enumsGrid)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.headerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // enumsLabel
            // 
            this.enumsLabel.Anchor = AnchorStyles.None;
            this.enumsLabel.AutoSize = true;
            this.enumsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 
            10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            this.enumsLabel.Location = new System.Drawing.Point(22, 16);
            this.enumsLabel.Name = "enumsLabel";
            this.enumsLabel.Size = new System.Drawing.Size(117, 17);
            this.enumsLabel.TabIndex = 1;
            this.enumsLabel.Text = "Equipment values";
            this.enumsLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // enumsCombo
            // 
            this.enumsCombo.Anchor = AnchorStyles.Left;
            this.enumsCombo.FormattingEnabled = true;
            this.enumsCombo.Location = new System.Drawing.Point(164, 14);
            this.enumsCombo.Name = "enumsCombo";
            this.enumsCombo.Size = new System.Drawing.Size(140, 21);
            this.enumsCombo.TabIndex = 0;
            this.enumsCombo.SelectedIndexChanged += new EventHandler(EnumCombo_SelectedIndexChanged);
            // 
            // enumsGrid
            // 
            this.enumsGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.enumsGrid.Columns.AddRange(new DataGridViewColumn[] {
            this.EngColumn,
            this.LangColumn,
            this.hideInExport});
            this.enumsGrid.Dock = DockStyle.Fill;
            this.enumsGrid.Location = new System.Drawing.Point(0, 0);
            this.enumsGrid.Name = "enumsGrid";
            this.enumsGrid.Size = new System.Drawing.Size(322, 220);
            this.enumsGrid.TabIndex = 6;
            // 
            // LangColumn
            // 
            this.LangColumn.HeaderText = "Equipment";
            this.LangColumn.Name = "LangColumn";
            this.LangColumn.Width = 93;
            // 
            // EngColumn
            // 
            this.EngColumn.HeaderText = "Applications";
            this.EngColumn.Name = "EngColumn";
            this.EngColumn.Width = 93;
            // 
            // hideInExport
            // 
            this.hideInExport.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.NullValue = false;
            dataGridViewCellStyle3.Padding = new Padding(5, 0, 0, 0);
            this.hideInExport.DefaultCellStyle = dataGridViewCellStyle3;
            this.hideInExport.HeaderText = "Hide in Export";
            this.hideInExport.Name = "hideInExport";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.headerPanel);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.enumsGrid);
            this.splitContainer1.Size = new System.Drawing.Size(322, 270);
            this.splitContainer1.SplitterDistance = 49;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 7;
            // 
            // headerPanel
            // 
            this.headerPanel.ColumnCount = 2;
            this.headerPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.headerPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.headerPanel.Controls.Add(this.enumsLabel, 0, 0);
            this.headerPanel.Controls.Add(this.enumsCombo, 1, 0);
            this.headerPanel.Dock = DockStyle.Fill;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.RowCount = 1;
            this.headerPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.headerPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 49F));
            this.headerPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 49F));
            this.headerPanel.Size = new System.Drawing.Size(322, 49);
            this.headerPanel.TabIndex = 2;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Applications";
            this.Column1.Name = "Column1";
            this.Column1.Width = 93;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Equipment";
            this.Column2.Name = "Column2";
            this.Column2.Width = 93;
            
            // 
            // EQValListSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(322, 270);
            this.ControlBox = false;
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "EQValListSettingsForm";
            ((ISupportInitialize)(this.enumsGrid)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #region Private Methods

        /// <summary>
        /// Fills equipment values list.
        /// The already existing values are splitted into three parts.
        /// </summary>
        private void FillEnumsList()
        {

            int engCount = 0;
            int langCount = 0;
            this.enumsGrid.Rows.Clear();

            foreach (Equipment eqp in enums)
            {

                string temp = eqp.EquipmentFullString;
                string[] separators = new[] { "\t" };

                // The stored string starts with a tab, and RemoveEmptyEntries drops the empty
                // piece in front of it. Missing names are stored as "null" rather than left empty,
                // so the English name, the local name and the hide flag always stay at indexes 0,
                // 1 and 2. For example, "\tPump\tnull\tTrue\t" splits into ["Pump", "null",
                // "True"].
                object[] values = temp.Split(separators, StringSplitOptions.RemoveEmptyEntries);

                //if equipment does not have value for engish language,
                //set value for english column to empty string
                if (values[0].Equals("null"))
                {
                    values[0] = string.Empty;
                }

                //if equipment does not have value for language language,
                //set value for language column to empty string
                //if the hide value for given row is set to true, 
                // change value to false
                if (values[1].Equals("null"))
                {
                    values[1] = string.Empty;
                    // A row with no local-language name cannot be hidden, so its flag is cleared
                    // before the row is shown.
                    if (values[2].ToString().ToLower().Equals("true"))
                    {
                        values[2] = "False";
                    }
                }

                enumsGrid.Rows.Add(values);

                // Rows with the hide flag set count toward "all language" and every other row
                // counts toward "all English". The two counts always add up to enums.Count.
                if (values[2].ToString().ToLower().Equals("true"))
                {
                    langCount++;
                }
                else
                {
                    engCount++;
                }
            }

            //based on count of equipment, set visibility in combobox
            if (enums.Count > 0 && langCount == enums.Count)
            {
                // Setting SelectedIndex raises EnumCombo_SelectedIndexChanged. That handler
                // rewrites the whole hide column, which already matches here, and makes the column
                // read-only.
                this.enumsCombo.SelectedIndex = 1;
            }
            else if (engCount == enums.Count)
            {
                this.enumsCombo.SelectedIndex = 0;
            }
            else
            {
                this.enumsCombo.SelectedIndex = 2;
            }

        }

        /// <summary>
        /// Checks if all rows in list have no data or have some english value.
        /// </summary>
        /// <returns>True if all are fine, else false.</returns>
        public bool CheckIfAllRowHaveEngVals()
        {
            // The new-row placeholder has no values, so it counts as empty and never fails this
            // check.
            foreach (DataGridViewRow row in this.enumsGrid.Rows)
            {
                if (!CheckIfRowIsEmpty(row))
                {
                    //if first cell in row is not empty, proceed, else return false
                    if (row.Cells[0].Value != null &&
                        !row.Cells[0].Value.ToString().Equals(String.Empty))
                        continue;
                    else
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Checks if given row has no data
        /// </summary>
        /// <param name="row"> DataGridViewRow object from enumsGrid</param>
        /// <returns>True if row is empty, else false</returns>
        private bool CheckIfRowIsEmpty(DataGridViewRow row)
        {
            foreach (DataGridViewCell cell in row.Cells)
            {
                // Any cell with text makes the row non-empty, including a checkbox cell holding
                // false, because false.ToString() is "False".
                if (cell.Value != null && !cell.Value.ToString().Equals(String.Empty))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Event handler when combobox's selected index is changed.
        /// Fills list with eng, lang values or both
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event args</param>
        private void EnumCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            //makes cel read only
            this.hideInExport.ReadOnly = true;
            
            //if all equipment use english values, set all values in column to false
            if (this.enumsCombo.SelectedIndex == 0)
            {
                SetAllFieldsOfColumn(false);
            }

            //else if all equipment use language values, set all values in column to true
            else if (this.enumsCombo.SelectedIndex == 1)
            {
                SetAllFieldsOfColumn(true);
            }

            //else if it does not matter, make field editable
            if (this.enumsCombo.SelectedIndex == 2)
            {
                this.hideInExport.ReadOnly = false;
            }
        }

        /// <summary>
        /// Sets all inputs in column to given type
        /// </summary>
        /// <param name="value">user is true/false</param>
        private void SetAllFieldsOfColumn(bool value)
        {
            foreach (DataGridViewRow row in this.enumsGrid.Rows)
            {

                // The last row is the grid's empty new-row placeholder. It is skipped so that
                // setting the flag on it does not turn it into a real row.
                if (row.Index != this.enumsGrid.Rows.Count - 1)
                {
                    ((DataGridViewCheckBoxCell)row.Cells[2]).Value = value;
                }
            }
        }

        /// <summary>
        /// Gets equipment from list.
        /// </summary>
        /// <returns>New list of all equipment items.</returns>
        public List<Equipment> GetEquipmentValues()
        {
           // Unlike TrySave, this merges the grid into enums without checking for English names
           // first.
           FillEnumList();
            return enums;
        }

        /// <summary>
        /// Fills list of equipment values from datagrid with rows.
        /// </summary>
        private void FillEnumList()
        {
           
            List<Equipment> tempEnumsList = new List<Equipment>();

            //check each row in grid and if not empty create new item of equipment
            foreach (DataGridViewRow row in this.enumsGrid.Rows)
            {
                if (!CheckIfRowIsEmpty(row))
                {
                    // This builds the same tab-separated layout that FillEnumsList splits. Empty
                    // names are written as "null" so the positions of the later fields are
                    // preserved.
                    string tempValue = "\t";
                    if (row.Cells[0].Value != null && !row.Cells[0].Value.ToString().Equals(string.Empty))
                    {

                        tempValue += row.Cells[0].Value + "\t";
                    }
                    else
                    {
                        tempValue += "null" + "\t";
                    }

                    if (row.Cells[1].Value != null && !row.Cells[1].Value.ToString().Equals(string.Empty))
                    {
                        tempValue += row.Cells[1].Value + "\t";
                    }
                    else
                    {
                        tempValue += "null" + "\t";
                    }

                    if (row.Cells[2].Value != null)
                    {
                        tempValue += row.Cells[2].Value + "\t";
                    }
                    else
                    {
                        // This concatenation yields "False\t", the same text the checkbox value
                        // produces.
                        tempValue += false + "\t";
                    }

                    tempEnumsList.Add(new Equipment(tempValue));
                }
            }

            //compare enums list with created one
            //if enum contain in new list, keep/change values in properties if needed
            //else if enum is not found, remove it
            for (int i = enums.Count - 1; i >= 0; i--)
            {
                if (tempEnumsList.Contains(enums[i]))
                {
                    Equipment tempItem = tempEnumsList[tempEnumsList.IndexOf(enums[i])];

                    if (!tempItem.ExactEquals(enums[i]))
                    {
                        // The matched entry is updated in place, so the objects already held in
                        // enums stay the same instances.
                        enums[i].Init(tempItem.EquipmentFullString);
                    }
                }
                else
                {
                    // An existing entry with no matching grid row is removed from the list.
                    enums.RemoveAt(i);
                }
            }

            //then check items in new list, and add it to existing list if not found
            foreach (Equipment eq in tempEnumsList)
            {
                // Grid rows that matched no existing entry are appended after the surviving
                // entries.
                if (!enums.Contains(eq))
                {
                    enums.Add(eq);
                }
            }
        }

        #endregion
        /// <summary>
        /// Checks if all rows are valid and, if so, stores the values.
        /// </summary>
        /// <returns>True if all rows are valid, else false.</returns>
        internal bool TrySave()
        {
            // Validation runs before the merge, so a failed check leaves enums unchanged.
            var res = CheckIfAllRowHaveEngVals();

            if (res)
            {
                FillEnumList();
            }

            return (res);
        }
    }
}
