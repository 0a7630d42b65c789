/*
 * Shows the stored settings of one processing job in an editable two-column grid, lets the user
 * save a folder path, and starts an external program with the grid values as its arguments. The
 * constructor first builds a key string from its two string arguments, then getProcResult reads
 * eleven values from an XML file, whose path is derived from IGManager.ProgramLocation, into the
 * grid and the name box. Editing the grid or the name box sets _DataModify, and BTN_Start_Click
 * writes the edits back through setProcResult before it builds the launch string, so the file and
 * the launched arguments agree. BTN_Exit_Click writes TB_FilePath to a file and sets _EditFlg,
 * which callers read through WasSaved after the form closes.
 */
using TelmeNix.Definitions;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using System.Windows.Forms;
using System.IO;
using AlbIO;

namespace TelmeNix.Forms
{
    /// <summary>
    /// 処理設定の確認・起動フォーム
    /// </summary>
    public class ConForm : Form
    {
        //------------------------------------------------------------
        //Component Designer generated code
        //------------------------------------------------------------
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // 引数から作成したキー情報
        private string _KeyProcWk = string.Empty;
        /// <summary>
        /// Built once in the constructor as cut(t, 4) followed by t with cut(t, 3) inserted at
        /// index 5, so t needs at least five characters or Insert throws. Example: for t =
        /// "ABCDEFGH", cut(t, 4) reads A and E and gives "ZV", and cut(t, 3) gives "ZWT", so this
        /// becomes "ZVABCDEZWTFGH". For display only, s is inserted at index 3: with s = "xy" the
        /// box shows "ZVAxyBCDEZWTFGH", after a resolved prefix, the length 2 and a resolved
        /// separator.
        /// </summary>
        private string _KeyProc = string.Empty;

        // 設定保存済みフラグ
        private bool _EditFlg = false;

        /// <summary>
        /// 終了ボタン押下フラグ
        /// </summary>
        public bool close = false;

        /// <summary>
        /// データ編集中フラグ
        /// </summary>
        private bool _DataModify = false;

        /// <summary>
        /// 作業単位で起動したかどうか
        /// </summary>
        private bool _SaveResult = false;

