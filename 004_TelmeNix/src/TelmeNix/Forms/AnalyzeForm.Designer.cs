namespace TelmeNix.Forms
{
	using System;
	using System.Linq;
	using TelmeNix.Data_objects;
	using TelmeNix.Settings.Data_objects;
	using System.ComponentModel;
	using System.Windows.Forms;
	
	
	public class AnalyzeForm : Form
	{
	    private IContainer components;
	
	    private Label spliceNumericUpDownLabel;
	
	    private NumericUpDown spliceNumericUpDown;
	
	    private Button btnExit;
	
	    private Button btnSaveExit;
	
	    private Button btnFinishAnalyze;
	
	    private DataGridViewComboBoxColumn typeColumn;
	
	    private DataGridViewTextBoxColumn commentColumn;
	
	    private DataGridViewTextBoxColumn fileIdColumn;
	
	    private GroupBox dataGridViewPanel;
	
	    private ToolStripMenuItem selectNormalModeContextItem;
	
	    private ToolStripMenuItem selectSportModeContextItem;
	
	    private OptionColumn modeColumn1;
	
	    private OptionColumn modeColumn2;
	
	    private OptionColumn modeColumn3;
	
	    private DataGridView dataGridView;
	
	    private ContextMenuStrip modeCtxStrip;
	
	    private TableLayoutPanel mainPanel;
	
	    private DataGridViewTextBoxColumn misCommentColumn;
	
	    private DataGridViewComboBoxColumn misTypeColumn;
	
	    private OptionColumn misModeColumn;
	
	    private DataGridViewTextBoxColumn misFileIdColumn;
	
	    private DataGridViewTextBoxColumn misOriginalComment;
	
	    private AnalyzeForm.ClosingOptions closingReason;
	
	    private System.Collections.Generic.List<TelmeNix.Settings.Data_objects.MeasurmentDefinitionObject> measList;
	
	    public AnalyzeForm(
	        System.Collections.Generic.List<MeasurmentDefinitionObject> _measList, 
	        System.Collections.Generic.List<UnanalyzeStructureObject.dimSuggest> suggestions, 
	        System.Collections.Generic.List<int> tags)
	    {
	        InitializeComponent();
	        this.btnExit.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831813861), IGManager.Culture);
	        this.btnSaveExit.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831852442), IGManager.Culture);
	        this.btnFinishAnalyze.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831852530), IGManager.Culture);
	        this.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831852490), IGManager.Culture);
	        this.spliceNumericUpDownLabel.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831852322), IGManager.Culture);
	        this.dataGridViewPanel.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831852348), IGManager.Culture);
	        this.misCommentColumn.HeaderText = IGManager.Strings.GetString(StringResolver.DecodeString(-1831852307), IGManager.Culture);
	        this.misTypeColumn.HeaderText = IGManager.Strings.GetString(StringResolver.DecodeString(-1831852396), IGManager.Culture);
	        this.misModeColumn.HeaderText = IGManager.Strings.GetString(StringResolver.DecodeString(-1831852353), IGManager.Culture);
	        this.misFileIdColumn.HeaderText = IGManager.Strings.GetString(StringResolver.DecodeString(-1831852383), IGManager.Culture);
	        this.selectSportModeContextItem.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831853752), IGManager.Culture);
	        this.selectNormalModeContextItem.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831853715), IGManager.Culture);
	        this.closingReason = AnalyzeForm.ClosingOptions.Cancel;
	        this.measList = _measList;
	        this.FillRows(suggestions, tags);
	    }
	
	    protected override void Dispose(bool disposing)
	    {
	        if ((disposing && (this.components != null)))
	        {
	            this.components.Dispose();
	        }
	        base.Dispose(disposing);
	    }
	    
	    private void InitializeComponent()
	    {
	        this.components = new System.ComponentModel.Container();
	        this.mainPanel = new System.Windows.Forms.TableLayoutPanel();
	        this.btnFinishAnalyze = new System.Windows.Forms.Button();
	        this.btnSaveExit = new System.Windows.Forms.Button();
	        this.btnExit = new System.Windows.Forms.Button();
	        this.spliceNumericUpDown = new System.Windows.Forms.NumericUpDown();
	        this.spliceNumericUpDownLabel = new System.Windows.Forms.Label();
	        this.dataGridViewPanel = new System.Windows.Forms.GroupBox();
	        this.dataGridView = new System.Windows.Forms.DataGridView();
	        this.misCommentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
	        this.misTypeColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
	        this.misModeColumn = new OptionColumn();
	        this.misFileIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
	        this.misOriginalComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
	        this.modeCtxStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
	        this.selectSportModeContextItem = new System.Windows.Forms.ToolStripMenuItem();
	        this.selectNormalModeContextItem = new System.Windows.Forms.ToolStripMenuItem();
	        this.modeColumn1 = new OptionColumn();
	        this.modeColumn2 = new OptionColumn();
	        this.commentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
	        this.typeColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
	        this.modeColumn3 = new OptionColumn();
	        this.fileIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
	        this.mainPanel.SuspendLayout();
	        ((System.ComponentModel.ISupportInitialize)(this.spliceNumericUpDown)).BeginInit();
	        this.dataGridViewPanel.SuspendLayout();
	        ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
	        this.modeCtxStrip.SuspendLayout();
	        this.SuspendLayout();
	        this.mainPanel.ColumnCount = 5;
	        this.mainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
	        this.mainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
	        this.mainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
	        this.mainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
	        this.mainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
	        this.mainPanel.Controls.Add(this.btnFinishAnalyze, 2, 2);
	        this.mainPanel.Controls.Add(this.btnSaveExit, 3, 2);
	        this.mainPanel.Controls.Add(this.btnExit, 4, 2);
	        this.mainPanel.Controls.Add(this.spliceNumericUpDown, 1, 0);
	        this.mainPanel.Controls.Add(this.spliceNumericUpDownLabel, 0, 0);
	        this.mainPanel.Controls.Add(this.dataGridViewPanel, 0, 1);
	        this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.mainPanel.Location = new System.Drawing.Point(0, 0);
	        this.mainPanel.Name = StringResolver.DecodeString(-1831815961);
	        this.mainPanel.RowCount = 3;
	        this.mainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
	        this.mainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
	        this.mainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
	        this.mainPanel.Size = new System.Drawing.Size(765, 420);
	        this.mainPanel.TabIndex = 0;
	        this.btnFinishAnalyze.Dock = System.Windows.Forms.DockStyle.Right;
	        this.btnFinishAnalyze.Location = new System.Drawing.Point(472, 393);
	        this.btnFinishAnalyze.Name = StringResolver.DecodeString(-1831852972);
	        this.btnFinishAnalyze.Size = new System.Drawing.Size(90, 24);
	        this.btnFinishAnalyze.TabIndex = 0;
	        this.btnFinishAnalyze.Text = StringResolver.DecodeString(-1831852991);
	        this.btnFinishAnalyze.UseVisualStyleBackColor = true;
	        this.btnFinishAnalyze.Click += new System.EventHandler(this.BtnFinishAnalyze_Click);
	        this.btnSaveExit.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.btnSaveExit.Location = new System.Drawing.Point(568, 393);
	        this.btnSaveExit.Name = StringResolver.DecodeString(-1831852948);
	        this.btnSaveExit.Size = new System.Drawing.Size(94, 24);
	        this.btnSaveExit.TabIndex = 1;
	        this.btnSaveExit.Text = StringResolver.DecodeString(-1831853039);
	        this.btnSaveExit.UseVisualStyleBackColor = true;
	        this.btnSaveExit.Click += new System.EventHandler(this.BtnSaveExit_Click);
	        this.btnExit.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.btnExit.Location = new System.Drawing.Point(668, 393);
	        this.btnExit.Name = StringResolver.DecodeString(-1831852996);
	        this.btnExit.Size = new System.Drawing.Size(94, 24);
	        this.btnExit.TabIndex = 2;
	        this.btnExit.Text = StringResolver.DecodeString(-1831813314);
	        this.btnExit.UseVisualStyleBackColor = true;
	        this.btnExit.Click += new System.EventHandler(this.BtnExit_Click);
	        this.spliceNumericUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.spliceNumericUpDown.Font = new System.Drawing.Font(StringResolver.DecodeString(-1831813284), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
	        this.spliceNumericUpDown.Location = new System.Drawing.Point(153, 3);
	        this.spliceNumericUpDown.Maximum = new decimal(new int[] {
	        100000,
	        0,
	        0,
	        0});
	        this.spliceNumericUpDown.Name = StringResolver.DecodeString(-1831853016);
	        this.spliceNumericUpDown.Size = new System.Drawing.Size(94, 24);
	        this.spliceNumericUpDown.TabIndex = 5;
	        this.spliceNumericUpDownLabel.AutoSize = true;
	        this.spliceNumericUpDownLabel.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.spliceNumericUpDownLabel.Font = new System.Drawing.Font(StringResolver.DecodeString(-1831813284), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
	        this.spliceNumericUpDownLabel.Location = new System.Drawing.Point(3, 0);
	        this.spliceNumericUpDownLabel.Name = StringResolver.DecodeString(-1831852837);
	        this.spliceNumericUpDownLabel.Size = new System.Drawing.Size(144, 30);
	        this.spliceNumericUpDownLabel.TabIndex = 4;
	        this.spliceNumericUpDownLabel.Text = StringResolver.DecodeString(-1831852853);
	        this.spliceNumericUpDownLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        this.mainPanel.SetColumnSpan(this.dataGridViewPanel, 5);
	        this.dataGridViewPanel.Controls.Add(this.dataGridView);
	        this.dataGridViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.dataGridViewPanel.Location = new System.Drawing.Point(3, 33);
	        this.dataGridViewPanel.Name = StringResolver.DecodeString(-1831852809);
	        this.dataGridViewPanel.Size = new System.Drawing.Size(759, 354);
	        this.dataGridViewPanel.TabIndex = 6;
	        this.dataGridViewPanel.TabStop = false;
	        this.dataGridViewPanel.Text = StringResolver.DecodeString(-1831852903);
	        this.dataGridView.AllowUserToAddRows = false;
	        this.dataGridView.AllowUserToDeleteRows = false;
	        this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
	        this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
	            this.misCommentColumn,
	            this.misTypeColumn,
	            this.misModeColumn,
	            this.misFileIdColumn,
	            this.misOriginalComment});
	        this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.dataGridView.Location = new System.Drawing.Point(3, 16);
	        this.dataGridView.Name = StringResolver.DecodeString(-1831852920);
	        this.dataGridView.ShowCellToolTips = false;
	        this.dataGridView.Size = new System.Drawing.Size(753, 335);
	        this.dataGridView.TabIndex = 3;
	        this.dataGridView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DataGridView_MouseClick);
	        this.dataGridView.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellValidated);
	        this.misCommentColumn.HeaderText = StringResolver.DecodeString(-1831823562);
	        this.misCommentColumn.Name = StringResolver.DecodeString(-1831852882);
	        this.misCommentColumn.Width = 200;
	        this.misTypeColumn.HeaderText = StringResolver.DecodeString(-1831816228);
	        this.misTypeColumn.Items.AddRange(new object[] {
	        StringResolver.DecodeString(-1831815782),
	        StringResolver.DecodeString(-1831815800),
	        StringResolver.DecodeString(-1831816237),
	        StringResolver.DecodeString(-1831805937),
	        StringResolver.DecodeString(-1831815746),
	        StringResolver.DecodeString(-1831816210),
	        StringResolver.DecodeString(-1831816222),
	        StringResolver.DecodeString(-1831805887),
	        StringResolver.DecodeString(-1831814468)});
	        this.misTypeColumn.Name = StringResolver.DecodeString(-1831852199);
	        this.misModeColumn.HeaderText = StringResolver.DecodeString(-1831828614);
	        this.misModeColumn.Name = StringResolver.DecodeString(-1831852214);
	        this.misModeColumn.Width = 150;
	        this.misFileIdColumn.HeaderText = StringResolver.DecodeString(-1831813241);
	        this.misFileIdColumn.Name = StringResolver.DecodeString(-1831852171);
	        this.misFileIdColumn.ReadOnly = true;
	        this.misFileIdColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
	        this.misFileIdColumn.Width = 250;
	        this.misOriginalComment.HeaderText = StringResolver.DecodeString(-1831809757);
	        this.misOriginalComment.Name = StringResolver.DecodeString(-1831852191);
	        this.misOriginalComment.ReadOnly = true;
	        this.misOriginalComment.Visible = false;
	        this.modeCtxStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
	            this.selectSportModeContextItem,
	            this.selectNormalModeContextItem});
	        this.modeCtxStrip.Name = StringResolver.DecodeString(-1831852271);
	        this.modeCtxStrip.Size = new System.Drawing.Size(199, 48);
	        this.selectSportModeContextItem.Name = StringResolver.DecodeString(-1831852231);
	        this.selectSportModeContextItem.Size = new System.Drawing.Size(198, 22);
	        this.selectSportModeContextItem.Text = StringResolver.DecodeString(-1831852250);
	        this.selectSportModeContextItem.Click += new System.EventHandler(this.SelectSportModeContextItem_Click);
	        this.selectNormalModeContextItem.Name = StringResolver.DecodeString(-1831852083);
	        this.selectNormalModeContextItem.Size = new System.Drawing.Size(198, 22);
	        this.selectNormalModeContextItem.Text = StringResolver.DecodeString(-1831852044);
	        this.selectNormalModeContextItem.Click += new System.EventHandler(this.SelectNormalModeContextItem_Click);
	        this.modeColumn1.HeaderText = StringResolver.DecodeString(-1831828614);
	        this.modeColumn1.Name = StringResolver.DecodeString(-1831852133);
	        this.modeColumn1.Width = 150;
	        this.modeColumn2.HeaderText = StringResolver.DecodeString(-1831828614);
	        this.modeColumn2.Name = StringResolver.DecodeString(-1831852099);
	        this.modeColumn2.Width = 150;
	        this.commentColumn.HeaderText = StringResolver.DecodeString(-1831823562);
	        this.commentColumn.Name = StringResolver.DecodeString(-1831825334);
	        this.commentColumn.ReadOnly = true;
	        this.commentColumn.Width = 200;
	        this.typeColumn.HeaderText = StringResolver.DecodeString(-1831816228);
	        this.typeColumn.Items.AddRange(new object[] {
	        StringResolver.DecodeString(-1831815782),
	        StringResolver.DecodeString(-1831815800),
	        StringResolver.DecodeString(-1831816237),
	        StringResolver.DecodeString(-1831805937),
	        StringResolver.DecodeString(-1831816343),
	        StringResolver.DecodeString(-1831816210),
	        StringResolver.DecodeString(-1831816222),
	        StringResolver.DecodeString(-1831805887)});
	        this.typeColumn.Name = StringResolver.DecodeString(-1831846788);
	        this.modeColumn3.HeaderText = StringResolver.DecodeString(-1831828614);
	        this.modeColumn3.Name = StringResolver.DecodeString(-1831852121);
	        this.modeColumn3.Width = 150;
	        this.fileIdColumn.HeaderText = StringResolver.DecodeString(-1831813241);
	        this.fileIdColumn.Name = StringResolver.DecodeString(-1831825307);
	        this.fileIdColumn.ReadOnly = true;
	        this.fileIdColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
	        this.fileIdColumn.Width = 250;
	        this.ClientSize = new System.Drawing.Size(765, 420);
	        this.Controls.Add(this.mainPanel);
	        this.MaximizeBox = false;
	        this.MinimizeBox = false;
	        this.Name = StringResolver.DecodeString(-1831852471);
	        this.Text = StringResolver.DecodeString(-1831852421);
	        this.mainPanel.ResumeLayout(false);
	        this.mainPanel.PerformLayout();
	        ((System.ComponentModel.ISupportInitialize)(this.spliceNumericUpDown)).EndInit();
	        this.dataGridViewPanel.ResumeLayout(false);
	        ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
	        this.modeCtxStrip.ResumeLayout(false);
	        this.ResumeLayout(false);
	    }
	    
	    private bool IsSelectionContiguous(bool contiguous)
	    {
	        System.Collections.Generic.List<int> rows = this.GetSelectedRowIndexes();
	        if ((rows.Count == 0))
	        {
	            return true;
	        }
	        else
	        {
	            if ((rows.Count == 1))
	            {
	                return true;
	            }
	        }
	        int previous = rows[0];
	        for (int index = 1; (index < rows.Count); index++)
	        {
	            int current = rows[index];
	            if ((!contiguous 
	                        && (System.Math.Abs((previous - current)) == 1)))
	            {
	                return true;
	            }
	            if ((contiguous 
	                        && (System.Math.Abs((previous - current)) != 1)))
	            {
	                return false;
	            }
	            previous = current;
	        }
	        return contiguous;
	    }
	    
	    private void BtnExit_Click(object sender, System.EventArgs e)
	    {
	        this.Close();
	    }
	    
	    private void BtnSaveExit_Click(object sender, System.EventArgs e)
	    {
	        this.closingReason = ClosingOptions.SaveAndExit;
	        this.Close();
	    }
	    
	    private void BtnFinishAnalyze_Click(object sender, System.EventArgs e)
	    {
	        this.closingReason = ClosingOptions.FinishAnalyze;
	        this.Close();
	    }
	    
	    private bool AreLeadingRemarksEmpty()
	    {
	        System.Collections.Generic.List<int> rows = this.GetSelectedRowIndexes();
	        for (int index = 0; (index < (rows.Count - 2)); index++)
	        {
	            object remark = this.dataGridView[3, rows[index]].Value;
	            if (((remark != null) 
	                        && (remark.ToString().Trim() != string.Empty)))
	            {
	                return false;
	            }
	        }
	        return true;
	    }
	    
	    private System.Collections.Generic.List<int> GetSelectedRowIndexes()
	    {
	        System.Collections.Generic.List<int> rows = new System.Collections.Generic.List<int>();
	        foreach (DataGridViewCell cell in this.dataGridView.SelectedCells)
	        {
	            if ((rows.Contains(cell.RowIndex) == false))
	            {
	                rows.Add(cell.RowIndex);
	            }
	        }
	        foreach (DataGridViewRow row in this.dataGridView.SelectedRows)
	        {
	            if ((rows.Contains(row.Index) == false))
	            {
	                rows.Add(row.Index);
	            }
	        }
	        rows.Sort();
	        return rows;
	    }
	    
	    public System.Collections.Generic.List<UnanalyzeStructureObject.dimSuggest> GetSuggestion(
	        ref System.Collections.Generic.List<int> tags)
	    {
	        System.Collections.Generic.List<UnanalyzeStructureObject.dimSuggest> suggestions = new System.Collections.Generic.List<UnanalyzeStructureObject.dimSuggest>();
	        tags.Clear();
	        foreach (DataGridViewRow row in dataGridView.Rows)
	        {
	            UnanalyzeStructureObject.dimSuggest rowSuggestion = new UnanalyzeStructureObject.dimSuggest();
	            rowSuggestion.Title = (string.Empty + row.Cells[0].Value);
	            rowSuggestion.Description = (string.Empty + row.Cells[1].Value);
	            rowSuggestion.Category = (string.Empty + row.Cells[2].Value);
	            rowSuggestion.Remark = (string.Empty + row.Cells[3].Value);
	            UnanalyzeStructureObject.dimSuggest suggestion = rowSuggestion;
	            if ((suggestion.Description == StringResolver.DecodeString(-1831814468)) 
	                        == false)
	            {
	                suggestions.Add(suggestion);
	                int tag = int.Parse(row.Cells[4].Value.ToString());
	                tags.Add(tag);
	            }
	        }
	        UnanalyzeStructureObject.dimSuggest spliceEntry = new UnanalyzeStructureObject.dimSuggest();
	        spliceEntry.Title = (string.Empty + this.spliceNumericUpDown.Value);
	        spliceEntry.Description = StringResolver.DecodeString(-1831805887);
	        spliceEntry.Category = StringResolver.DecodeString(-1831805887);
	        spliceEntry.Remark = string.Empty;
	        UnanalyzeStructureObject.dimSuggest splice = spliceEntry;
	        suggestions.Add(splice);
	        return suggestions;
	    }
	    
	    private void FillRows(
	        System.Collections.Generic.List<UnanalyzeStructureObject.dimSuggest> suggestions, 
	        System.Collections.Generic.List<int> tags)
	    {
	        bool spliceFound = false;
	        int tagIndex = 0;
	        int rowIndex;
	        foreach (UnanalyzeStructureObject.dimSuggest suggestion in suggestions)
	        {
	            if (suggestion.Description == StringResolver.DecodeString(-1831805887))
	            {
	                if ((spliceFound == false))
	                {
	                    this.spliceNumericUpDown.Value = decimal.Parse(suggestion.Title);
	                    spliceFound = true;
	                }
	            }
	            else
	            {
	                rowIndex = this.dataGridView.Rows.Add();
	                this.dataGridView[0, rowIndex].Value = suggestion.Title;
	                this.dataGridView[1, rowIndex].Value = suggestion.Description;
	                System.Collections.Generic.IEnumerable<string> categories = this.FillCategoryItems(rowIndex, suggestion.Description);
	                string category = null;
	                if (categories.Contains(suggestion.Category))
	                {
	                    category = suggestion.Category;
	                }
	                else
	                {
	                    if ((categories.Count() > 0))
	                    {
	                        category = ((ComboBoxEditCell)this.dataGridView[2, rowIndex]).Items[0].ToString();
	                    }
	                }
	                this.dataGridView[2, rowIndex].Value = category;
	                this.dataGridView[3, rowIndex].Value = suggestion.Remark;
	                this.dataGridView[4, rowIndex].Value = (string.Empty + tags[tagIndex]);
	                tagIndex++;
	            }
	        }
	        if ((spliceFound == false))
	        {
	            this.spliceNumericUpDown.Value = 1;
	        }
	    }
	    
	    private void SelectNormalModeContextItem_Click(object sender, System.EventArgs e)
	    {
	        System.Collections.Generic.List<int> rows = this.GetSelectedRowIndexes();
	        string tag = this.dataGridView[4, rows.Last()].Value.ToString();
	        string remark = string.Empty;
	        for (int index = (rows.Count - 1); (index >= 1); index--)
	        {
	            DataGridViewCell commentCell = this.dataGridView[0, rows[index]];
	            DataGridViewCell remarkCell = this.dataGridView[3, rows[index]];
	            string rowText = (string.Empty + commentCell.Value);
	            if ((rowText != string.Empty))
	            {
	                rowText = (rowText + StringResolver.DecodeString(-1831813608));
	            }
	            rowText = (rowText + remarkCell.Value);
	            if ((rowText.Trim() != string.Empty))
	            {
	                if ((remark != string.Empty))
	                {
	                    remark = (StringResolver.DecodeString(-1831813608) + remark);
	                }
	                remark = (rowText + remark);
	            }
	            this.dataGridView.Rows.RemoveAt(rows[index]);
	        }
	        int firstRow = rows.First();
	        this.dataGridView[3, firstRow].Value = remark;
	        this.dataGridView[4, firstRow].Value = tag;
	    }
	    
	    private void SelectSportModeContextItem_Click(object sender, System.EventArgs e)
	    {
	        System.Collections.Generic.List<int> rows = this.GetSelectedRowIndexes();
	        string tag = this.dataGridView[4, rows.Last()].Value.ToString();
	        string remark = (string.Empty + this.dataGridView[3, rows.Last()].Value);
	        int firstRow = rows.First();
	        string comment = string.Empty;
	        for (int index = (rows.Count - 1); (index >= 1); index--)
	        {
	            DataGridViewCell commentCell = this.dataGridView[0, rows[index]];
	            if ((string.Empty + commentCell.Value).Trim() != string.Empty)
	            {
	                if ((comment != string.Empty))
	                {
	                    comment = (StringResolver.DecodeString(-1831813608) + comment);
	                }
	                comment = (commentCell.Value + comment);
	            }
	            this.dataGridView.Rows.RemoveAt(rows[index]);
	        }
	        comment = (this.dataGridView[0, firstRow].Value + StringResolver.DecodeString(-1831813608) + comment);
	        this.dataGridView[0, firstRow].Value = comment;
	        this.dataGridView[2, firstRow].Value = null;
	        this.dataGridView[1, firstRow].Value = StringResolver.DecodeString(-1831816222);
	        this.dataGridView[3, firstRow].Value = remark;
	        this.dataGridView[4, firstRow].Value = tag;
	    }
	    
	    private void DataGridView_CellValidated(object sender, DataGridViewCellEventArgs e)
	    {
	        if ((e.ColumnIndex == 1))
	        {
	            if ((this.dataGridView[e.ColumnIndex, e.RowIndex].Value != null))
	            {
	                string type = this.dataGridView[e.ColumnIndex, e.RowIndex].Value.ToString();
	                this.FillCategoryItems(e.RowIndex, type);
	            }
	        }
	    }
	    
	    private void DataGridView_MouseClick(object sender, MouseEventArgs e)
	    {
	        if ((e.Button == System.Windows.Forms.MouseButtons.Right))
	        {
	            bool contiguous = this.IsSelectionContiguous(true);
	            if ((this.GetSelectedRowIndexes().Count > 1))
	            {
	                if (contiguous)
	                {
	                    this.selectSportModeContextItem.Visible = this.AreLeadingRemarksEmpty();
	                    this.modeCtxStrip.Show(((System.Windows.Forms.Control)(sender)), e.Location);
	                }
	            }
	        }
	    }
	    
	    private System.Collections.Generic.IEnumerable<string> FillCategoryItems(int rowIndex, string type)
	    {
	        System.Collections.Generic.IEnumerable<MeasurmentDefinitionObject> matching = this.measList.Where(measDef => measDef.Type == type);
	        System.Collections.Generic.IEnumerable<string> names = matching.Select(
	                    measDef => measDef.Name);
	        ((ComboBoxEditCell)this.dataGridView[2, rowIndex]).Items.Clear();
	        for (int index = 0; (index < names.Count()); index++)
	        {
	            string name = names.ElementAt(index);
	            ((ComboBoxEditCell)this.dataGridView[2, rowIndex]).Items.Add(name);
	        }
	        return names;
	    }
	    
	    public AnalyzeForm.ClosingOptions ClosingReason
	    {
	        get
	        {
	            return this.closingReason;
	        }
	    }
	    
	    public enum ClosingOptions
	    {
	        
	        SaveAndExit = 0,
	        
	        FinishAnalyze = 1,
	        
	        Cancel = 2,
	    }
	}
}
