/*
 * Lets a user pick a directory of Excel templates, edit how each template maps header cells and
 * table columns to fields, save those mappings back to the template's XML, and preview a copy
 * filled with dummy data. Each template is a subfolder holding an XML file named after the folder
 * and the base Excel file that XML names. CreateTemplateListView lists these folders, and
 * selecting one runs DeployView, which parses the XML through ExcelTemplate into three grids;
 * treeView1 shows one grid at a time. LoadParam must run before any template is selected, because
 * it fills headersOnly, tablesOnly and companysFields, the tables that combobox items, validation,
 * CreateXML and useTempButton_Click all look field names up in. The one-shot changeable flag lets
 * writes made by code pass without enabling the submit button. A red back color on the header-area
 * node blocks both saving and previewing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Globalization;
using System.Resources;
using System.Reflection;

using SizeControls;
using DataGridViewNumericUpDownElements;
using ExcelEntriesDefinitionSetting.DataObjects;

namespace ExcelEntriesDefinitionSetting {
	/// <summary>
	/// The form keeps all its editing state in fields that many handlers read and write: company,
	/// oldValue and changeable. A handler that writes a cell from code must set changeable just
	/// before the write so that the matching change handler consumes it.
	/// </summary>
	public class ExcelEntriesDefinitionForm : Form {

		//プログラムからの値の変更で登録ボタンを有効にしないためのフラグ
		private bool changeable;

		//一時ディレクトリ
		private string tmpDir;

		//会社名
		private string company;

		//変更前のセルの値
		string oldValue;

		//会社名とFieldの対応表(共有)
		//Comboboxのアイテムを作るのに使う
		private SortedList<string, Field> headersOnly;      //展開位置がヘッダのもの -> 名前のみの一次元配列
		/// <summary>
		/// Field names offered for table columns, keyed by name and including the placeholder
		/// entry. CreateXML and useTempButton_Click index it directly.
		/// </summary>
		private SortedList<string, Field> tablesOnly;       //展開位置が表のもの -> 名前のみの一次元配列
		/// <summary>
		/// Extra header fields for each company, keyed by company name. LoadParam replaces this
		/// with the caller's own instance, so later changes the caller makes to that list show up
		/// here.
		/// </summary>
		private SortedList<string, SortedList<string, Field>> companysFields;      //会社名に対して、アイテム一覧を取得する(多次元配列でデータ型の情報も含める)

		//表示言語
		internal static CultureInfo culture;
		/// <summary>
		/// These are static, so the culture and resources set by the most recent constructor call
		/// apply to every instance of the form.
		/// </summary>
		internal static ResourceManager rm;

		//全ての会社を対象とするテンプレートの会社名
		const string fieldOfCompanyName = "会社名";

		//テンプレート定義ツリーのノード名
		private string strBaseTable;
		/// <summary>
		/// treeView1_AfterSelect picks which view to show by comparing node text to these localized
		/// names, so the three texts must stay distinct.
		/// </summary>
		private string strAreaHeader;
		private string strAreaTable;

		//フィールド未指定(プレースホルダ)の表示名
		private string strPlaceholder;

		//テンプレートの社名が「全て」
		private string strAllCompanies;


		#region コントロールの宣言

		private IContainer components = null;
		private TreeView treeView1;
		/// <summary>
		/// Code indexes this grid's columns by position: 0 holds the column letters, 1 the row
		/// number, 2 the field-name combobox and 3 the picture size.
		/// </summary>
		private DataGridView templateHeaderDefine;
		/// <summary>
		/// Column 0 holds the column letters and column 1 the field name.
		/// </summary>
		private DataGridView templateTableDefine;
		private DataGridViewTextBoxColumn colRow;
		private DataGridViewNumericUpDownColumn colRowNumber;
		private TableLayoutPanel buttonTable;
		private Button cancelButton;
		private DataGridViewTextBoxColumn colTableColumn;
		private DataGridViewComboBoxColumn colField;
		private TableLayoutPanel mainTable;
		private GroupBox grpTemplateDef;
		private GroupBox grpTemplateList;
		private GroupBox grpUseIt;
		private Panel definitionPanel;
		private TableLayoutPanel templatesTable;
		private TreeView templatesTreeView;
		private TableLayoutPanel tempDefTable;
		private Button btnTemplateDir;
		private TextBox tempDir;
		/// <summary>
		/// DeployView fills this grid with three rows: the Excel file name, the template type, and,
		/// at index 2, the editable company combobox.
		/// </summary>
		private DataGridView templateDefGrid;
		private Button submitButton;
		private ToolStrip templateToolStrip;
		private ToolStripButton CreateTempToolButton;
		private TableLayoutPanel HtDefineTable;
		private GroupBox gtHeaderDefine;
		private GroupBox gtTableDefine;
		private TableLayoutPanel topTable;
		private Label firstRow;
		/// <summary>
		/// The designer limits the table start row to the range 1 through 1048576, which is Excel's
		/// last row.
		/// </summary>
		private NumericUpDown fROw;
		private DataGridViewTextBoxColumn colColumn;
		private DataGridViewNumericUpDownColumn colPx;
		private DataGridViewComboBoxColumn colName;
		private DataGridViewTextBoxColumn colReference;
		private ToolStripButton openExcelButton;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripButton useTempButton;
		private ToolStripSeparator toolStripSeparator1;
		private DataGridViewTextBoxColumn Column1;
		private DataGridViewTextBoxColumn Column3;
		private ToolStripButton deleteTempToolButton;
		#endregion



		/// <summary>
		/// 
		/// </summary>
		/// <param name="culture">表示言語</param>
		public ExcelEntriesDefinitionForm(CultureInfo culture) {
			//コントロールのインスタンス化
			InitializeComponent();

			//表示言語を設定
			ExcelEntriesDefinitionForm.culture = culture;
			// Resource strings are read from the ExcelEntriesDefinitionSetting.languageResource
			// resources embedded in this form's assembly.
			Assembly myAssembly = Assembly.GetAssembly(GetType());
			rm = new ResourceManager("ExcelEntriesDefinitionSetting.languageResource", myAssembly);

			this.Text = rm.GetString("FormTitle", culture);
			cancelButton.Text = rm.GetString("CancelButton", culture);
			submitButton.Text = rm.GetString("SubmitButton", culture);
			grpTemplateDef.Text = rm.GetString("TemplateDirectoryGroup", culture);
			btnTemplateDir.Text = rm.GetString("ReferButton", culture);
			grpTemplateList.Text = rm.GetString("TemplateListGroup", culture);
			CreateTempToolButton.Text = rm.GetString("CreateTemplateButton", culture);
			openExcelButton.Text = rm.GetString("OpenExcelButton", culture);
			useTempButton.Text = rm.GetString("UseTemplateButton", culture);
			grpUseIt.Text = rm.GetString("DefinitionGroup", culture);
			strBaseTable = rm.GetString("NodeBaseTable", culture);
			strAreaHeader = rm.GetString("NodeAreaHeader", culture);
			strAreaTable = rm.GetString("NodeAreaTable", culture);
			colColumn.HeaderText = rm.GetString("HeaderColumnHeader", culture);
			colPx.HeaderText = rm.GetString("HeaderRowHeader", culture);
			colName.HeaderText = rm.GetString("HeaderFieldHeader", culture);
			colReference.HeaderText = rm.GetString("HeaderSizeHeader", culture);
			Column1.HeaderText = rm.GetString("BasicItemHeader", culture);
			Column3.HeaderText = rm.GetString("BasicValueHeader", culture);
			gtTableDefine.Text = rm.GetString("TableSettingGroup", culture);
			firstRow.Text = rm.GetString("FirstRowLabel", culture);
			gtHeaderDefine.Text = rm.GetString("TableDefineGroup", culture);
			colTableColumn.HeaderText = rm.GetString("TableColumnHeader", culture);
			colField.HeaderText = rm.GetString("TableFieldHeader", culture);
			strPlaceholder = rm.GetString("PlaceholderName", culture);
			strAllCompanies = rm.GetString("AllCompanies", culture);

			// Submit starts disabled, and only the change handlers that react to user edits enable
			// it.
			submitButton.Enabled = false;

			changeable = false;

			// Company starts as the all-companies sentinel until DeployView reads a template's own
			// company.
			this.company = fieldOfCompanyName;

			//会社名とeachのテンプレートで使われるFieldの対応表(共有)
			//Comboboxのアイテムを作るのに使う
			headersOnly = new SortedList<string, Field>();        //返ってくる値は名前のみの一次元配列
			tablesOnly = new SortedList<string, Field>();         //返ってくる値は名前のみの一次元配列
			companysFields = new SortedList<string, SortedList<string, Field>>();      //会社名に対して、アイテム一覧を返す(多次元配列でデータ型の情報も含める)

			//一時ディレクトリ
			this.tmpDir = string.Empty;
		}

		/// <summary>
		/// Returns the text of the directory box. LoadParam or the folder dialog sets it, but the
		/// user can also type into the box.
		/// </summary>
		public string TemplateDirectory {
			get { return tempDir.Text; }
		}

		/// <summary>
		/// Call this once before the form is used. A temp directory that does not exist becomes
		/// empty, which keeps the Use button disabled. Names in headerParams and tableParams must
		/// be distinct and must differ from the placeholder name, because SortedList.Add throws
		/// ArgumentException on a duplicate key.
		/// </summary>
		public void LoadParam(string dirPath, string tmpDir, List<Field> headerParams, List<Field> tableParams, SortedList<string, SortedList<string, Field>> companysFields) {
			//一時ディレクトリ
			this.tmpDir = Directory.Exists(tmpDir) ? tmpDir : string.Empty;

			//使用ボタン利用可不可
			//取り敢えず取得できなかったら使用ボタンはFalseを返す
			useTempButton.Enabled = !(this.tmpDir.Equals(string.Empty));

			//テンプレートディレクトリの読み込み
			if(Directory.Exists(dirPath)) {
				tempDir.Text = dirPath;

				// The template list is filled only when the directory exists; otherwise it stays
				// empty.
				CreateTemplateListView(tempDir.Text);
			}

			colName.Items.Clear();
			colName.Items.Add(strPlaceholder);
			// The placeholder is stored as a Text field with empty dummy data, so looking up the
			// placeholder name succeeds in validation, saving and preview.
			headersOnly.Add(strPlaceholder, new Field(strPlaceholder, Field.FieldTypes.Text, string.Empty));
			foreach(Field f in headerParams) {
				colName.Items.Add(f.name);
				headersOnly.Add(f.name, f);
			}
			colField.Items.Clear();
			colField.Items.Add(strPlaceholder);
			tablesOnly.Add(strPlaceholder, new Field(strPlaceholder, Field.FieldTypes.Text, string.Empty));
			foreach(Field f in tableParams) {
				colField.Items.Add(f.name);
				tablesOnly.Add(f.name, f);
			}

			//コンボボックスのアイテムはExcelファイルが読み込まれた時にtextから変更する
			this.companysFields = companysFields;
		}

		/// <summary>
		/// Rebuilds the column-level field list. The common header fields are always added; the
		/// current company's fields are added too, unless the template is for all companies or the
		/// company has no entry. The method reads the company field, so DeployView must set company
		/// before calling it.
		/// </summary>
		private void ModifyCompanyNameCombobox(ExcelTemplate aTemp) {
			colName.Items.Clear();

			foreach(Field f in headersOnly.Values) {
				colName.Items.Add(f.name);
			}

			if(aTemp.Company.Equals(fieldOfCompanyName) || !companysFields.ContainsKey(company)) {
				return;
			}

			SortedList<string, Field> selectedCompany = companysFields[company];
			foreach(string fieldNames in selectedCompany.Keys) {
				colName.Items.Add(fieldNames);
			}
		}

		/// <summary>
		/// Refuses to leave the current view while the visible grid has any error text, and shows
		/// Msg001 instead.
		/// </summary>
		private void treeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e) {
			e.Cancel = !CheckSubmitable();
			if (e.Cancel) {
				string caption = rm.GetString("Msg001", culture);
				MessageBox.Show(caption);
				return;
			}
		}

		/// <summary>
		/// Hides all three views, then docks and shows only the view whose localized name matches
		/// the selected node. The template root node matches none of them, so selecting it leaves
		/// the panel empty.
		/// </summary>
		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e) {
			//タブの全ビューをリセット
			TabViewReset();

			//表示
			if(e.Node.Text.Equals(strBaseTable)) {
				templateDefGrid.Dock = DockStyle.Fill;
				templateDefGrid.Visible = true;
			} else if(e.Node.Text.Equals(strAreaHeader)) {
				templateHeaderDefine.Dock = DockStyle.Fill;
				templateHeaderDefine.Visible = true;
			} else if(e.Node.Text.Equals(strAreaTable)) {
				HtDefineTable.Dock = DockStyle.Fill;
				HtDefineTable.Visible = true;
			}
		}

		/// <summary>
		/// Acts on every direct child of definitionPanel: templateDefGrid, templateHeaderDefine and
		/// HtDefineTable.
		/// </summary>
		private void TabViewReset() {
			foreach(Control c in definitionPanel.Controls) {
				c.Dock = DockStyle.None;
				c.Visible = false;
			}
		}

		private void templateTableDefine_UserDeletedRow(object sender, DataGridViewRowEventArgs e) {
			submitButton.Enabled = true;
		}

		/// <summary>
		/// A true changeable means the change came from code. The flag is consumed here, so it
		/// covers exactly one change event.
		/// </summary>
		private void templateTableDefine_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
			if (changeable) {
				changeable = false;
				return;
			}
			submitButton.Enabled = true;
			return;
		}

		/// <summary>
		/// A new or empty field cell is shown as the placeholder. The write goes through
		/// changeable, so the value change it raises does not enable submit.
		/// </summary>
		private void templateTableDefine_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {

			if (e.Value == null && e.ColumnIndex == colField.Index) {

				changeable = true;

				templateTableDefine[e.ColumnIndex, e.RowIndex].Value = strPlaceholder;

			}
		}

		/// <summary>
		/// Column 0 holds the column letters. Old error text is cleared first, so a cell marked
		/// earlier is cleaned once its text is fixed. Empty text returns before the duplicate scan
		/// runs.
		/// </summary>
		private void templateTableDefine_CellValidated(object sender, DataGridViewCellEventArgs e) {
			if (e.ColumnIndex == 0) {
				//とりあえず エラーの解除
				templateTableDefine[e.ColumnIndex, e.RowIndex].ErrorText = string.Empty;

				//値取得
				object obj = templateTableDefine[e.ColumnIndex, e.RowIndex].Value;
				if(obj == null) {
					return;
				}

				string txt = obj.ToString().Trim();
				if (txt.Equals(string.Empty))
					return;

				//書き式チェック
				bool formattable = CellParseable(txt);

				//書き方が不正な場合、エラーを表示する
				if (!formattable) {
					string colReferenceErrMsg = rm.GetString("ExErrorText", culture);
					templateTableDefine[e.ColumnIndex, e.RowIndex].ErrorText = colReferenceErrMsg;
				}


				//セルの重複チェック
				SearchReferencePosition();
			}
		}

		/// <summary>
		/// 重複チェック
		/// </summary>
		private void SearchReferencePosition() {

			//座標記録用
			SortedList<string, int> positions = new SortedList<string, int>();
			// Holds the values seen more than once. The loop marks only the later rows, so the
			// first occurrence of each value is marked after the scan.
			List<string> doRegard = new List<string>();

			//グリッドの一番上から座標を記録してく
			for (int i = 0; i < templateTableDefine.RowCount - 1; i++) {
				object obj = templateTableDefine[0, i].Value;
				// The loop stops before the last row, which is the grid's new-row line, and skips
				// blank cells.
				if(obj == null || obj.ToString().Trim().Equals(string.Empty)) {
					continue;
				}

				string V = obj.ToString().Trim();

				//辞書(SortedList)に名前で格納する
				//検索も早く重複チェックも誰でも出来そうなのは辞書がBest
				if (positions.Count == 0 || !positions.ContainsKey(V)) {

					string colReferenceErrMsg = rm.GetString("ColErrorText", culture);
					// On a first occurrence, a stale duplicate error is dropped, but a format
					// error (ExErrorText) is kept.
					if (templateTableDefine[0, i].ErrorText.Equals(colReferenceErrMsg)) {
						templateTableDefine[0, i].ErrorText = string.Empty;
					}

					positions.Add(V, i);
				} else {
					string errMsg = rm.GetString("ColErrorText", culture);
					// A format error already on the cell takes precedence over the duplicate
					// message, and a row with a format error is not recorded.
					if (templateTableDefine[0, i].ErrorText.Equals(string.Empty)) {
						templateTableDefine[0, i].ErrorText = errMsg;
					}

					//Errorが出現したセルの行は書き込んでおく
					if (templateTableDefine[0, i].ErrorText.Equals(errMsg)) {
						if (!doRegard.Contains(V)) {
							doRegard.Add(V);
						}
					}
				}
			}

			//ループ
			foreach (string svalue in doRegard) {
				// Worked example: for rows A, B, A, the loop marks row 2 and this step marks row
				// 0, because positions maps A to 0.
				int x = positions[svalue];
				string errMsg = rm.GetString("ColErrorText", culture);
				templateTableDefine[0, x].ErrorText = errMsg;
			}
		}


		private bool IsTableGridValid() {
			bool ret = true;
			// Stops at the first row with any error text in column 0; the new-row line is
			// excluded.
			for (int i = 0; ret && i < templateTableDefine.RowCount - 1; i++) {
				if (!templateTableDefine[0, i].ErrorText.Equals(string.Empty))
					ret = false;
			}
			return ret;
		}

		private void templateHeaderDefine_UserDeletedRow(object sender, DataGridViewRowEventArgs e) {
			submitButton.Enabled = true;
		}

		private void templateHeaderDefine_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
			if (changeable) {
				changeable = false;
				return;
			}
			submitButton.Enabled = true;
			return;
		}

		/// <summary>
		/// Also fills an empty row-number cell with 0, so a displayed row carries 0 rather than
		/// null into the duplicate key and the saved Row attribute.
		/// </summary>
		private void templateHeaderDefine_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
			if (e.Value == null && e.ColumnIndex == colName.Index) {
				changeable = true;
				templateHeaderDefine[e.ColumnIndex, e.RowIndex].Value = strPlaceholder;
			} else if (e.Value == null && e.ColumnIndex == colPx.Index) {
				changeable = true;
				templateHeaderDefine[e.ColumnIndex, e.RowIndex].Value = 0;
			}
		}

		/// <summary>
		/// Runs in three stages: a format check on the column letters; then a duplicate scan when
		/// either the column or the row changes; then field handling when the field changes.
		/// </summary>
		private void templateHeaderDefine_CellValidated(object sender, DataGridViewCellEventArgs e) {
			if (e.ColumnIndex == colColumn.Index) {
				//とりあえず エラーの解除
				templateHeaderDefine[e.ColumnIndex, e.RowIndex].ErrorText = string.Empty;

				//値取得
				object obj = templateHeaderDefine[e.ColumnIndex, e.RowIndex].Value;
				if(obj == null) {
					return;
				}

				string txt = obj.ToString().Trim();
				if (txt.Equals(string.Empty))
					return;

				//書き式チェック
				bool formattable = CellParseable(txt);

				//書き方が不正な場合、エラーを表示する
				if (!formattable) {
					string errMsg = rm.GetString("ExErrorText", culture);
					templateHeaderDefine[e.ColumnIndex, e.RowIndex].ErrorText = errMsg;
				}
			}

			//重複はセルリファレンスのColumnIndexの変更のときにも検索を実行する
			if (e.ColumnIndex == colColumn.Index || e.ColumnIndex == colPx.Index) {
				SearchReferencePositions();
			}

			if (e.ColumnIndex == colName.Index) {

				// If the value differs from what it was when editing began, the old value that
				// DataError added to this cell's own items is removed. That value therefore
				// disappears once the user picks another field.
				string columnItem = templateHeaderDefine[e.ColumnIndex, e.RowIndex].Value.ToString();
				//エラー時の文字検索か
				if (!columnItem.Equals(oldValue)) {
					//エラー時の文字の削除
					((DataGridViewComboBoxCell)templateHeaderDefine[e.ColumnIndex, e.RowIndex]).Items.Remove(oldValue);
				}

				// A known field name clears the field error. An unknown name keeps any error
				// DataError set and is treated as Text.
				Field.FieldTypes type;
				if (headersOnly.ContainsKey(columnItem)) {
					type = headersOnly[columnItem].type;

					templateHeaderDefine[e.ColumnIndex, e.RowIndex].ErrorText = string.Empty;
				} else if (companysFields.ContainsKey(company) && companysFields[company].ContainsKey(columnItem)) {
					type = companysFields[company][columnItem].type;

					templateHeaderDefine[e.ColumnIndex, e.RowIndex].ErrorText = string.Empty;
				} else {
					type = Field.FieldTypes.Text;
				}



				// A picture field gets an editable size cell that starts as an empty Size, written
				// through changeable. Any other field gets a read-only text cell, which discards
				// any size entered earlier.
				if (type == Field.FieldTypes.Picture) {
					templateHeaderDefine[colReference.Index, e.RowIndex] = new SizeSelectorCell();
					templateHeaderDefine[colReference.Index, e.RowIndex].ReadOnly = false;

					changeable = true;
					templateHeaderDefine[colReference.Index, e.RowIndex].Value = new Size();
				} else  {
					templateHeaderDefine[colReference.Index, e.RowIndex] = new DataGridViewTextBoxCell();
					templateHeaderDefine[colReference.Index, e.RowIndex].ReadOnly = true;
				}


				// The header-area node loses its red mark only when no header row has error text
				// in the field column.
				bool bView = false;
				foreach (DataGridViewRow r in templateHeaderDefine.Rows) {
					if (!r.Cells[2].ErrorText.Equals(string.Empty)) {
						bView = true;
						break;
					}
				}
				if (!bView) {
					treeView1.Nodes[0].Nodes[1].BackColor = treeView1.Nodes[0].BackColor;
				}
			}
		}

		/// <summary>
		/// Works like SearchReferencePosition, but the key joins the column text to the row value:
		/// column B with row 3 gives the key B3. A duplicate always marks the row cell. It marks
		/// the column cell only when that cell has no format error, and doRegard records that
		/// choice so the first occurrence gets the same marks.
		/// </summary>
		private void SearchReferencePositions() {
			//座標記録用
			SortedList<string, int> positions = new SortedList<string, int>();
			SortedList<string, bool> doRegard = new SortedList<string, bool>();


			//グリッドの一番上から座標を記録してく
			for (int i = 0; i < templateHeaderDefine.RowCount - 1; i++) {
				object obj = templateHeaderDefine[0, i].Value;
				if(obj == null || obj.ToString().Trim().Equals(string.Empty)) {
					continue;
				}

				string C = obj.ToString().Trim();
				// Concatenating with an empty string turns a null row value into an empty string.
				string R = templateHeaderDefine[1, i].Value + string.Empty;
				string V = C + R;


				//辞書(SortedList)に名前で格納する
				//検索も早く重複チェックも誰でも出来そうなのは辞書がBest
				if (positions.Count == 0 || !positions.ContainsKey(V)) {
					//変更時にエラーメッセージが出ないように
					string errMsg = rm.GetString("ColErrorText", culture);
					if (templateHeaderDefine[0, i].ErrorText.Equals(errMsg))
						templateHeaderDefine[0, i].ErrorText = string.Empty;

					if (templateHeaderDefine[1, i].ErrorText.Equals(errMsg))
						templateHeaderDefine[1, i].ErrorText = string.Empty;
						
					positions.Add(V, i);
				} else {

					bool bColNameErr = false;

					string colReferenceErrMsg = rm.GetString("ExErrorText", culture);
					string errMsg = rm.GetString("ColErrorText", culture);
					// The format error stays on the column cell; the duplicate is then shown on
					// the row cell alone.
					if (!templateHeaderDefine[0, i].ErrorText.Equals(colReferenceErrMsg)) {
						templateHeaderDefine[0, i].ErrorText = errMsg;
						bColNameErr = true;
					}

					templateHeaderDefine[1, i].ErrorText = errMsg;

					//Errorが出現したセルの行は書き込んでおく
					if (!doRegard.ContainsKey(V)) {
						doRegard.Add(V, bColNameErr);
					}
				}
			}




			//ループ
			foreach (string svalue in doRegard.Keys) {
				// positions holds the first row for each key, so this step marks the earlier copy
				// of every duplicated cell reference.
				int x = positions[svalue];

				string errMsg = rm.GetString("ColErrorText", culture);
				if (doRegard[svalue])
					templateHeaderDefine[0, x].ErrorText = errMsg;

				templateHeaderDefine[1, x].ErrorText = errMsg;
			}
		}


		/// <summary>
		/// Checks columns 0 to 2: format and duplicate errors on columns 0 and 1, and unknown-field
		/// errors on column 2.
		/// </summary>
		private bool IsHeaderGridValid() {
			bool ret = true;
			for (int i = 0; ret && i < templateHeaderDefine.RowCount - 1; i++) {
				if (!templateHeaderDefine[0, i].ErrorText.Equals(string.Empty)
					|| !templateHeaderDefine[1, i].ErrorText.Equals(string.Empty)
					|| !templateHeaderDefine[2, i].ErrorText.Equals(string.Empty)) {
					ret = false;
				}
			}
			return ret;
		}

		/// <summary>
		/// Raised when a field cell's value is not among its combobox items, for example a field of
		/// another company read from XML. Adding the value to that cell's own items lets it
		/// display, and MsgDef001 flags the row.
		/// </summary>
		private void templateHeaderDefine_DataError(object sender, DataGridViewDataErrorEventArgs e) {

			if (e.ColumnIndex != colName.Index)
				return;

			((DataGridViewComboBoxCell)templateHeaderDefine[e.ColumnIndex, e.RowIndex]).Items.Add(templateHeaderDefine[e.ColumnIndex, e.RowIndex].Value);
			string errMessage = rm.GetString("MsgDef001", culture);

			templateHeaderDefine[e.ColumnIndex, e.RowIndex].ErrorText = errMessage;
		}

		/// <summary>
		/// The value is stored as text, so a null becomes an empty string. CellValidated compares
		/// against this value.
		/// </summary>
		private void templateHeaderDefine_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {
			oldValue = templateHeaderDefine[e.ColumnIndex, e.RowIndex].Value + string.Empty;
		}

		private void templateHeaderDefine_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
			oldValue = null;
		}

		//publicにすると不本意にほかの人がこれを勝手に使えてしまう
		//だから汎用的な処理は別のクラスに分けて実装する
		private bool CellParseable(string text) {
			if (text.Length == 3) {
				char[] chword = text.ToCharArray();
				if ('A' <= chword[0] && chword[0] <= 'W') {
					return text.ToUpper().Equals(text);
				}
				return 'X' == chword[0] && ('A' <= chword[1] && chword[1] <= 'F') && ('A' <= chword[2] && chword[2] <= 'D');
			}
			return text.Length < 3 && text.ToUpper().Equals(text);
		}

		/// <summary>
		/// 登録できるかを判定します
		/// </summary>
		/// <returns></returns>
		private bool CheckSubmitable() {
			//どちらかのタブのチェック
			if (templateTableDefine.Visible)
				return IsTableGridValid();
			// Visible is false for a grid whose parent is hidden, so only the grid currently on
			// screen is checked. templateTableDefine sits inside HtDefineTable.
			if (templateHeaderDefine.Visible) {
				return IsHeaderGridValid();
			}
			// The base-information view and an empty panel have nothing to check.
			return true;
		}

		/// <summary>
		/// Picking a folder replaces the directory text and reloads the list; cancelling the dialog
		/// changes nothing.
		/// </summary>
		private void btnTemplateRefer_Click(object sender, EventArgs e) {
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			DialogResult dr = dlg.ShowDialog();
			if (dr == DialogResult.OK) {
				tempDir.Text = dlg.SelectedPath;
				CreateTemplateListView(tempDir.Text);
			}
		}

		/// <summary>
		/// テンプレートの一覧を作成する
		/// </summary>
		/// <param name="path"></param>
		private void CreateTemplateListView(string path) {

			//初期化
			TabViewReset();
			// This clears only the template list; treeView1 keeps its nodes.
			templatesTreeView.Nodes.Clear();

			XmlDocument xmldoc = new XmlDocument();
			// With no resolver set, external DTDs and entities are not fetched while the template
			// XML loads.
			xmldoc.XmlResolver = null;
			// Directory.GetDirectories sits outside the try block, so a missing or invalid path
			// throws to the caller.
			string[] ary = Directory.GetDirectories(path);
			foreach (string strDir in ary) {
				// A folder counts as a template only when it holds an XML file named after the
				// folder, and that file's root has a BasicExcelFileName child naming a file that
				// exists in the folder. Any error while reading one folder skips just that folder.
				try {
					string lastFolderName = Path.GetFileName(strDir);
					string xmlPath = strDir + @"\" + lastFolderName + ".xml";


					//ファイルが存在しているか
					if (!File.Exists(xmlPath)) {
						continue;
					}

					//XMLが基本Excelファイル名の要素を持っているか
					xmldoc.Load(xmlPath);
					XmlElement root = xmldoc.DocumentElement;
					XmlNode basicExcelFileName = root.SelectSingleNode("BasicExcelFileName");
					if (basicExcelFileName == null)
						continue;
					if (!File.Exists(strDir + @"\" + basicExcelFileName.InnerText))
						continue;

					//テンプレートリストに登録
					templatesTreeView.Nodes.Add(lastFolderName);
				} catch (Exception) { }
			}
			xmldoc = null;
			return;
		}


		private void templatesTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e) {
			e.Cancel = !CheckSubmitable();
			if (e.Cancel) {
				string errMsg = rm.GetString("Msg001", culture);
				MessageBox.Show(errMsg);
				return;
			}
		}

		/// <summary>
		/// Loads the chosen template, then rebuilds treeView1 as the template node with base,
		/// header and table children in that order. Other code reaches the header node as
		/// Nodes[0].Nodes[1]. Finally the base node is selected, which shows the base grid.
		/// </summary>
		private void templatesTreeView_AfterSelect(object sender, TreeViewEventArgs e) {
			string templateName = templatesTreeView.SelectedNode.Text;

			//テンプレートの枠設定
			DeployView(templateName);

			treeView1.Enabled = true;

			//TreeViewをクリアして
			treeView1.Nodes.Clear();

			//テンプレートのノードを追加してやる
			TreeNode templateNode = treeView1.Nodes.Add(templateName);

			//ノードの取得
			TreeNode baseNode = templateNode.Nodes.Add(strBaseTable);
			templateNode.Nodes.Add(strAreaHeader);
			templateNode.Nodes.Add(strAreaTable);
			treeView1.ExpandAll();

			treeView1.SelectedNode = baseNode;

		}

		/// <summary>
		/// テンプレートデータの登録
		/// </summary>
		/// <param name="templateNm">テンプレート名</param>
		private void DeployView(string templateNm) {
			// Builds the path as tempDir, then the template name, then the template name with
			// .xml, joined by backslashes. Load throws if the file is missing.
			string templatePath = tempDir.Text + @"\" + templateNm + @"\" + templateNm + ".xml";

			XmlDocument xmldoc = new XmlDocument();
			xmldoc.XmlResolver = null;
			xmldoc.Load(templatePath);

			XmlElement root = xmldoc.DocumentElement;
			ExcelTemplate aTemp = new ExcelTemplate(templateNm, root);

			// The shared company field now follows this template. ModifyCompanyNameCombobox,
			// validation, CreateXML and the preview all read it.
			company = aTemp.Company;

			//基本エクセル
			string fieldExcelName = rm.GetString("BASIC_EXCEL_NAME", culture);
			string fieldExcelType = rm.GetString("BASIC_EXCEL_STATE", culture);
			string fieldExcelShop = rm.GetString("BASIC_XLS_SHOP", culture);
			string commanyName = company;

			// The stored sentinel fieldOfCompanyName is shown as the localized all-companies
			// label.
			if (company.Equals(fieldOfCompanyName))
				commanyName = strAllCompanies;

			templateDefGrid.Rows.Clear();
			templateDefGrid.Rows.Add(fieldExcelName, aTemp.ExcelFile);
			templateDefGrid.Rows.Add(fieldExcelType, aTemp.Type);
			// Row index 2 becomes an editable combobox listing the all-companies label followed by
			// every company key. templateDefGrid_CellValueChanged and ChangeCompany rely on this
			// row index.
			int nRow = templateDefGrid.Rows.Add(fieldExcelShop);
			templateDefGrid[1, nRow] = new DataGridViewComboBoxCell();
			templateDefGrid[1, nRow].ReadOnly = false;


			((DataGridViewComboBoxCell)templateDefGrid[1, nRow]).Items.Add(strAllCompanies);
			foreach (string str in companysFields.Keys) {
				((DataGridViewComboBoxCell)templateDefGrid[1, nRow]).Items.Add(str);
			}

			//登録
			changeable = true;
			// The write is bracketed by changeable, so the change handler skips ChangeCompany and
			// leaves submit disabled.
			templateDefGrid[1, nRow].Value = commanyName;
			changeable = false;

			ModifyCompanyNameCombobox(aTemp);



			//ヘッダ定義
			changeable = true;
			// Clearing and refilling the header grid raises change events. changeable is set
			// before each cell write so these events do not enable submit.
			templateHeaderDefine.Rows.Clear();
			changeable = false;
			List<HeaderEntryDefine> headers = aTemp.HeaderDefintion;
			foreach (HeaderEntryDefine aDef in headers) {

				// GetType().Equals compares exact types, so this branch matches only objects whose
				// runtime type is HeaderEntryDefinePicture.
				if (aDef.GetType().Equals(typeof(HeaderEntryDefinePicture))) {
					Size size = ((HeaderEntryDefinePicture)aDef).size;

					int newRow = templateHeaderDefine.Rows.Add();
					changeable = true;
					templateHeaderDefine[0, newRow].Value = aDef.cell.col;
					changeable = true;
					templateHeaderDefine[1, newRow].Value = aDef.cell.row;

					//出力形式がテキストではない(プレースホルダ)場合はフィールド名をプレースホルダの表示名とする
					if (aDef.field.name.Equals("プレースホルダ")) {
						// The XML stores the placeholder under the fixed label プレースホルダ. The grid
						// shows the localized placeholder name instead, and CreateXML maps it
						// back.
						changeable = true;
						templateHeaderDefine[2, newRow].Value = strPlaceholder;
					} else {
						changeable = true;
						templateHeaderDefine[2, newRow].Value = aDef.field.name;
					}

					templateHeaderDefine[3, newRow] = new SizeSelectorCell();
					templateHeaderDefine[3, newRow].ReadOnly = false;

					changeable = true;
					templateHeaderDefine[3, newRow].Value = size;
				} else if(aDef.field.name.Equals("プレースホルダ")) {
					templateHeaderDefine.Rows.Add(aDef.cell.col, aDef.cell.row, strPlaceholder);
				} else {
					templateHeaderDefine.Rows.Add(aDef.cell.col, aDef.cell.row, aDef.field.name);
				}
			}





			//テーブル定義
			changeable = true;
			// fROw_ValueChanged consumes this flag when the value actually changes.
			fROw.Value = aTemp.TableStartingRow;
			changeable = true;
			templateTableDefine.Rows.Clear();
			changeable = false;
			List<TableEntryDefine> tables = aTemp.TableDefinition;
			foreach (TableEntryDefine aDef in tables) {
				//出力形式がテキストではない(プレースホルダ)場合はフィールド名をプレースホルダの表示名とする
				string fieldName = aDef.field.name.Equals("プレースホルダ")
					? strPlaceholder : aDef.field.name;

				templateTableDefine.Rows.Add(aDef.col, fieldName);
			}



			xmldoc = null;
		}

		/// <summary>
		/// Saves only when the visible grid has no errors and the header-area node is not red. A
		/// successful save disables submit again; a failed save leaves it enabled.
		/// </summary>
		private void templateSubmitButton_Click(object sender, EventArgs e) {

			//エラーがあればメッセージを表示
			if (!CheckSubmitable() || treeView1.Nodes[0].Nodes[1].BackColor.Equals(Color.Red)) {
				string caption = rm.GetString("Msg001", culture);
				MessageBox.Show(caption);
				return;
			}


			bool bSucceeded = CreateXML();

			//登録の有無は登録ボタンをDisableにして確認している
			if (bSucceeded)
				submitButton.Enabled = false;
		}

		/// <summary>
		/// Rewrites the template's XML in place. It loads the file again from disk, updates
		/// FirstRow, Company, HeaderDefine and TableDefine, keeps all other elements, and saves
		/// over the file. Any exception, such as a field name missing from both lookups, returns
		/// false without saving.
		/// </summary>
		private bool CreateXML() {
			try {
				//保存先の名前の組み立て
				string templateName = treeView1.Nodes[0].Text;
				string saveNamePath = tempDir.Text + @"\" + templateName + @"\" + templateName + ".xml";

				XmlDocument document = new XmlDocument();
				document.XmlResolver = null;
				document.Load(saveNamePath);
				XmlElement root = document.DocumentElement;
				//Excelの条件設定
				bool firstRowState = !CheckSubmitable();

				//テーブル先頭行
				XmlNode firstRowValue = root.SelectSingleNode("FirstRow");
				// This is reached from templateSubmitButton_Click right after CheckSubmitable
				// returned true, so firstRowState is false there and FirstRow is written as False.
				if (firstRowValue == null) {
					XmlElement firstRowElement = document.CreateElement("FirstRow");
					firstRowElement.InnerText = firstRowState + string.Empty;
					root.AppendChild(firstRowElement);
				} else {
					firstRowValue.InnerText = firstRowState + string.Empty;
				}

				//会社名
				XmlNode companyValue = root.SelectSingleNode("Company");
				// A missing element is appended to the root and then selected again, so the code
				// after this works on a single node either way.
				if (companyValue == null) {
					XmlElement companyElement = document.CreateElement("Company");
					root.AppendChild(companyElement);

					companyValue = root.SelectSingleNode("Company");
				}
				companyValue.InnerText = company;

				//ヘッダ定義
				XmlNode headerDefine = root.SelectSingleNode("HeaderDefine");
				if (headerDefine == null) {
					XmlElement headerDefineElement = document.CreateElement("HeaderDefine");
					root.AppendChild(headerDefineElement);

					headerDefine = root.SelectSingleNode("HeaderDefine");
				}
				//ヘッダは値で新規登録
				headerDefine.InnerXml = string.Empty;
				// Setting InnerXml to empty drops the old Entry children but keeps the element's
				// attributes. Rows are written in grid order, except the trailing new-row line.
				for (int i = 0; i < templateHeaderDefine.Rows.Count - 1; i++) {
					XmlElement entryElement = document.CreateElement("Entry");
					entryElement.SetAttribute("Col", templateHeaderDefine[0, i].Value + string.Empty);
					entryElement.SetAttribute("Row", templateHeaderDefine[1, i].Value + string.Empty);

					XmlElement fieldElement = document.CreateElement("Field");

					// The name is looked up first in the common header fields, then in the current
					// company's fields.
					string strFieldName = templateHeaderDefine[2, i].Value.ToString();
					Field aField;
					if (headersOnly.ContainsKey(strFieldName))
						aField = headersOnly[strFieldName];
					else
						aField = companysFields[company][strFieldName];

					//プレースホルダの表示名の場合はフィールド名を"プレースホルダ"とする
					if(strFieldName.Equals(strPlaceholder)) {
						// The localized placeholder name is written back as the fixed label
						// プレースホルダ, which DeployView recognizes.
						fieldElement.SetAttribute("Label", "プレースホルダ");
					} else {
						fieldElement.SetAttribute("Label", strFieldName);
					}

					fieldElement.SetAttribute("Type", aField.type + string.Empty);
					fieldElement.SetAttribute("DummyData", aField.dummyValue);

					// A picture field gets a Size child with Width and Height attributes; an empty
					// size cell writes 0 and 0.
					if (aField.type == Field.FieldTypes.Picture) {
						Size pictureSize = new Size();
						if (templateHeaderDefine[3, i].Value != null)
							pictureSize = (Size)templateHeaderDefine[3, i].Value;

						XmlElement picSize = document.CreateElement("Size");
						picSize.SetAttribute("Width", pictureSize.Width + string.Empty);
						picSize.SetAttribute("Height", pictureSize.Height + string.Empty);

						fieldElement.AppendChild(picSize);
					}

					entryElement.AppendChild(fieldElement);
					headerDefine.AppendChild(entryElement);
				}

				//テーブル定義
				XmlNode tableDefine = root.SelectSingleNode("TableDefine");
				if (tableDefine == null) {
					XmlElement tableDefineElement = document.CreateElement("TableDefine");
					// A new TableDefine gets StartingRow when it is created. An existing
					// TableDefine gets the attribute added if it is absent, and then updated.
					tableDefineElement.SetAttribute("StartingRow", fROw.Value + string.Empty);
					root.AppendChild(tableDefineElement);

					tableDefine = root.SelectSingleNode("TableDefine");
				} else {
					if (tableDefine.Attributes["StartingRow"] == null) {
						XmlAttribute aAttribute = document.CreateAttribute("StartingRow");
						tableDefine.Attributes.Append(aAttribute);
					}
					tableDefine.Attributes["StartingRow"].Value = fROw.Value + string.Empty;
				}
				// Clearing the children here keeps the StartingRow attribute.
				tableDefine.InnerXml = string.Empty;
				for (int i = 0; i < templateTableDefine.Rows.Count - 1; i++) {

					XmlElement entryElement = document.CreateElement("Entry");
					entryElement.SetAttribute("Col", templateTableDefine[0, i].Value + string.Empty);

					XmlElement fieldElement = document.CreateElement("Field");
					string fieldNme = templateTableDefine[1, i].Value + string.Empty;
					// Indexes tablesOnly directly, so an unknown table field name throws and the
					// save fails.
					Field aField = tablesOnly[fieldNme];

					//プレースホルダの表示名の場合はフィールド名を"プレースホルダ"とする
					if(fieldNme.Equals(strPlaceholder)) {
						fieldElement.SetAttribute("Label", "プレースホルダ");
					} else {
						fieldElement.SetAttribute("Label", fieldNme);
					}

					fieldElement.SetAttribute("Type", aField.type + string.Empty);
					fieldElement.SetAttribute("DummyData", aField.dummyValue);

					entryElement.AppendChild(fieldElement);
					tableDefine.AppendChild(entryElement);
				}

				document.Save(saveNamePath);
				document = null;

				return true;
			} catch (Exception) {
				return false;
			}
		}

		private void Form1_FormClosing(object sender, FormClosingEventArgs e) {
		}

		private void cancelButton_Click(object sender, EventArgs e) {

			Close();
		}

		#region テンプレの編集処理
		/// <summary>
		/// Offers every company key to NewTemplateForm. On OK it creates the folder, copies the
		/// chosen Excel file in under the template name with its own extension, writes a basic XML
		/// through ExcelTemplate.CreateBasicTemplate, and selects the new node. Exceptions from
		/// creating or copying are not caught here; File.Copy throws when the target file already
		/// exists.
		/// </summary>
		private void CreateTempToolButton_Click(object sender, EventArgs e) {
			object[] items = new object[companysFields.Count];
			for (int i = 0; i < companysFields.Count; i++) {
				items[i] = companysFields.Keys[i];
			}


			NewTemplateForm dlg = new NewTemplateForm(TemplateDirectory, items);

			DialogResult dr = dlg.ShowDialog();
			if (dr == DialogResult.OK) {
				string templateName = dlg.TemplateName;
				ExcelTemplate.TemplateType type = dlg.Type;

				//フォルダの作成
				string templateFolderPath = TemplateDirectory + @"\" + templateName;
				Directory.CreateDirectory(templateFolderPath);


				//元ファイルはテンプレフォルダ内にコピー
				//xmlファイルの作成
				//テンプレートインスタンスの作成
				string extension = Path.GetExtension(dlg.XLSFile);
				string toFileName = templateFolderPath + @"\" + templateName + extension;
				File.Copy(dlg.XLSFile, toFileName);


				string xmlPath = templateFolderPath + @"\" + templateName + ".xml";
				ExcelTemplate aTemp =
					new ExcelTemplate(templateName, toFileName, type, dlg.Company);
				aTemp.CreateBasicTemplate(xmlPath);

				//テンプレートリストビューを更新する
				templatesTreeView.Select();
				TreeNode aNode = templatesTreeView.Nodes.Add(templateName);
				// Setting SelectedNode raises BeforeSelect and AfterSelect, so the new template is
				// deployed at once unless the visible grid has errors.
				templatesTreeView.SelectedNode = aNode;
			}
		}

		/// <summary>
		/// Deletes the selected template's folder recursively. If the delete throws but the folder
		/// is gone anyway, the node is still removed. If the folder remains, MsgDef005 is shown and
		/// nothing else changes.
		/// </summary>
		private void deleteTempToolButton_Click(object sender, EventArgs e) {

			if(templatesTreeView.SelectedNode == null) {
				return;
			}

			string templateName = templatesTreeView.SelectedNode.Text;


			//テンプレートのフォルダごと削除する
			string templateFolderPath = TemplateDirectory + @"\" + templateName;
			try {
				Directory.Delete(templateFolderPath, true);
			} catch (Exception) {
				if(Directory.Exists(templateFolderPath)) {
					MessageBox.Show(rm.GetString("MsgDef005", culture));
					return;
				}
			}

			//リストビューに表示しているテンプレートの名前を削除する
			TreeNode aNode = templatesTreeView.SelectedNode;
			// SelectedNode is cleared before the node is removed. Afterwards treeView1 is emptied
			// and disabled, and every view is hidden.
			templatesTreeView.SelectedNode = null;
			templatesTreeView.Nodes.Remove(aNode);
			treeView1.Enabled = false;
			treeView1.Nodes.Clear();

			foreach (Control c in definitionPanel.Controls) {
				c.Visible = false;
			}
		}
		#endregion



		/// <summary>
		/// Only a user change to the company value cell triggers a refresh; DeployView's own write
		/// is skipped through changeable.
		/// </summary>
		private void templateDefGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
			//会社名の行が変更された場合
			if (!changeable && e.RowIndex == 2 && e.ColumnIndex == 1) {	// the value cell: Mono also reports the label cell when DeployView adds the row
				ChangeCompany();
				submitButton.Enabled = true;
			}
		}

		/// <summary>
		/// 会社名の変更をヘッダ定義のフィールド一覧に反映する
		/// </summary>
		private void ChangeCompany() {
			// The all-companies label is stored as the fieldOfCompanyName sentinel.
			string selectedCompany = templateDefGrid[1, 2].Value + string.Empty;
			if (selectedCompany.Equals(strAllCompanies)) {
				selectedCompany = fieldOfCompanyName;
			}
			company = selectedCompany;

			// Each header row's combobox gets its own item list: the common fields, then the
			// company's fields. A value no longer in that list turns the header-area node red,
			// which blocks submit and preview until CellValidated on the field column finds no
			// field errors. Choosing all companies adds no company fields and sets no mark.
			foreach (DataGridViewRow r in templateHeaderDefine.Rows) {
				int index = colName.Index;
				DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)r.Cells[index];
				cell.Items.Clear();
				foreach (string fieldName in headersOnly.Keys) {
					cell.Items.Add(fieldName);
				}

				if (!company.Equals(fieldOfCompanyName) && companysFields.ContainsKey(company)) {
					SortedList<string, Field> fields = companysFields[company];
					foreach (string fieldName in fields.Keys) {
						cell.Items.Add(fieldName);
					}

					//選択中のフィールドが会社のフィールドにない場合はエラー表示
					if (cell.Value != null && !cell.Items.Contains(cell.Value)) {
						treeView1.Nodes[0].Nodes[1].BackColor = Color.Red;
					}
				}
			}
		}

		/// <summary>
		/// Opens the template's base Excel file with the shell's default program; the file name
		/// comes from row 0 of the base grid. A missing file or a failed launch does nothing.
		/// </summary>
		private void openExcelButton_Click(object sender, EventArgs e) {
			if (templatesTreeView.SelectedNode == null) {
				return;
			}

			//テンプレートのファイル名をGrid位置を指定して取得する
			string templateName = treeView1.Nodes[0].Text;
			string excelFileName = templateDefGrid[1, 0].Value + string.Empty;

			//ディレクトリの取得
			string excelFilePath = TemplateDirectory + @"\" + templateName + @"\" + excelFileName;
			//取り敢えずファイル存在しないならば戻す
			if (!File.Exists(excelFilePath))
				return;

			try {
				ProcessStartInfo aInfo = new ProcessStartInfo(excelFilePath);
				aInfo.UseShellExecute = true;
				Process.Start(aInfo);
			} catch (Exception) { }
		}

		/// <summary>
		/// Builds a preview in four steps. It copies the base Excel file to a GUID-named file in
		/// the temp directory, collects dummy values from both grids, has
		/// AlbIO.MSExcelIO.ProduceDocument write them into the copy, and opens the copy. A failed
		/// copy, a false result or a failed launch ends the handler quietly.
		/// </summary>
		private void useTempButton_Click(object sender, EventArgs e) {
			if (templatesTreeView.SelectedNode == null) {
				return;
			}

			Color treeNodeColor = treeView1.Nodes[0].Nodes[1].BackColor;
			if (treeNodeColor.Equals(Color.Red)) {
				string caption = rm.GetString("Msg001", culture);
				MessageBox.Show(caption);
				return;
			}

			string templateName = treeView1.Nodes[0].Text;
			string excelFileName = templateDefGrid[1, 0].Value + string.Empty;

			//ディレクトリの取得
			string saveNamePath = TemplateDirectory + @"\" + templateName + @"\" + excelFileName;

			//一時ファイル名の作成
			string extention = Path.GetExtension(saveNamePath);
			// A fresh GUID name keeps repeated previews from overwriting one another.
			string processTmpFile = tmpDir + @"\" + Guid.NewGuid() + extention;

			//一時ファイルを用意出来なかった場合戻る
			try {
				File.Copy(saveNamePath, processTmpFile);
			} catch (Exception) {
				return;
			}



			//ヘッダ行
			SortedList<string, string[]> headerLabels = new SortedList<string, string[]>();
			SortedList<string, Size> headerPictures = new SortedList<string, Size>();
			// All picture cells share one label: the dummy value of the last picture field in grid
			// order.
			string pictureLabel = string.Empty;
			for (int i = 0; i < templateHeaderDefine.Rows.Count - 1; i++) {
				//ラベルが未定の場合はスキップする
				//もしくはフィールドが未定の場合

				string column = templateHeaderDefine[0, i].Value + string.Empty;
				string row = templateHeaderDefine[1, i].Value + string.Empty;
				string field = templateHeaderDefine[2, i].Value + string.Empty;
				if (column.Equals(string.Empty) || row.Equals(string.Empty)
					|| field.Equals(string.Empty)) {
					continue;
				}

				Field aField;
				// Uses the same lookup order as CreateXML; rows whose field is unknown are left
				// out of the preview.
				if (headersOnly.ContainsKey(field))
					aField = headersOnly[field];
				else if (companysFields.ContainsKey(company) && companysFields[company].ContainsKey(field))
					aField = companysFields[company][field];
				else
					continue;


				if (aField != null) {
					if (aField.type == Field.FieldTypes.Text) {
						string[] strPoss = { column, row, aField.dummyValue };
						// Keyed by column plus row, so C and 4 give C4. A later row with the same
						// key replaces the earlier one.
						headerLabels[column + row] = strPoss;
					} else {
						Size size = new Size();
						if (templateHeaderDefine[3, i].Value != null)
							size = (Size)templateHeaderDefine[3, i].Value;
						headerPictures[column + row] = size;
						pictureLabel = aField.dummyValue;
					}
				}
			}




			//明細行
			int tableBeginRow = (int)fROw.Value;

			// Each table field gets five dummy rows from the start row: a start row of 10 with
			// column B gives keys B10 to B14.
			SortedList<string, string[]> tableData = new SortedList<string, string[]>();
			for (int i = 0; i < templateTableDefine.Rows.Count - 1; i++) {
				//ラベルが未定の場合はスキップする
				//もしくはフィールドが未定の場合
				string column = templateTableDefine[0, i].Value + string.Empty;
				string field = templateTableDefine[1, i].Value + string.Empty;
				if (column.Equals(string.Empty) || field.Equals(string.Empty))
					continue;

				// Throws KeyNotFoundException for a name missing from tablesOnly, and this handler
				// does not catch it.
				Field aField = tablesOnly[field];

				//明細行は5行分のダミーデータを作る
				for (int j = 0; j < 5; j++) {
					string row = (tableBeginRow + j) + string.Empty;
					string[] strPos = { column, row, aField.dummyValue };
					tableData[column + row] = strPos;
				}
			}




			//出力する
			if (!AlbIO.MSExcelIO.ProduceDocument(headerLabels, tableData,
				pictureLabel, headerPictures, tableBeginRow, processTmpFile, tableBeginRow + 5)) {
				// The last argument passed to ProduceDocument, start row plus five, ends the dummy
				// table: 15 for a start row of 10.
				return;
			}


			//出力したファイルを開く
			try {
				ProcessStartInfo aInfo = new ProcessStartInfo(processTmpFile);
				aInfo.UseShellExecute = true;
				Process.Start(aInfo);
			} catch (Exception) { }
		}


		/// <summary>
		/// Follows the same one-shot changeable pattern as the grid change handlers.
		/// </summary>
		private void fROw_ValueChanged(object sender, EventArgs e) {
			if (changeable) {
				changeable = false;
				return;
			}
			submitButton.Enabled = true;
			return;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// definitionPanel stacks templateDefGrid, templateHeaderDefine and HtDefineTable, all
		/// hidden at start. HtDefineTable holds the first-row box above templateTableDefine.
		/// treeView1 starts disabled until a template is chosen. templateDefGrid lets users neither
		/// add nor delete rows, so its Rows.Count includes no new-row line.
		/// </summary>
		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ExcelEntriesDefinitionForm));
			this.treeView1 = new TreeView();
			this.templateHeaderDefine = new DataGridView();
			this.colColumn = new DataGridViewTextBoxColumn();
			this.colPx = new DataGridViewNumericUpDownColumn();
			this.colName = new DataGridViewComboBoxColumn();
			this.colReference = new DataGridViewTextBoxColumn();
			this.templateTableDefine = new DataGridView();
			this.colTableColumn = new DataGridViewTextBoxColumn();
			this.colField = new DataGridViewComboBoxColumn();
			this.colRow = new DataGridViewTextBoxColumn();
			this.colRowNumber = new DataGridViewNumericUpDownColumn();
			this.buttonTable = new TableLayoutPanel();
			this.cancelButton = new Button();
			this.submitButton = new Button();
			this.mainTable = new TableLayoutPanel();
			this.definitionPanel = new Panel();
			this.HtDefineTable = new TableLayoutPanel();
			this.gtHeaderDefine = new GroupBox();
			this.gtTableDefine = new GroupBox();
			this.topTable = new TableLayoutPanel();
			this.firstRow = new Label();
			this.fROw = new NumericUpDown();
			this.templateDefGrid = new DataGridView();
			this.Column1 = new DataGridViewTextBoxColumn();
			this.Column3 = new DataGridViewTextBoxColumn();
			this.grpTemplateDef = new GroupBox();
			this.tempDefTable = new TableLayoutPanel();
			this.btnTemplateDir = new Button();
			this.tempDir = new TextBox();
			this.grpTemplateList = new GroupBox();
			this.templatesTable = new TableLayoutPanel();
			this.templateToolStrip = new ToolStrip();
			this.CreateTempToolButton = new ToolStripButton();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.deleteTempToolButton = new ToolStripButton();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.openExcelButton = new ToolStripButton();
			this.toolStripSeparator3 = new ToolStripSeparator();
			this.useTempButton = new ToolStripButton();
			this.templatesTreeView = new TreeView();
			this.grpUseIt = new GroupBox();
			((ISupportInitialize)(this.templateHeaderDefine)).BeginInit();
			((ISupportInitialize)(this.templateTableDefine)).BeginInit();
			this.buttonTable.SuspendLayout();
			this.mainTable.SuspendLayout();
			this.definitionPanel.SuspendLayout();
			this.HtDefineTable.SuspendLayout();
			this.gtHeaderDefine.SuspendLayout();
			this.gtTableDefine.SuspendLayout();
			this.topTable.SuspendLayout();
			((ISupportInitialize)(this.fROw)).BeginInit();
			((ISupportInitialize)(this.templateDefGrid)).BeginInit();
			this.grpTemplateDef.SuspendLayout();
			this.tempDefTable.SuspendLayout();
			this.grpTemplateList.SuspendLayout();
			this.templatesTable.SuspendLayout();
			this.templateToolStrip.SuspendLayout();
			this.grpUseIt.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeView1
			// 
			this.treeView1.Dock = DockStyle.Fill;
			this.treeView1.Enabled = false;
			this.treeView1.HideSelection = false;
			this.treeView1.Location = new Point(3, 16);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new Size(278, 125);
			this.treeView1.TabIndex = 1;
			this.treeView1.AfterSelect += new TreeViewEventHandler(this.treeView1_AfterSelect);
			this.treeView1.BeforeSelect += new TreeViewCancelEventHandler(this.treeView1_BeforeSelect);
			// 
			// templateHeaderDefine
			// 
			this.templateHeaderDefine.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.templateHeaderDefine.Columns.AddRange(new DataGridViewColumn[] {
				this.colColumn,
				this.colPx,
				this.colName,
				this.colReference});
			this.templateHeaderDefine.Location = new Point(113, 0);
			this.templateHeaderDefine.Name = "templateHeaderDefine";
			this.templateHeaderDefine.Size = new Size(369, 117);
			this.templateHeaderDefine.TabIndex = 0;
			this.templateHeaderDefine.Visible = false;
			this.templateHeaderDefine.CellValueChanged += new DataGridViewCellEventHandler(this.templateHeaderDefine_CellValueChanged);
			this.templateHeaderDefine.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.templateHeaderDefine_CellBeginEdit);
			this.templateHeaderDefine.CellValidated += new DataGridViewCellEventHandler(this.templateHeaderDefine_CellValidated);
			this.templateHeaderDefine.UserDeletedRow += new DataGridViewRowEventHandler(this.templateHeaderDefine_UserDeletedRow);
			this.templateHeaderDefine.CellFormatting += new DataGridViewCellFormattingEventHandler(this.templateHeaderDefine_CellFormatting);
			this.templateHeaderDefine.CellEndEdit += new DataGridViewCellEventHandler(this.templateHeaderDefine_CellEndEdit);
			this.templateHeaderDefine.DataError += new DataGridViewDataErrorEventHandler(this.templateHeaderDefine_DataError);
			// 
			// colColumn
			// 
			this.colColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.colColumn.HeaderText = "Column";
			this.colColumn.Name = "colColumn";
			// 
			// colPx
			// 
			this.colPx.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.colPx.HeaderText = "Row";
			this.colPx.Maximum = new decimal(new int[] {
				1048576,
				0,
				0,
				0});
			this.colPx.Name = "colPx";
			// 
			// colName
			// 
			this.colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.colName.HeaderText = "Field";
			this.colName.Name = "colName";
			this.colName.Resizable = DataGridViewTriState.True;
			this.colName.SortMode = DataGridViewColumnSortMode.Automatic;
			// 
			// colReference
			// 
			this.colReference.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.colReference.HeaderText = "Size";
			this.colReference.Name = "colReference";
			this.colReference.ReadOnly = true;
			this.colReference.Resizable = DataGridViewTriState.True;
			this.colReference.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// templateTableDefine
			// 
			this.templateTableDefine.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.templateTableDefine.Columns.AddRange(new DataGridViewColumn[] {
				this.colTableColumn,
				this.colField});
			this.templateTableDefine.Dock = DockStyle.Fill;
			this.templateTableDefine.Location = new Point(3, 16);
			this.templateTableDefine.Name = "templateTableDefine";
			this.templateTableDefine.Size = new Size(346, 63);
			this.templateTableDefine.TabIndex = 1;
			this.templateTableDefine.CellValueChanged += new DataGridViewCellEventHandler(this.templateTableDefine_CellValueChanged);
			this.templateTableDefine.CellValidated += new DataGridViewCellEventHandler(this.templateTableDefine_CellValidated);
			this.templateTableDefine.UserDeletedRow += new DataGridViewRowEventHandler(this.templateTableDefine_UserDeletedRow);
			this.templateTableDefine.CellFormatting += new DataGridViewCellFormattingEventHandler(this.templateTableDefine_CellFormatting);
			// 
			// colTableColumn
			// 
			this.colTableColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			this.colTableColumn.HeaderText = "Column";
			this.colTableColumn.Name = "colTableColumn";
			// 
			// colField
			// 
			this.colField.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.colField.HeaderText = "Field";
			this.colField.Name = "colField";
			this.colField.Resizable = DataGridViewTriState.True;
			this.colField.SortMode = DataGridViewColumnSortMode.Automatic;
			// 
			// colRow
			// 
			this.colRow.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.colRow.HeaderText = "Column";
			this.colRow.Name = "colRow";
			// 
			// colRowNumber
			// 
			this.colRowNumber.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.colRowNumber.HeaderText = "Row";
			this.colRowNumber.Maximum = new decimal(new int[] {
				1048576,
				0,
				0,
				0});
			this.colRowNumber.Name = "colRowNumber";
			// 
			// buttonTable
			// 
			this.buttonTable.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.buttonTable.ColumnCount = 2;
			this.buttonTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.buttonTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.buttonTable.Controls.Add(this.cancelButton, 1, 0);
			this.buttonTable.Controls.Add(this.submitButton, 0, 0);
			this.buttonTable.Location = new Point(608, 404);
			this.buttonTable.Name = "buttonTable";
			this.buttonTable.RowCount = 1;
			this.buttonTable.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.buttonTable.Size = new Size(194, 29);
			this.buttonTable.TabIndex = 1;
			// 
			// cancelButton
			// 
			this.cancelButton.Dock = DockStyle.Fill;
			this.cancelButton.Location = new Point(100, 3);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(91, 23);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
			// 
			// submitButton
			// 
			this.submitButton.Dock = DockStyle.Fill;
			this.submitButton.Enabled = false;
			this.submitButton.Location = new Point(3, 3);
			this.submitButton.Name = "submitButton";
			this.submitButton.Size = new Size(91, 23);
			this.submitButton.TabIndex = 2;
			this.submitButton.Text = "Submit";
			this.submitButton.UseVisualStyleBackColor = true;
			this.submitButton.Click += new EventHandler(this.templateSubmitButton_Click);
			// 
			// mainTable
			// 
			this.mainTable.ColumnCount = 2;
			this.mainTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 36.04396F));
			this.mainTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 63.95604F));
			this.mainTable.Controls.Add(this.definitionPanel, 1, 0);
			this.mainTable.Controls.Add(this.grpTemplateDef, 0, 0);
			this.mainTable.Controls.Add(this.grpTemplateList, 0, 1);
			this.mainTable.Controls.Add(this.grpUseIt, 0, 2);
			this.mainTable.Controls.Add(this.buttonTable, 1, 3);
			this.mainTable.Dock = DockStyle.Fill;
			this.mainTable.Location = new Point(0, 0);
			this.mainTable.Name = "mainTable";
			this.mainTable.RowCount = 4;
			this.mainTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 55F));
			this.mainTable.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.mainTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 150F));
			this.mainTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
			this.mainTable.Size = new Size(805, 436);
			this.mainTable.TabIndex = 2;
			// 
			// definitionPanel
			// 
			this.definitionPanel.Controls.Add(this.HtDefineTable);
			this.definitionPanel.Controls.Add(this.templateDefGrid);
			this.definitionPanel.Controls.Add(this.templateHeaderDefine);
			this.definitionPanel.Dock = DockStyle.Fill;
			this.definitionPanel.Location = new Point(293, 3);
			this.definitionPanel.Name = "definitionPanel";
			this.mainTable.SetRowSpan(this.definitionPanel, 3);
			this.definitionPanel.Size = new Size(509, 395);
			this.definitionPanel.TabIndex = 3;
			// 
			// HtDefineTable
			// 
			this.HtDefineTable.ColumnCount = 1;
			this.HtDefineTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.HtDefineTable.Controls.Add(this.gtHeaderDefine, 0, 1);
			this.HtDefineTable.Controls.Add(this.gtTableDefine, 0, 0);
			this.HtDefineTable.Location = new Point(22, 240);
			this.HtDefineTable.Name = "HtDefineTable";
			this.HtDefineTable.RowCount = 2;
			this.HtDefineTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
			this.HtDefineTable.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.HtDefineTable.Size = new Size(358, 138);
			this.HtDefineTable.TabIndex = 3;
			this.HtDefineTable.Visible = false;
			// 
			// gtHeaderDefine
			// 
			this.gtHeaderDefine.Controls.Add(this.templateTableDefine);
			this.gtHeaderDefine.Dock = DockStyle.Fill;
			this.gtHeaderDefine.Location = new Point(3, 53);
			this.gtHeaderDefine.Name = "gtHeaderDefine";
			this.gtHeaderDefine.Size = new Size(352, 82);
			this.gtHeaderDefine.TabIndex = 0;
			this.gtHeaderDefine.TabStop = false;
			this.gtHeaderDefine.Text = "Table definition";
			// 
			// gtTableDefine
			// 
			this.gtTableDefine.Controls.Add(this.topTable);
			this.gtTableDefine.Dock = DockStyle.Fill;
			this.gtTableDefine.Location = new Point(3, 3);
			this.gtTableDefine.Name = "gtTableDefine";
			this.gtTableDefine.Size = new Size(352, 44);
			this.gtTableDefine.TabIndex = 1;
			this.gtTableDefine.TabStop = false;
			this.gtTableDefine.Text = "Table settings";
			// 
			// topTable
			// 
			this.topTable.ColumnCount = 2;
			this.topTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 21.96532F));
			this.topTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 78.03468F));
			this.topTable.Controls.Add(this.firstRow, 0, 0);
			this.topTable.Controls.Add(this.fROw, 1, 0);
			this.topTable.Dock = DockStyle.Fill;
			this.topTable.Location = new Point(3, 16);
			this.topTable.Name = "topTable";
			this.topTable.RowCount = 1;
			this.topTable.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.topTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.topTable.Size = new Size(346, 25);
			this.topTable.TabIndex = 0;
			// 
			// firstRow
			// 
			this.firstRow.Anchor = AnchorStyles.Left;
			this.firstRow.AutoSize = true;
			this.firstRow.Location = new Point(3, 6);
			this.firstRow.Name = "firstRow";
			this.firstRow.Size = new Size(68, 13);
			this.firstRow.TabIndex = 0;
			this.firstRow.Text = "First row";
			// 
			// fROw
			// 
			this.fROw.Dock = DockStyle.Fill;
			this.fROw.Location = new Point(79, 3);
			this.fROw.Maximum = new decimal(new int[] {
				1048576,
				0,
				0,
				0});
			this.fROw.Minimum = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.fROw.Name = "fROw";
			this.fROw.Size = new Size(264, 20);
			this.fROw.TabIndex = 1;
			this.fROw.Value = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.fROw.ValueChanged += new EventHandler(this.fROw_ValueChanged);
			// 
			// templateDefGrid
			// 
			this.templateDefGrid.AllowUserToAddRows = false;
			this.templateDefGrid.AllowUserToDeleteRows = false;
			this.templateDefGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.templateDefGrid.Columns.AddRange(new DataGridViewColumn[] {
				this.Column1,
				this.Column3});
			this.templateDefGrid.Location = new Point(0, 126);
			this.templateDefGrid.Name = "templateDefGrid";
			this.templateDefGrid.RowHeadersVisible = false;
			this.templateDefGrid.Size = new Size(258, 71);
			this.templateDefGrid.TabIndex = 2;
			this.templateDefGrid.Visible = false;
			this.templateDefGrid.CellValueChanged += new DataGridViewCellEventHandler(this.templateDefGrid_CellValueChanged);
			// 
			// Column1
			// 
			this.Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
			this.Column1.HeaderText = "Field";
			this.Column1.Name = "Column1";
			this.Column1.ReadOnly = true;
			this.Column1.Width = 54;
			// 
			// Column3
			// 
			this.Column3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.Column3.HeaderText = "Value";
			this.Column3.Name = "Column3";
			this.Column3.ReadOnly = true;
			// 
			// grpTemplateDef
			// 
			this.grpTemplateDef.Controls.Add(this.tempDefTable);
			this.grpTemplateDef.Dock = DockStyle.Fill;
			this.grpTemplateDef.Location = new Point(3, 3);
			this.grpTemplateDef.Name = "grpTemplateDef";
			this.grpTemplateDef.Size = new Size(284, 49);
			this.grpTemplateDef.TabIndex = 0;
			this.grpTemplateDef.TabStop = false;
			this.grpTemplateDef.Text = "Template directory";
			// 
			// tempDefTable
			// 
			this.tempDefTable.ColumnCount = 2;
			this.tempDefTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tempDefTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
			this.tempDefTable.Controls.Add(this.btnTemplateDir, 1, 0);
			this.tempDefTable.Controls.Add(this.tempDir, 0, 0);
			this.tempDefTable.Dock = DockStyle.Fill;
			this.tempDefTable.Location = new Point(3, 16);
			this.tempDefTable.Name = "tempDefTable";
			this.tempDefTable.RowCount = 1;
			this.tempDefTable.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tempDefTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			this.tempDefTable.Size = new Size(278, 30);
			this.tempDefTable.TabIndex = 0;
			// 
			// btnTemplateDir
			// 
			this.btnTemplateDir.Dock = DockStyle.Fill;
			this.btnTemplateDir.Location = new Point(211, 3);
			this.btnTemplateDir.Name = "btnTemplateDir";
			this.btnTemplateDir.Size = new Size(64, 24);
			this.btnTemplateDir.TabIndex = 2;
			this.btnTemplateDir.Text = "...";
			this.btnTemplateDir.UseVisualStyleBackColor = true;
			this.btnTemplateDir.Click += new EventHandler(this.btnTemplateRefer_Click);
			// 
			// tempDir
			// 
			this.tempDir.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
			this.tempDir.Location = new Point(3, 5);
			this.tempDir.Name = "tempDir";
			this.tempDir.Size = new Size(202, 20);
			this.tempDir.TabIndex = 3;
			// 
			// grpTemplateList
			// 
			this.grpTemplateList.Controls.Add(this.templatesTable);
			this.grpTemplateList.Dock = DockStyle.Fill;
			this.grpTemplateList.Location = new Point(3, 58);
			this.grpTemplateList.Name = "grpTemplateList";
			this.grpTemplateList.Size = new Size(284, 190);
			this.grpTemplateList.TabIndex = 1;
			this.grpTemplateList.TabStop = false;
			this.grpTemplateList.Text = "Templates";
			// 
			// templatesTable
			// 
			this.templatesTable.ColumnCount = 1;
			this.templatesTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.templatesTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.templatesTable.Controls.Add(this.templateToolStrip, 0, 0);
			this.templatesTable.Controls.Add(this.templatesTreeView, 0, 1);
			this.templatesTable.Dock = DockStyle.Fill;
			this.templatesTable.Location = new Point(3, 16);
			this.templatesTable.Name = "templatesTable";
			this.templatesTable.RowCount = 2;
			this.templatesTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
			this.templatesTable.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.templatesTable.Size = new Size(278, 171);
			this.templatesTable.TabIndex = 0;
			// 
			// templateToolStrip
			// 
			this.templateToolStrip.GripStyle = ToolStripGripStyle.Hidden;
			this.templateToolStrip.Items.AddRange(new ToolStripItem[] {
				this.CreateTempToolButton,
				this.toolStripSeparator1,
				this.deleteTempToolButton,
				this.toolStripSeparator2,
				this.openExcelButton,
				this.toolStripSeparator3,
				this.useTempButton});
			this.templateToolStrip.Location = new Point(0, 0);
			this.templateToolStrip.Name = "templateToolStrip";
			this.templateToolStrip.Size = new Size(278, 25);
			this.templateToolStrip.TabIndex = 0;
			this.templateToolStrip.Text = "templateToolStrip";
			// 
			// CreateTempToolButton
			// 
			this.CreateTempToolButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.CreateTempToolButton.Image = ((Image)(resources.GetObject("CreateTempToolButton.Image")));
			this.CreateTempToolButton.ImageTransparentColor = Color.Magenta;
			this.CreateTempToolButton.Name = "CreateTempToolButton";
			this.CreateTempToolButton.Size = new Size(33, 22);
			this.CreateTempToolButton.Text = "New";
			this.CreateTempToolButton.ToolTipText = "Create a template";
			this.CreateTempToolButton.Click += new EventHandler(this.CreateTempToolButton_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(6, 25);
			// 
			// deleteTempToolButton
			// 
			this.deleteTempToolButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.deleteTempToolButton.Image = ((Image)(resources.GetObject("deleteTempToolButton.Image")));
			this.deleteTempToolButton.ImageTransparentColor = Color.Magenta;
			this.deleteTempToolButton.Name = "deleteTempToolButton";
			this.deleteTempToolButton.Size = new Size(54, 22);
			this.deleteTempToolButton.Text = "Delete";
			this.deleteTempToolButton.Click += new EventHandler(this.deleteTempToolButton_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new Size(6, 25);
			// 
			// openExcelButton
			// 
			this.openExcelButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.openExcelButton.Image = ((Image)(resources.GetObject("openExcelButton.Image")));
			this.openExcelButton.ImageTransparentColor = Color.Magenta;
			this.openExcelButton.Name = "openExcelButton";
			this.openExcelButton.Size = new Size(90, 22);
			this.openExcelButton.Text = "Open Excel";
			this.openExcelButton.Click += new EventHandler(this.openExcelButton_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new Size(6, 25);
			// 
			// useTempButton
			// 
			this.useTempButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.useTempButton.Image = ((Image)(resources.GetObject("useTempButton.Image")));
			this.useTempButton.ImageTransparentColor = Color.Magenta;
			this.useTempButton.Name = "useTempButton";
			this.useTempButton.Size = new Size(52, 22);
			this.useTempButton.Text = "Use";
			this.useTempButton.Click += new EventHandler(this.useTempButton_Click);
			// 
			// templatesTreeView
			// 
			this.templatesTreeView.Dock = DockStyle.Fill;
			this.templatesTreeView.HideSelection = false;
			this.templatesTreeView.Location = new Point(3, 28);
			this.templatesTreeView.Name = "templatesTreeView";
			this.templatesTreeView.Size = new Size(272, 140);
			this.templatesTreeView.TabIndex = 1;
			this.templatesTreeView.AfterSelect += new TreeViewEventHandler(this.templatesTreeView_AfterSelect);
			this.templatesTreeView.BeforeSelect += new TreeViewCancelEventHandler(this.templatesTreeView_BeforeSelect);
			// 
			// grpUseIt
			// 
			this.grpUseIt.Controls.Add(this.treeView1);
			this.grpUseIt.Dock = DockStyle.Fill;
			this.grpUseIt.Location = new Point(3, 254);
			this.grpUseIt.Name = "grpUseIt";
			this.grpUseIt.Size = new Size(284, 144);
			this.grpUseIt.TabIndex = 2;
			this.grpUseIt.TabStop = false;
			this.grpUseIt.Text = "Definition";
			// 
			// ExcelEntriesDefinitionForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(805, 436);
			this.Controls.Add(this.mainTable);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExcelEntriesDefinitionForm";
			this.ShowIcon = false;
			this.Text = "Excel Entries Definition";
			this.FormClosing += new FormClosingEventHandler(this.Form1_FormClosing);
			((ISupportInitialize)(this.templateHeaderDefine)).EndInit();
			((ISupportInitialize)(this.templateTableDefine)).EndInit();
			this.buttonTable.ResumeLayout(false);
			this.mainTable.ResumeLayout(false);
			this.definitionPanel.ResumeLayout(false);
			this.HtDefineTable.ResumeLayout(false);
			this.gtHeaderDefine.ResumeLayout(false);
			this.gtTableDefine.ResumeLayout(false);
			this.topTable.ResumeLayout(false);
			this.topTable.PerformLayout();
			((ISupportInitialize)(this.fROw)).EndInit();
			((ISupportInitialize)(this.templateDefGrid)).EndInit();
			this.grpTemplateDef.ResumeLayout(false);
			this.tempDefTable.ResumeLayout(false);
			this.tempDefTable.PerformLayout();
			this.grpTemplateList.ResumeLayout(false);
			this.templatesTable.ResumeLayout(false);
			this.templatesTable.PerformLayout();
			this.templateToolStrip.ResumeLayout(false);
			this.templateToolStrip.PerformLayout();
			this.grpUseIt.ResumeLayout(false);
			this.ResumeLayout(false);
		}

	}
}
