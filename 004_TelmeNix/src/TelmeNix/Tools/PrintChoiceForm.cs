namespace TelmeNix.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// Modal window that allows the user choose the parameters for a report to be printed
    /// </summary>
    public class PrintChoiceForm : Form
    {
        #region EXCEL_MAPPING_COMPONENTS

        /// <summary>
        /// Label that appears when a gap of revisions is chosen for the report
        /// </summary>
        private Label label1;
        
        /// <summary>
        /// String representing the absolute path to the current excel templates' directory
        /// </summary>
        private string excelTemplateDir;

        /// <summary>
        /// Contains all the functionality related to choosing excel report template
        /// </summary>
        private GroupBox groupBox4;

        /// <summary>
        /// Contains all the functionality related to choosing the number of empty rows
        /// </summary>
        private GroupBox groupBox5;

        /// <summary>
        /// Contains all the functionality related to choosing all revisions or a gap of revisions
        /// </summary>
        private GroupBox groupBox3;

        /// <summary>
        /// Contains all the functionality for choosing equipment identifiers to be included in the report
        /// </summary>
        private GroupBox groupBox2;

        /// <summary>
        /// List of all available equipment identifiers. Multiple choice is available.
        /// </summary>
        private ListBox eqListBox;

        /// <summary>
        /// Combobox that displays all available excel templates located in the excel templates' directory
        /// </summary>
        private ComboBox excelTemplatesComboBox;

        /// <summary>
        /// Widget that allows the user to set the number of empty rows for an excel report.
        /// </summary>
        private NumericUpDown emptyRowUpDown;
        #endregion

        #region INET_MAPPING_COMPONENTS
        /// <summary>
        /// Contains all the functionality for choosing revisions, that should be included in the report
        /// </summary>
        private GroupBox groupBox1;

        /// <summary>
        /// List of all available revisions. Multiple choice is available.
        /// </summary>
        private CheckedListBox revisionsList;

        /// <summary>
        /// Text box for supplying a list of selected revisions. Revision numbers should be separated either 
        /// by commas or dashes (example, 1,2,5-10)
        /// </summary>
        private TextBox revGapTextBox;

        /// <summary>
        /// Radio button for All revisions. When all revision is chosen, rev field is ignored in the report generation procedure
        /// </summary>
        private RadioButton allRevs;

        /// <summary>
        /// Radio button for choosing a gap of revisions. 
        /// </summary>
        private RadioButton gapOfRevs;

        /// <summary>
        /// Button that confirms all the options, the user has chosen and initiate report generation
        /// </summary>
        private Button OKButton;

        /// <summary>
        /// Cancel button. Abandons the current process of report printing.
        /// </summary>
        private Button CancelButton;

        /// <summary>
        /// Layout base for all the options
        /// </summary>
        private TableLayoutPanel excelMappingTablePanel;
        #endregion

        /// <summary>
        /// Object that receives the options chosen by the user
        /// </summary>
        private PrintChoiceDialog retObj;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region CONSTRUCTORS

        /// <summary>
        /// A constructor that initializes the form and all of its components
        /// </summary>
        /// <param name="rev">Current revision of a file</param>
        /// <param name="eqList">List of equipment identifiers (Instruments = "APP"; Devices = "DEV")</param>
        public PrintChoiceForm(int rev, List<string> eqList, ref PrintChoiceDialog retObj, string excelTemplateDir)
        {
            this.InitializeComponents();

            // Labels are set after InitializeComponents, so these localized strings replace the
            // placeholder texts set there.
            this.CancelButton.Text = IGManager.Strings.GetString(QuaneVia.STR_CANCEL_BUTTON, IGManager.Culture);
            this.OKButton.Text = IGManager.Strings.GetString(QuaneVia.STR_VALRAFEN_OK_BUTTON, IGManager.Culture);

            this.Text = IGManager.Strings.GetString(QuaneVia.STR_PRINT_REPORT_OPTIONS, IGManager.Culture);
            this.groupBox1.Text = IGManager.Strings.GetString(QuaneVia.STR_REVISION_RANGE, IGManager.Culture);
            this.groupBox2.Text = IGManager.Strings.GetString(QuaneVia.STR_EQ_ID_RANGE, IGManager.Culture);
            this.groupBox3.Text = IGManager.Strings.GetString(QuaneVia.STR_EXTRA_INFO, IGManager.Culture);
            allRevs.Text = IGManager.Strings.GetString(QuaneVia.STR_ALL_REVISIONS, IGManager.Culture);
            gapOfRevs.Text = IGManager.Strings.GetString(QuaneVia.STR_GAP_REVISIONS, IGManager.Culture);
            label1.Text = IGManager.Strings.GetString(QuaneVia.STR_GAP_REVISIONS_LBL, IGManager.Culture);

            this.groupBox5.Text = IGManager.Strings.GetString(QuaneVia.STR_EMPTY_ROWS, IGManager.Culture);
            this.groupBox4.Text = IGManager.Strings.GetString(QuaneVia.STR_TEMPLATES, IGManager.Culture);

            string devices = IGManager.Strings.GetString(QuaneVia.STR_DEVICES, IGManager.Culture);

            // set the values that were chosen by the user the last time a report was printed. Use the given object
            // to retrieve the values.
            this.retObj = retObj;
            // The revisions list is filled from the options stored in the passed object, not from
            // rev. Empty strings are skipped so blank rows are never shown.
            foreach (string val in this.retObj.PrintOptions)
            {
                if (!val.Equals(string.Empty))
                {
                    this.revisionsList.Items.Add(val);
                }
            }
            // The first row is a catch-all entry built from the localized devices label. It comes
            // before the real identifiers, so it is index 0, the row selected by default below.
            this.eqListBox.Items.Add(new ChoiceListItem("(" + devices + ")"));
            ChoiceListItem eqID;
            foreach (string eq in eqList)
            {
                eqID = new ChoiceListItem(eq);
                this.eqListBox.Items.Add(eqID);
            }

            // set the "select all instruments" option to true by default
            this.eqListBox.SelectedIndices.Add(0);

            // set the "All Revisions" radiobutton - check = true. That means that the user wants to print all revisions for a procedure.
            this.allRevs.Checked = true;

            this.excelTemplateDir = excelTemplateDir;

            string tmpl, dTmpl;
            XmlElement root;
            XmlNode tmplName;
            
            // If the template folder is missing, the form still opens, just with an empty template
            // list. The earlier setup has already run by this point.
            if (!Directory.Exists(excelTemplateDir))
            {
                return;
            }

            XmlDocument doc = new XmlDocument();
            string[] subFolders = System.IO.Directory.GetDirectories(excelTemplateDir);
            
            // One XmlDocument is reused for every folder, and each Load replaces its contents. Any
            // unreadable or malformed settings file is skipped by the empty catch, so one bad
            // folder does not stop the scan.
            foreach (string d in subFolders)
            {
                try
                {
                    // The last path segment is the template name. A template is valid only if its
                    // folder holds the definition file the template editor saves, with the same name
                    // as the folder, for example ...\\Basic\\Basic.xml.
                    tmpl = Path.GetFileName(d);
                    dTmpl = d + "\\" + tmpl + ".xml";
                    if (!File.Exists(dTmpl))
                    {
                        continue;
                    }                    

                    doc.Load(dTmpl);
                    root = doc.DocumentElement;
                    tmplName = root.SelectSingleNode("BasicExcelFileName");

                    // The named spreadsheet file must exist in the same folder.
                    if ( (tmplName != null) && File.Exists(d + "\\" + tmplName.InnerText))
                    {
                        this.excelTemplatesComboBox.Items.Add(tmpl);
                    }
                }
                catch (Exception)
                {
                }
            }
            doc = null;
        }

        #endregion

        #region FORM_MANAGEMENT
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Method that initializes the form window
        /// </summary>
        private void InitializeComponents()
        {
            this.excelMappingTablePanel = new TableLayoutPanel();
            this.groupBox3 = new GroupBox();
            this.label1 = new Label();
            this.revGapTextBox = new TextBox();
            this.gapOfRevs = new RadioButton();
            this.allRevs = new RadioButton();
            this.groupBox2 = new GroupBox();
            this.eqListBox = new ListBox();
            this.groupBox1 = new GroupBox();
            this.revisionsList = new CheckedListBox();
            this.OKButton = new Button();
            this.CancelButton = new Button();
            this.groupBox5 = new GroupBox();
            this.emptyRowUpDown = new NumericUpDown();
            this.groupBox4 = new GroupBox();
            this.excelTemplatesComboBox = new ComboBox();
            this.excelMappingTablePanel.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.emptyRowUpDown)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // excelMappingTablePanel
            // 
            this.excelMappingTablePanel.ColumnCount = 5;
            this.excelMappingTablePanel.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.excelMappingTablePanel.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.excelMappingTablePanel.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.excelMappingTablePanel.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.excelMappingTablePanel.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.excelMappingTablePanel.Controls.Add(this.groupBox3, 0, 5);
            this.excelMappingTablePanel.Controls.Add(this.groupBox2, 2, 0);
            this.excelMappingTablePanel.Controls.Add(this.groupBox1, 0, 0);
            this.excelMappingTablePanel.Controls.Add(this.OKButton, 2, 10);
            this.excelMappingTablePanel.Controls.Add(this.CancelButton, 3, 10);
            this.excelMappingTablePanel.Controls.Add(this.groupBox5, 0, 8);
            this.excelMappingTablePanel.Controls.Add(this.groupBox4, 1, 8);
            this.excelMappingTablePanel.Dock = DockStyle.Fill;
            this.excelMappingTablePanel.Location = new Point(0, 0);
            this.excelMappingTablePanel.Name = "excelMappingTablePanel";
            this.excelMappingTablePanel.RowCount = 12;
            this.excelMappingTablePanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.excelMappingTablePanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.excelMappingTablePanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.excelMappingTablePanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.excelMappingTablePanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.excelMappingTablePanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.excelMappingTablePanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.excelMappingTablePanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.excelMappingTablePanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.excelMappingTablePanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.excelMappingTablePanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.excelMappingTablePanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.excelMappingTablePanel.Size = new System.Drawing.Size(413, 328);
            this.excelMappingTablePanel.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            // Span and cell values must stay in line with the row and column styles below. The
            // revision controls span rows 5–7 across four 100-pixel columns.
            this.excelMappingTablePanel.SetColumnSpan(this.groupBox3, 4);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.revGapTextBox);
            this.groupBox3.Controls.Add(this.gapOfRevs);
            this.groupBox3.Controls.Add(this.allRevs);
            this.groupBox3.Location = new Point(3, 153);
            this.groupBox3.Name = "groupBox3";
            this.excelMappingTablePanel.SetRowSpan(this.groupBox3, 3);
            this.groupBox3.Size = new System.Drawing.Size(394, 84);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "groupBox3";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(9, 59);
            this.label1.Name = "label2";
            this.label1.Size = new System.Drawing.Size(307, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "label2";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // revGapTextBox
            // 
            this.revGapTextBox.Enabled = false;
            this.revGapTextBox.Location = new Point(83, 36);
            this.revGapTextBox.Name = "revGapTextBox";
            this.revGapTextBox.Size = new System.Drawing.Size(262, 20);
            this.revGapTextBox.TabIndex = 3;
            // The range is checked on Leave rather than on each keystroke, so a range can be typed
            // in part without error messages.
            this.revGapTextBox.Leave += new EventHandler(this.CheckRev);
            // 
            // gapOfRevs
            // 
            this.gapOfRevs.AutoSize = true;
            this.gapOfRevs.Location = new Point(9, 39);
            this.gapOfRevs.Name = "gapOfRevs";
            this.gapOfRevs.Size = new System.Drawing.Size(68, 17);
            this.gapOfRevs.TabIndex = 2;
            this.gapOfRevs.TabStop = true;
            this.gapOfRevs.Text = "gapOfRevs";
            this.gapOfRevs.UseVisualStyleBackColor = true;
            this.gapOfRevs.CheckedChanged += new EventHandler(this.GapOfRevsChecked);
            // 
            // allRevs
            // 
            this.allRevs.AutoSize = true;
            this.allRevs.Location = new Point(9, 16);
            this.allRevs.Name = "allRevs";
            this.allRevs.Size = new System.Drawing.Size(36, 17);
            this.allRevs.TabIndex = 0;
            this.allRevs.TabStop = true;
            this.allRevs.Text = "allRevs";
            this.allRevs.UseVisualStyleBackColor = true;
            this.allRevs.CheckedChanged += new EventHandler(this.AllRevsChecked);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = Color.Transparent;
            this.excelMappingTablePanel.SetColumnSpan(this.groupBox2, 2);
            this.groupBox2.Controls.Add(this.eqListBox);
            this.groupBox2.Location = new Point(203, 3);
            this.groupBox2.Name = "groupBox2";
            this.excelMappingTablePanel.SetRowSpan(this.groupBox2, 5);
            this.groupBox2.Size = new System.Drawing.Size(194, 144);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Select equipment";
            // 
            // eqListBox
            // 
            this.eqListBox.Dock = DockStyle.Fill;
            this.eqListBox.FormattingEnabled = true;
            this.eqListBox.Location = new Point(3, 16);
            this.eqListBox.Name = "eqListBox";
            // MultiSimple lets each click toggle a row, so several equipment identifiers can be
            // picked without modifier keys.
            this.eqListBox.SelectionMode = SelectionMode.MultiSimple;
            this.eqListBox.Size = new System.Drawing.Size(188, 121);
            this.eqListBox.TabIndex = 9;
            // 
            // groupBox1
            // 
            this.excelMappingTablePanel.SetColumnSpan(this.groupBox1, 2);
            this.groupBox1.Controls.Add(this.revisionsList);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.excelMappingTablePanel.SetRowSpan(this.groupBox1, 5);
            this.groupBox1.Size = new System.Drawing.Size(194, 144);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select revision(s)";
            // 
            // revisionsList
            // 
            this.revisionsList.BackColor = Color.White;
            // CheckOnClick makes one click both select and check a row. The OK button is enabled
            // from the selection, while the stored values come from the checks.
            this.revisionsList.CheckOnClick = true;
            this.revisionsList.Dock = DockStyle.Fill;
            this.revisionsList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            this.revisionsList.FormattingEnabled = true;
            this.revisionsList.Location = new Point(3, 16);
            this.revisionsList.Name = "revisionsList";
            this.revisionsList.Size = new System.Drawing.Size(188, 116);
            this.revisionsList.TabIndex = 0;
            this.revisionsList.SelectedIndexChanged += new EventHandler(this.RevisionsSelectedIndexChanged);
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            // OK stays disabled until a revision row is selected, as handled in
            // RevisionsSelectedIndexChanged.
            this.OKButton.Enabled = false;
            this.OKButton.Location = new Point(203, 303);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(94, 24);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new EventHandler(this.OKButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.CancelButton.Location = new Point(303, 303);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(94, 24);
            this.CancelButton.TabIndex = 3;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new EventHandler(this.CancelButton_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.emptyRowUpDown);
            this.groupBox5.Dock = DockStyle.Fill;
            this.groupBox5.Location = new Point(3, 243);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(94, 39);
            this.groupBox5.TabIndex = 8;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Empty Rows";
            // 
            // emptyRowUpDown
            // 
            this.emptyRowUpDown.Dock = DockStyle.Fill;
            this.emptyRowUpDown.Location = new Point(3, 16);
            this.emptyRowUpDown.Name = "emptyRowUpDown";
            this.emptyRowUpDown.Size = new System.Drawing.Size(88, 20);
            this.emptyRowUpDown.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.excelMappingTablePanel.SetColumnSpan(this.groupBox4, 2);
            this.groupBox4.Controls.Add(this.excelTemplatesComboBox);
            this.groupBox4.Dock = DockStyle.Fill;
            this.groupBox4.Location = new Point(103, 243);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(194, 39);
            this.groupBox4.TabIndex = 9;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Excel Template";
            // 
            // excelTemplatesComboBox
            // 
            this.excelTemplatesComboBox.Dock = DockStyle.Fill;
            this.excelTemplatesComboBox.FormattingEnabled = true;
            this.excelTemplatesComboBox.Location = new Point(3, 16);
            this.excelTemplatesComboBox.Name = "excelTemplatesComboBox";
            this.excelTemplatesComboBox.Size = new System.Drawing.Size(188, 21);
            this.excelTemplatesComboBox.TabIndex = 0;
            // 
            // PrintChoiceForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(413, 328);
            this.Controls.Add(this.excelMappingTablePanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintChoiceForm";
            this.ShowIcon = false;
            this.Text = "Print Choices";
            this.excelMappingTablePanel.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.emptyRowUpDown)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Method that is called when the user wants to cancel the printing of a report.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            // The cancellation is recorded on the shared result object before closing, so the
            // caller can tell a cancel apart from a confirmed choice.
            this.retObj.cancelPrint();
            this.Close();
        }

        /// <summary>
        /// Method that saves user's option in the instance of the a PrintChoicesDialog and sends the reports
        /// for generation of Excel file
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            // The revision indices, the equipment identifiers and the revision choice are stored
            // in this order through storeValue overloads. The receiver may depend on that order,
            // so keep it when editing.
            this.retObj.storeValue(this.revisionsList.CheckedIndices);
            string[] equipments = new string[this.eqListBox.SelectedItems.Count];
            for (int i = 0; i < this.eqListBox.SelectedItems.Count; i++)
            {
                // Every item in eqListBox is a ChoiceListItem, including the first "(devices)"
                // entry, so this cast holds for any selection.
                ChoiceListItem eqID = (ChoiceListItem)(this.eqListBox.SelectedItems[i]);
                equipments[i] = eqID.Identifier;
            }
            this.retObj.storeValue(equipments);
            if (this.allRevs.Checked)
            {
                // When all revisions is chosen, the resource key itself is stored, not the
                // translated text. This keeps the marker the same whatever the UI culture.
                this.retObj.storeValue(QuaneVia.STR_ALL_REVISIONS);
            }
            else
            {
                this.retObj.storeValue(this.revGapTextBox.Text);
            }
            // Minimum and Maximum are not set, so NumericUpDown keeps its defaults and the value
            // here falls in 0–100.
            this.retObj.EmptyRows = Convert.ToInt32(this.emptyRowUpDown.Value);
            // The path is rebuilt with the same folder/name/name.xml layout that the constructor
            // uses to find templates. If no template is chosen, the text is empty and the path
            // becomes dir\\\\.xml.
            string tmplStr = this.excelTemplateDir + "\\" + this.excelTemplatesComboBox.Text + "\\" + this.excelTemplatesComboBox.Text + ".xml";
            this.retObj.ExcelTemplate = tmplStr;
            this.Close();
        }

        /// <summary>
        /// A method that checks if the value supplied in the revGap text box is correct
        /// </summary>
        /// <returns>true if check was successful; false, otherwise</returns>
        private bool checkGap()
        {
            string[] delimiter = new string [] {","};
            // Empty pieces are removed, so "1,,3" and a trailing comma are accepted. Spaces are
            // not trimmed, so "1, 3" keeps " 3" as a piece, and that piece is still handed to
            // checkString. An empty text box gives no pieces at all, so the check passes.
            string[] values = this.revGapTextBox.Text.Split(delimiter, System.StringSplitOptions.RemoveEmptyEntries);
            bool res = true;
            foreach (string s in values)
            {
                // The &= keeps checking every piece after one fails, and the result is true only
                // if all pieces pass. For example, "1,3-5" passes, while "1,5-3" fails because of
                // its second piece.
                res &= checkString(s);
            }
            return res;
        }

        /// <summary>
        /// A method that checks if the string given contains more than one dash
        /// </summary>
        /// <param name="str">A string that needs a checking</param>
        /// <returns>true if the supplied string contains more than one dash; false, otherwise</returns>
        private bool containsDash(string str)
        {
            // This is true only when the first and last dash are at different positions, so a
            // string with zero dashes or exactly one dash returns false.
            return !(str.IndexOf("-") == str.LastIndexOf("-"));
        }

        /// <summary>
        /// A method that checks if the string given can be converted into an integer and if the integer is positive number
        /// </summary>
        /// <param name="str">A string that needs a checking</param>
        /// <returns>true if the convertion was successful and supplied string is a positive number; false, otherwise</returns>
        private bool checkPositiveInteger(string str)
        {
            try
            {
                // Any conversion failure, such as non-digits or a value outside the Int32 range,
                // is swallowed by the catch and reported as false.
                return Convert.ToInt32(str) > 0;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// A method that checks if the string given satisfies the following rules
        ///     - string is a positive integer
        ///     or
        ///     - string is a gap x-y, where x and y are positive integers and y has a higher value than x
        /// </summary>
        /// <param name="str">The string that is supplied for the checking</param>
        private bool checkString(string str)
        {
            // A single revision number such as "4" is accepted as it is. Zero, negative numbers
            // and non-numeric text fall through to the range rules below.
            if (checkPositiveInteger(str))
            {
                return true;
            }
            // A piece with two or more dashes, such as "1-2-3", is rejected here. A piece with no
            // dash, or with exactly one, goes on to the split below.
            if(containsDash(str))
            {
                return false;
            }
            string[] delimiter = new string[] { "-" };
            // RemoveEmptyEntries drops the empty side of a dash at either end, so "-5" and "5-"
            // split into one part and fail the length check below.
            string[] split_str = str.Split(delimiter, System.StringSplitOptions.RemoveEmptyEntries);
            if (split_str.Length != 2)
            {
                return false;
            }
            // Both sides are checked as positive integers before either Convert.ToInt32 runs, so
            // the order comparison never sees a bad string. The upper bound must be strictly
            // higher: "3-7" passes, while "7-3" and "5-5" fail.
            return checkPositiveInteger(split_str[0]) && checkPositiveInteger(split_str[1]) && Convert.ToInt32(split_str[0]) < Convert.ToInt32(split_str[1]);
        }

        /// <summary>
        /// Method that is invoked when the selection of revisions is changed. It checks if any revisions are selected
        /// and enables-disables the "OK" button depending on that check
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="Args"></param>
        private void RevisionsSelectedIndexChanged(object obj, EventArgs Args)
        {
            // SelectedIndices is used here, not CheckedIndices. OK is enabled as soon as any
            // revision row is selected, even when no box is checked. OK starts disabled, so if the
            // revisions list is empty it stays disabled.
            this.OKButton.Enabled = this.revisionsList.SelectedIndices.Count > 0;
        }

        /// <summary>
        /// Method that is called when the All Revisions radio button is clicked
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="Args"></param>
        private void AllRevsChecked(object obj, EventArgs Args)
        {
            // The two radio buttons are kept opposite by hand. Setting one raises CheckedChanged
            // on the other, but the second handler only writes values that are already in place,
            // so the calls stop after one round.
            this.gapOfRevs.Checked = !this.allRevs.Checked;
        }

        /// <summary>
        /// Method that is called when the GapOfRevs radio button is clicked
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="Args"></param>
        private void GapOfRevsChecked(object obj, EventArgs Args)
        {
            this.allRevs.Checked = !this.gapOfRevs.Checked;
            // The gap text box is usable only while "gap of revisions" is chosen. Switching back
            // to all revisions clears it, so stale range text is never sent.
            this.revGapTextBox.Enabled = this.gapOfRevs.Checked;
            if (!this.gapOfRevs.Checked)
            {
                this.revGapTextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Method that is called when the focus leaves the revGapTextBox. It checks if the gap of revisions is correct
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="Args"></param>
        private void CheckRev(object obj, EventArgs Args)
        {
            // This runs only when focus leaves the text box. If the user edits the text and clicks
            // OK without leaving the box, the check is not reached through this handler before OK.
            if (!checkGap())
            {
                // display an error message since the gap isn't correct
                MessageBox.Show(IGManager.Strings.GetString(QuaneVia.STR_RESTORE_TEMPLATE_TXT_BOX, IGManager.Culture));
                // The rejected text is cleared, so a bad range can never reach OKButton_Click. An
                // empty gap text can still be stored if the user leaves the box blank.
                this.revGapTextBox.Text = string.Empty;
            }
        }
        #endregion
    }
}