        private Button BTN_Exit;
        private GroupBox GB_Main;
        private Panel panel1;
        /// <summary>
        /// Holds the folder text that BTN_Exit_Click writes to its own file; a blank or
        /// whitespace-only value makes that button do nothing.
        /// </summary>
        private TextBox TB_FilePath;
        private RichTextBox RTB_ProcFile;
        private GroupBox GB_Procces;
        private RichTextBox RTB_Procname;
        private Button BTN_Close;
        private TableLayoutPanel TLP_ProcesList;
        /// <summary>
        /// Column 0 holds the read-only label and column 1 holds the value; BTN_Start_Click reads
        /// column 1 by row index, so the rows are positional.
        /// </summary>
        private DataGridView DGV_Processes;
        private DataGridViewTextBoxColumn ProcNoColumn;
        private DataGridViewTextBoxColumn ProcessesColumn;
        private DataGridViewTextBoxColumn DGV_WorkProcessesColumn;
        private DataGridViewTextBoxColumn DGV_WorkProcessNo;
        private Panel Panel_Base;
        private RichTextBox RTB_URLData;
        private Button BTN_Start;
        private GroupBox GB_Procname;
        /// <summary>
        /// Job name that is saved along with the grid values and is also appended to the launch
        /// string; editing it marks the data as modified.
        /// </summary>
        private RichTextBox RTB_ProcName;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent here never assigns components, so this branch only matters if a
            // component container is added later; the base call still disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //------------------------------------------------------------
        //Windows Form Designer generated code
        //------------------------------------------------------------
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Panel_Base = new System.Windows.Forms.Panel();
            this.GB_Main = new System.Windows.Forms.GroupBox();
            this.TLP_ProcesList = new System.Windows.Forms.TableLayoutPanel();
            this.RTB_ProcFile = new System.Windows.Forms.RichTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.RTB_URLData = new System.Windows.Forms.RichTextBox();
            this.BTN_Start = new System.Windows.Forms.Button();
            this.DGV_Processes = new System.Windows.Forms.DataGridView();
            this.ProcNoColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProcessesColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GB_Procname = new System.Windows.Forms.GroupBox();
            this.RTB_ProcName = new System.Windows.Forms.RichTextBox();
            this.GB_Procces = new System.Windows.Forms.GroupBox();
            this.BTN_Exit = new System.Windows.Forms.Button();
            this.RTB_Procname = new System.Windows.Forms.RichTextBox();
            this.TB_FilePath = new System.Windows.Forms.TextBox();
            this.BTN_Close = new System.Windows.Forms.Button();
            this.DGV_WorkProcessesColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DGV_WorkProcessNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Panel_Base.SuspendLayout();
            this.GB_Main.SuspendLayout();
            this.TLP_ProcesList.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_Processes)).BeginInit();
            this.GB_Procname.SuspendLayout();
            this.GB_Procces.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel_Base
            // 
            this.Panel_Base.Controls.Add(this.GB_Main);
            this.Panel_Base.Controls.Add(this.GB_Procces);
            this.Panel_Base.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel_Base.Location = new System.Drawing.Point(0, 0);
            this.Panel_Base.Name = StringResolver.DecodeString(-1831814156);
            this.Panel_Base.Size = new System.Drawing.Size(415, 675);
            this.Panel_Base.TabIndex = 0;
            // 
            // GB_Main
            // 
            this.GB_Main.Controls.Add(this.TLP_ProcesList);
            this.GB_Main.Location = new System.Drawing.Point(9, 12);
            this.GB_Main.Name = "GB_Main";
            this.GB_Main.Size = new System.Drawing.Size(396, 487);
            this.GB_Main.TabIndex = 7;
            this.GB_Main.TabStop = false;
            // 
            // TLP_ProcesList
            // 
            this.TLP_ProcesList.ColumnCount = 1;
            this.TLP_ProcesList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TLP_ProcesList.Controls.Add(this.RTB_ProcFile, 0, 2);
            this.TLP_ProcesList.Controls.Add(this.panel1, 0, 3);
            this.TLP_ProcesList.Controls.Add(this.DGV_Processes, 0, 0);
            this.TLP_ProcesList.Controls.Add(this.GB_Procname, 0, 1);
            this.TLP_ProcesList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TLP_ProcesList.Location = new System.Drawing.Point(3, 16);
            this.TLP_ProcesList.Name = "TLP_ProcesList";
            this.TLP_ProcesList.RowCount = 4;
            this.TLP_ProcesList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 228F));
            this.TLP_ProcesList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TLP_ProcesList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.TLP_ProcesList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.TLP_ProcesList.Size = new System.Drawing.Size(390, 468);
            this.TLP_ProcesList.TabIndex = 7;
            // 
            // RTB_ProcFile
            // 
            this.RTB_ProcFile.BackColor = System.Drawing.SystemColors.Control;
            this.RTB_ProcFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RTB_ProcFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RTB_ProcFile.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.RTB_ProcFile.Location = new System.Drawing.Point(3, 301);
            this.RTB_ProcFile.Name = "RTB_ProcFile";
            this.RTB_ProcFile.ReadOnly = true;
            this.RTB_ProcFile.Size = new System.Drawing.Size(384, 104);
            this.RTB_ProcFile.TabIndex = 5;
            this.RTB_ProcFile.Text = "開始ボタンを押すと、ブラウザが自動で立ち上がり、処理を開始します。";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.RTB_URLData);
            this.panel1.Controls.Add(this.BTN_Start);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 408);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(390, 60);
            this.panel1.TabIndex = 7;
            // 
            // RTB_URLData
            // 
            this.RTB_URLData.Location = new System.Drawing.Point(3, 3);
            this.RTB_URLData.Name = "RTB_URLData";
            this.RTB_URLData.Size = new System.Drawing.Size(303, 54);
            this.RTB_URLData.TabIndex = 6;
            this.RTB_URLData.Text = "";
            // 
            // BTN_Start
            // 
            this.BTN_Start.Location = new System.Drawing.Point(312, 13);
            this.BTN_Start.Name = "BTN_Start";
            this.BTN_Start.Size = new System.Drawing.Size(68, 28);
            this.BTN_Start.TabIndex = 4;
            this.BTN_Start.Text = "開始";
            this.BTN_Start.UseVisualStyleBackColor = true;
            this.BTN_Start.Click += new System.EventHandler(this.BTN_Start_Click);
            // 
            // DGV_Processes
            // 
            this.DGV_Processes.AllowUserToAddRows = false;
            this.DGV_Processes.AllowUserToDeleteRows = false;
            this.DGV_Processes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV_Processes.ColumnHeadersVisible = false;
            this.DGV_Processes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ProcNoColumn,
            this.ProcessesColumn});
            this.DGV_Processes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DGV_Processes.Location = new System.Drawing.Point(3, 0);
            this.DGV_Processes.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.DGV_Processes.Name = "DGV_Processes";
            this.DGV_Processes.RowHeadersVisible = false;
            this.DGV_Processes.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.DGV_Processes.Size = new System.Drawing.Size(384, 225);
            this.DGV_Processes.TabIndex = 8;
            this.DGV_Processes.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_ProcList_CellValueChanged);
            // 
            // ProcNoColumn
            // 
            this.ProcNoColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ProcNoColumn.HeaderText = "処理番号";
            this.ProcNoColumn.Name = "ProcNoColumn";
            this.ProcNoColumn.ReadOnly = true;
            this.ProcNoColumn.Width = 5;
            // 
            // ProcessesColumn
            // 
            this.ProcessesColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ProcessesColumn.HeaderText = "処理名称";
            this.ProcessesColumn.Name = "ProcessesColumn";
            // 
            // GB_Procname
            // 
            this.GB_Procname.Controls.Add(this.RTB_ProcName);
            this.GB_Procname.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GB_Procname.Location = new System.Drawing.Point(3, 231);
            this.GB_Procname.Name = "GB_Procname";
            this.GB_Procname.Size = new System.Drawing.Size(384, 64);
            this.GB_Procname.TabIndex = 9;
            this.GB_Procname.TabStop = false;
            this.GB_Procname.Text = "GB_Procname";
            // 
            // RTB_ProcName
            // 
            this.RTB_ProcName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RTB_ProcName.Location = new System.Drawing.Point(3, 16);
            this.RTB_ProcName.Name = "RTB_ProcName";
            this.RTB_ProcName.Size = new System.Drawing.Size(378, 45);
            this.RTB_ProcName.TabIndex = 0;
            this.RTB_ProcName.Text = "";
            this.RTB_ProcName.TextChanged += new System.EventHandler(this.RTB_ProcName_TextChanged);
            // 
            // GB_Procces
            // 
            this.GB_Procces.Controls.Add(this.BTN_Close);
            this.GB_Procces.Controls.Add(this.RTB_Procname);
            this.GB_Procces.Controls.Add(this.TB_FilePath);
            this.GB_Procces.Controls.Add(this.BTN_Exit);
            this.GB_Procces.Location = new System.Drawing.Point(9, 505);
            this.GB_Procces.Name = "GB_Procces";
            this.GB_Procces.Size = new System.Drawing.Size(396, 161);
            this.GB_Procces.TabIndex = 1;
            this.GB_Procces.TabStop = false;
            // 
            // BTN_Exit
            // 
            this.BTN_Exit.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.BTN_Exit.Location = new System.Drawing.Point(241, 118);
            this.BTN_Exit.Name = "BTN_Exit";
            this.BTN_Exit.Size = new System.Drawing.Size(68, 26);
            this.BTN_Exit.TabIndex = 4;
            this.BTN_Exit.Text = "終了";
            this.BTN_Exit.UseVisualStyleBackColor = true;
            this.BTN_Exit.Click += new System.EventHandler(this.BTN_Exit_Click);
            // 
            // RTB_Procname
            // 
            this.RTB_Procname.BackColor = System.Drawing.SystemColors.Control;
            this.RTB_Procname.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RTB_Procname.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.RTB_Procname.Location = new System.Drawing.Point(9, 19);
            this.RTB_Procname.Name = "RTB_Procname";
            this.RTB_Procname.ReadOnly = true;
            this.RTB_Procname.Size = new System.Drawing.Size(374, 59);
            this.RTB_Procname.TabIndex = 6;
            this.RTB_Procname.Text = "前の画面に戻ります。";
            // 
            // TB_FilePath
            // 
            this.TB_FilePath.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.TB_FilePath.Location = new System.Drawing.Point(9, 90);
            this.TB_FilePath.Name = "TB_FilePath";
            this.TB_FilePath.Size = new System.Drawing.Size(374, 22);
            this.TB_FilePath.TabIndex = 2;
            // 
            // BTN_Close
            // 
            this.BTN_Close.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.BTN_Close.Location = new System.Drawing.Point(315, 118);
            this.BTN_Close.Name = "BTN_Close";
            this.BTN_Close.Size = new System.Drawing.Size(68, 26);
            this.BTN_Close.TabIndex = 7;
            this.BTN_Close.Text = "戻る";
            this.BTN_Close.UseVisualStyleBackColor = true;
            this.BTN_Close.Click += new System.EventHandler(this.BTN_Close_Click);
            // 
            // DGV_WorkProcessesColumn
            // 
            this.DGV_WorkProcessesColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.DGV_WorkProcessesColumn.HeaderText = "処理番号";
            this.DGV_WorkProcessesColumn.Name = "DGV_WorkProcessesColumn";
            this.DGV_WorkProcessesColumn.ReadOnly = true;
            // 
            // DGV_WorkProcessNo
            // 
            this.DGV_WorkProcessNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DGV_WorkProcessNo.HeaderText = "処理名称";
            this.DGV_WorkProcessNo.Name = "DGV_WorkProcessNo";
            // 
            // ConForm
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(415, 675);
            this.Controls.Add(this.Panel_Base);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(431, 713);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(431, 713);
            this.Name = "ConForm";
            this.ShowIcon = false;
            this.Text = "Form ";
            this.Panel_Base.ResumeLayout(false);
            this.GB_Main.ResumeLayout(false);
            this.TLP_ProcesList.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DGV_Processes)).EndInit();
            this.GB_Procname.ResumeLayout(false);
            this.GB_Procces.ResumeLayout(false);
            this.GB_Procces.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        //------------------------------------------------------------
        //生成イベントハンドラ
        //------------------------------------------------------------
        /// <summary>
        /// フォーム生成時に実行するハンドラ
        /// </summary>
        /// <param name="s">処理名称</param>
        /// <param name="t">ファイルパス</param>
        /// <param name="limited">作業単位で起動したかどうか</param>
        public ConForm( string s, string t, bool limited)
        {
            //コンポーネントの初期化
            InitializeComponent();

            //画面の初期化
            //タイトル
            this.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831826148), IGManager.Culture);
            //パネルのグループボックス
            GB_Procces.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831826173), IGManager.Culture);
            //文章エリア
            RTB_Procname.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831825958), IGManager.Culture);
            //終了ボタン
            BTN_Exit.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831825929), IGManager.Culture);
            //起動ボタン
            BTN_Start.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831825951), IGManager.Culture);
            //中身のグループボックス
            GB_Main.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831826025), IGManager.Culture);
            //処理説明欄
            RTB_ProcFile.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831825998), IGManager.Culture);
            //戻るボタン
            BTN_Close.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831813861), IGManager.Culture);
            //処理名称のグループボックス
            GB_Procname.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831826350), IGManager.Culture);
            //一覧の項目名
            string rowName1 = IGManager.Strings.GetString(StringResolver.DecodeString(-1831826328), IGManager.Culture);
            string rowName2 = IGManager.Strings.GetString(StringResolver.DecodeString(-1831826422), IGManager.Culture);
            string rowName3 = IGManager.Strings.GetString(StringResolver.DecodeString(-1831826399), IGManager.Culture);
            string rowName4 = IGManager.Strings.GetString(StringResolver.DecodeString(-1831826179), IGManager.Culture);
            string rowName5 = IGManager.Strings.GetString(StringResolver.DecodeString(-1831826273), IGManager.Culture);
            string rowName6 = IGManager.Strings.GetString(StringResolver.DecodeString(-1831826248), IGManager.Culture);
            string rowName7 = IGManager.Strings.GetString(StringResolver.DecodeString(-1831825573), IGManager.Culture);
            string rowName8 = IGManager.Strings.GetString(StringResolver.DecodeString(-1831825546), IGManager.Culture);
            string rowName9 = IGManager.Strings.GetString(StringResolver.DecodeString(-1831825645), IGManager.Culture);
            string rowName10 = IGManager.Strings.GetString(StringResolver.DecodeString(-1831825617), IGManager.Culture);

            // 引数を保持
            _KeyProcWk = s;

            // 必要情報を引数で取得
            _KeyProc = _KeyProc + cut(t, 4) + t.Insert(5, cut(t, 3));

            // キー情報を表示
            RTB_URLData.Text = StringResolver.DecodeString(-1831825464) + _KeyProcWk.Length + StringResolver.DecodeString(-1831825472) + _KeyProc.Insert(3, _KeyProcWk);

            // 作業起動の画面から取得したかどうか
            _SaveResult = limited;

            // 処理情報を取得
            getProcResult(out string getKeyProc,
                          out string getGAT_STARTDATETIME,
                          out string getGAT_ENDDATETIME,
                          out string getGAT_NOTERULE,
                          out string getGAT_NUMBERRULE,
                          out string getGAT_CLASSRULE,
                          out string getGAT_GEOPTNCLASSRULE,
                          out string getGAT_SEGMENTRULE,
                          out string getGAT_OTHERSRULE,
                          out string getGAT_RESULTDAT,
                          out string getGAT_PROCNAME);

            //データグリッドビューに結果を格納
            DGV_Processes.Rows.Add(rowName1, getKeyProc);
            // Row order must match the parameter order of setProcResult, because BTN_Start_Click
            // passes column 1 of rows 0 to 9 by index as the key, the start time, the end time and
            // the rule values, in exactly this sequence.
            DGV_Processes.Rows.Add(rowName2, getGAT_STARTDATETIME);
            DGV_Processes.Rows.Add(rowName3, getGAT_ENDDATETIME);
            DGV_Processes.Rows.Add(rowName4, getGAT_NOTERULE);
            DGV_Processes.Rows.Add(rowName5, getGAT_NUMBERRULE);
            DGV_Processes.Rows.Add(rowName6, getGAT_CLASSRULE);
            DGV_Processes.Rows.Add(rowName7, getGAT_GEOPTNCLASSRULE);
            DGV_Processes.Rows.Add(rowName8, getGAT_SEGMENTRULE);
            DGV_Processes.Rows.Add(rowName9, getGAT_OTHERSRULE);
            DGV_Processes.Rows.Add(rowName10, getGAT_RESULTDAT);

            // 処理名称
            RTB_ProcName.Text = getGAT_PROCNAME;
        }

        /// <summary>
        /// 設定を保存して閉じたかどうか
        /// </summary>
        /// <returns></returns>
        internal bool WasSaved()
        {
            // Becomes true only after BTN_Exit_Click writes the folder file successfully; closing
            // through BTN_Close or the window frame leaves it false.
            return _EditFlg;
        }

        /// <summary>
        /// 処理情報をXMLファイルから取得
        /// </summary>
        /// <returns></returns>
        private void getProcResult(out string GAT_KEYPROC,
                                   out string GAT_STARTDATETIME,
                                   out string GAT_ENDDATETIME,
                                   out string GAT_NOTERULE,
                                   out string GAT_NUMBERRULE,
                                   out string GAT_CLASSRULE,
                                   out string GAT_GEOPTNCLASSRULE,
                                   out string GAT_SEGMENTRULE,
                                   out string GAT_OTHERSRULE,
                                   out string GAT_RESULTDAT,
                                   out string GAT_PROCNAME)
        {
            // 初期化
            GAT_KEYPROC = string.Empty;
            GAT_STARTDATETIME = string.Empty;
            GAT_ENDDATETIME = string.Empty;
            GAT_NOTERULE = string.Empty;
            GAT_NUMBERRULE = string.Empty;
            GAT_CLASSRULE = string.Empty;
            GAT_GEOPTNCLASSRULE = string.Empty;
            GAT_SEGMENTRULE = string.Empty;
            GAT_OTHERSRULE = string.Empty;
            GAT_RESULTDAT = string.Empty;
            GAT_PROCNAME = string.Empty;

            // ファイルパスの初期化
            string filePath = TelmeNix_Definitions.AppendTertiarySuffix(IGManager.ProgramLocation);

            // ファイルパスがない場合は、処理終了
            if (!File.Exists(filePath))
            {
                // A missing file is not an error: all eleven outputs stay empty, so the grid shows
                // ten labelled rows with blank values and the name box stays empty.
                return;
            }

            // 処理情報を代入
            XmlDocument xmlDoc = new XmlDocument();
            // Any exception from Load or from a lookup is swallowed. Outputs that were already
            // read keep their values, and the rest stay empty.
            try
            {
                // XMLファイルを読み込む
                xmlDoc.Load(filePath);

                // ドキュメントのルートのエレメントを取得
                XmlElement nodes = xmlDoc.DocumentElement;

                // Each name is looked up under the root element, and a missing element leaves its
                // output empty. setProcResult uses the same eleven names in the same order, so a
                // name changed in one place must be changed in the other.
                getKeyResult(ref GAT_KEYPROC, StringResolver.DecodeString(-1831816448), ref nodes);
                getKeyResult(ref GAT_STARTDATETIME, StringResolver.DecodeString(-1831825416), ref nodes);
                getKeyResult(ref GAT_ENDDATETIME, StringResolver.DecodeString(-1831825426), ref nodes);
                getKeyResult(ref GAT_NOTERULE, StringResolver.DecodeString(-1831825507), ref nodes);
                getKeyResult(ref GAT_NUMBERRULE, StringResolver.DecodeString(-1831825514), ref nodes);
                getKeyResult(ref GAT_CLASSRULE, StringResolver.DecodeString(-1831825526), ref nodes);
                getKeyResult(ref GAT_GEOPTNCLASSRULE, StringResolver.DecodeString(-1831825476), ref nodes);
                getKeyResult(ref GAT_SEGMENTRULE, StringResolver.DecodeString(-1831825486), ref nodes);
                getKeyResult(ref GAT_OTHERSRULE, StringResolver.DecodeString(-1831825799), ref nodes);
                getKeyResult(ref GAT_RESULTDAT, StringResolver.DecodeString(-1831825498), ref nodes);
                getKeyResult(ref GAT_PROCNAME, StringResolver.DecodeString(-1831825830), ref nodes);
            }
            catch (System.Exception)
            {
            }
            finally
            {
                xmlDoc = null;
            }
        }
        /// <summary>
        ///処理情報をXMLファイルに保存
        /// </summary>
        /// <returns></returns>
        private void setProcResult(string GAT_KEYPROC,
                                   string GAT_STARTDATETIME,
                                   string GAT_ENDDATETIME,
                                   string GAT_NOTERULE,
                                   string GAT_NUMBERRULE,
                                   string GAT_CLASSRULE,
                                   string GAT_GEOPTNCLASSRULE,
                                   string GAT_SEGMENTRULE,
                                   string GAT_OTHERSRULE,
                                   string GAT_RESULTDAT,
                                   string GAT_PROCNAME)
        {
            // ファイル作成中のメッセージ格納用
            string setFileError = string.Empty;

            // ファイルパスの初期化
            string filePath = TelmeNix_Definitions.AppendTertiarySuffix(IGManager.ProgramLocation);

            //ファイルパスがない場合は、ファイルを作成する
            if (!File.Exists(filePath) && !XmlIO.CreateXmlDoc(filePath,
                                                              StringResolver.DecodeString(-1831825845),
                                                              ref setFileError))
            {
                //エラーの場合は、処理をやめる
                return;
            }

            // 処理情報を代入
            XmlDocument xmlDoc = new XmlDocument();
            // Any exception while loading, updating or saving is swallowed and no message is
            // shown, so the caller cannot tell whether the values reached the file.
            try
            {
                // XMLファイルを読み込む
                xmlDoc.Load(filePath);

                // ドキュメントのルートのエレメントを取得
                XmlElement nodes = xmlDoc.DocumentElement;

                // setKeyResult creates any element that is missing, so a file freshly made by
                // CreateXmlDoc gains all eleven children on the first save.
                setKeyResult(GAT_KEYPROC, xmlDoc, nodes, StringResolver.DecodeString(-1831816448));
                setKeyResult(GAT_STARTDATETIME, xmlDoc, nodes, StringResolver.DecodeString(-1831825416));
                setKeyResult(GAT_ENDDATETIME, xmlDoc, nodes, StringResolver.DecodeString(-1831825426));
                setKeyResult(GAT_NOTERULE, xmlDoc, nodes, StringResolver.DecodeString(-1831825507));
                setKeyResult(GAT_NUMBERRULE, xmlDoc, nodes, StringResolver.DecodeString(-1831825514));
                setKeyResult(GAT_CLASSRULE, xmlDoc, nodes, StringResolver.DecodeString(-1831825526));
                setKeyResult(GAT_GEOPTNCLASSRULE, xmlDoc, nodes, StringResolver.DecodeString(-1831825476));
                setKeyResult(GAT_SEGMENTRULE, xmlDoc, nodes, StringResolver.DecodeString(-1831825486));
                setKeyResult(GAT_OTHERSRULE, xmlDoc, nodes, StringResolver.DecodeString(-1831825799));
                setKeyResult(GAT_RESULTDAT, xmlDoc, nodes, StringResolver.DecodeString(-1831825498));
                setKeyResult(GAT_PROCNAME, xmlDoc, nodes, StringResolver.DecodeString(-1831825830));

                //ファイル出力(XMLファイルを保存する)
                xmlDoc.Save(filePath);
            }
            catch (System.Exception)
            {
            }
            finally
            {
                xmlDoc = null;
            }
        }
        /// <summary>
        /// 処理情報をノードから取得
        /// </summary>
        /// <param name="getData">取得データ</param>
        /// <param name="getName">取得キー</param>
        /// <param name="nodes">ノード</param>
        private void getKeyResult(ref string getData, string getName, ref XmlElement nodes)
        {
            // SelectSingleNode treats getName as an XPath expression evaluated from the root
            // element; if there are duplicates, the first match wins.
            XmlNode keyNode = nodes.SelectSingleNode(getName);
            if (keyNode != null)
            {
                // InnerText joins the text of all descendants, so an element with nested children
                // returns their combined text.
                getData = keyNode.InnerText;
            }
        }

        /// <summary>
        /// 処理情報をノードに代入
        /// </summary>
        /// <param name="setData">代入データ</param>
        /// <param name="xmlDoc">保持ファイル</param>
        /// <param name="nodes">ノード</param>
        /// <param name="setName">キー名</param>
        private void setKeyResult(string setData, XmlDocument xmlDoc, XmlElement nodes, string setName)
        {
            // Uses the same lookup as getKeyResult, so a value that is read and later written
            // refers to the same element.
            XmlNode keyNode = nodes.SelectSingleNode(setName);
            if (keyNode == null)
            {
                // The node is created from xmlDoc, which AppendChild requires, and it has no
                // namespace; it is added after the existing children.
                keyNode = xmlDoc.CreateNode(XmlNodeType.Element, setName, string.Empty);
                nodes.AppendChild(keyNode);
            }
            // Setting InnerText replaces any existing child nodes of the element with a single
            // text node.
            keyNode.InnerText = setData;
        }

        //------------------------------------------------------------
        //フォルダの保存
        //------------------------------------------------------------
        /// <summary>
        /// 終了ボタン押下時に実行するハンドラ
        /// 　入力されたフォルダを保存し、フォームを閉じる
        /// </summary>
        /// <param name="sender">伝送元</param>
        /// <param name="e">イベント要求</param>
        private void BTN_Exit_Click(object sender, EventArgs e)
        {
            // データがない場合は、処理を起動する必要はない
            if (TB_FilePath.Text.Trim().Equals(string.Empty))
            {
                // A path that is empty or whitespace only leaves the form open and writes nothing,
                // without telling the user.
                return;
            }

            // 作業単位で起動していない場合は確認メッセージを表示する
            if (!_SaveResult)
            {
                // タイトル
                string caption = IGManager.Strings.GetString(StringResolver.DecodeString(-1831825812), IGManager.Culture);
                // メッセージ
                string message = IGManager.Strings.GetString(StringResolver.DecodeString(-1831825895), IGManager.Culture);

                //処理を実施しますか
                DialogResult result = MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                //処理をしない場合、処理終了
                if (result == DialogResult.No)
                {
                    // The Yes/No confirmation appears only when the constructor's limited argument
                    // was false; choosing No keeps the form open and writes nothing.
                    return;
                }
            }

            // 次回起動時のフォルダ
            StreamWriter sw = null;
            // Records whether the write succeeded; it decides between showing the error message
            // and marking the settings as saved.
            bool fileCanMake = true;

            try
            {
                // The false argument overwrites the file at ProgramLocation plus a resolved suffix
                // instead of appending to it.
                sw = new StreamWriter(IGManager.ProgramLocation + StringResolver.DecodeString(-1831825912), false);
                // Writes the raw text, including any leading or trailing spaces, even though the
                // emptiness check above trims them.
                sw.Write(TB_FilePath.Text);
            }
            catch (Exception)
            {
                //エラー
                fileCanMake = false;
            }
            finally
            {
                // Close runs even when Write throws, so the file handle is released before the
                // error message is shown.
                if (sw != null)
                {
                    sw.Close();
                }
            }

            // ファイル作成エラー
            if (!fileCanMake)
            {
                // メッセージ
                string caption = IGManager.Strings.GetString(StringResolver.DecodeString(-1831825867), IGManager.Culture);
                // The form stays open and _EditFlg stays false, so the user can correct the path
                // and try again.
                MessageBox.Show(caption);
                return;
            }

            // 保存済み
            _EditFlg = true;
            // フォームを閉じる
            this.Close();
        }

        /// <summary>
        /// 与えられた文字列と指定間隔から文字列を復号する関数
        /// </summary>
        /// <param name="cipher">文字列</param>
        /// <param name="intRatio">間隔</param>
        /// <returns>復号された文字列</returns>
        private string cut(string cipher, int intRatio)
        {
            // Reads every intRatio-th character starting at index 0. Digits and uppercase letters
            // are mapped and added to the result; any other character is dropped but still counts
            // toward the step. intRatio must be positive, because zero would never advance i.
            string disc = string.Empty;
            char[] chrArray = cipher.ToCharArray();
            int length = chrArray.Length;
            for (int i = 0; i < length; i += intRatio)
            {
                char chr = chrArray[i];
                if ('0' <= chr && chr <= '9')
                {
                    // Subtracting from 'i' reverses the digits, so '1' (49) becomes 105 - 49 = 56,
                    // which is '8', and '0' becomes '9'.
                    disc += (char)('i' - chr);
                }
                if ('A' <= chr && chr <= 'Z')
                {
                    disc += (char)('\u009B' - chr);
                }
            }
            return disc;
        }

        //------------------------------------------------------------
        //プロセスの開始
        //------------------------------------------------------------
        /// <summary>
        /// 開始ボタン押下時に実行するハンドラ
        /// 　編集内容を保存し、一覧の値を引数として起動する
        /// </summary>
        /// <param name="sender">伝送元</param>
        /// <param name="e">イベント要求</param>
        private void BTN_Start_Click(object sender, EventArgs e)
        {
            // データ編集中の場合
            if (_DataModify)
            {
                // Runs only after the grid or the name box has changed. The values are saved
                // before the launch string is built, so the file matches what is launched. This
                // needs at least ten grid rows, which the constructor always adds.
                setProcResult(Convert.ToString(DGV_Processes[1, 0].Value),
                              Convert.ToString(DGV_Processes[1, 1].Value),
                              Convert.ToString(DGV_Processes[1, 2].Value),
                              Convert.ToString(DGV_Processes[1, 3].Value),
                              Convert.ToString(DGV_Processes[1, 4].Value),
                              Convert.ToString(DGV_Processes[1, 5].Value),
                              Convert.ToString(DGV_Processes[1, 6].Value),
                              Convert.ToString(DGV_Processes[1, 7].Value),
                              Convert.ToString(DGV_Processes[1, 8].Value),
                              Convert.ToString(DGV_Processes[1, 9].Value),
                              RTB_ProcName.Text
                              );

                // 初期化
                _DataModify = false;
            }

            //起動引数を作成
            System.Text.StringBuilder arg = new System.Text.StringBuilder();

            arg.Append(StringResolver.DecodeString(-1831825882));

            //一覧の値を連結
            for (int i = 0; i < DGV_Processes.Rows.Count; i++)
            {
                // Column 1 of every row is joined in row order, with the resolved separator
                // between values but not after the last one; values a, b, c give a, sep, b, sep,
                // c.
                arg.Append(Convert.ToString(DGV_Processes[1, i].Value) + string.Empty);
                if (i < DGV_Processes.Rows.Count - 1)
                {
                    arg.Append(StringResolver.DecodeString(-1831825781));
                }
            }

            // After the values come, each preceded by the same resolved delimiter, a fixed
            // resolved part, the job name and the RTB_URLData text, so any edit the user makes to
            // that box is passed on as shown.
            arg.Append(StringResolver.DecodeString(-1831825731));
            arg.Append(StringResolver.DecodeString(-1831825737));
            arg.Append(StringResolver.DecodeString(-1831825731));
            arg.Append(RTB_ProcName.Text);
            arg.Append(StringResolver.DecodeString(-1831825731));
            // The whole string, after another resolved prefix, becomes StartInfo.FileName, with
            // nothing set in Arguments; the form stays open and p1 is not kept after Start.
            arg.Append(RTB_URLData.Text);

            // 起動位置を定義
            System.Diagnostics.Process p1 = new System.Diagnostics.Process();

            // 起動対象と引数を設定
            p1.StartInfo.FileName = StringResolver.DecodeString(-1831825759) + arg.ToString();

            // 起動
            p1.Start();
        }

        //------------------------------------------------------------
        //フォーム閉じる
        //------------------------------------------------------------
        /// <summary>
        /// 戻るボタン押下時に実行するハンドラ
        /// </summary>
        /// <param name="sender">伝送元</param>
        /// <param name="e">イベント要求</param>
        private void BTN_Close_Click(object sender, EventArgs e)
        {
            // Closes without saving, so WasSaved stays false, and grid edits are lost because only
            // BTN_Start_Click writes them.
            this.Close();
        }

        //------------------------------------------------------------
        // 処理内容テキスト欄の編集フラグ付与
        //------------------------------------------------------------
        /// <summary>
        /// 処理内容テキスト欄を編集時実行するハンドラ
        /// </summary>
        /// <param name="sender">伝送元</param>
        /// <param name="e">イベント要求</param>
        private void RTB_ProcName_TextChanged(object sender, EventArgs e)
        {
            // Any text change, including one made in code, marks the data as modified; only the
            // save in BTN_Start_Click clears the flag.
            _DataModify = true;
        }

        //------------------------------------------------------------
        // データ修正時の編集フラグ付与
        //------------------------------------------------------------
        /// <summary>
        /// 一覧を編集時実行するハンドラ
        /// </summary>
        /// <param name="sender">伝送元</param>
        /// <param name="e">イベント要求</param>
        private void DGV_ProcList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // 編集内容は開始時に保存する
            _DataModify = true;
        }
    }
}
