/*
 * A modal dialog that gathers what a new Excel template needs: an .xlsx path picked through a file
 * dialog, a template name, a type and a company. The constructor builds the controls and replaces
 * their captions with strings from ExcelEntriesDefinitionForm's resource manager and culture. It
 * also puts a localized "all companies" entry first in the company list. Browsing, changing the
 * type and validating the name all end in the parameterless _nameTxbTextChanged, which decides
 * whether Accept is enabled. After the dialog closes with OK, the caller reads TemplateName,
 * XLSFile, Type and Company.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using ExcelEntriesDefinitionSetting.DataObjects;
using System.Windows.Forms;
using System.IO;

namespace ExcelEntriesDefinitionSetting
{
    public class NewTemplateForm : Form
    {
        /// <summary>
        /// Folder whose subdirectories are the existing templates. _manageError rejects a name that
        /// matches one of them.
        /// </summary>
        private string _templatesDirectory = null;
        /// <summary>
        /// Localized caption of the first company entry. Company maps it back to
        /// ExcelTemplate.ALLCOMPANIES, so the display text never reaches the caller.
        /// </summary>
        private string _allCompanies;

        #region component elements

        private System.Windows.Forms.TableLayoutPanel _mayorTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelAccept;
        private System.Windows.Forms.Button _buttonAccept;
        private System.Windows.Forms.Button _buttonCancel;
        private System.Windows.Forms.GroupBox _groupBoxFiles;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelFiles;
        private System.Windows.Forms.Button _browseButton;
        private System.Windows.Forms.TextBox _xlsPathTxb;
        private System.Windows.Forms.GroupBox _groupBoxType;
        private System.Windows.Forms.ComboBox _typeComboBox;
        private System.Windows.Forms.GroupBox _groupBoxTemplate;
        private System.Windows.Forms.TextBox _nameTxt;
        private System.Windows.Forms.ErrorProvider _errorProvider;
        private System.Windows.Forms.GroupBox _groupBoxCompanies;
        private System.Windows.Forms.ComboBox _comboBoxCompanies;

        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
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
            this._mayorTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._tableLayoutPanelAccept = new System.Windows.Forms.TableLayoutPanel();
            this._buttonAccept = new System.Windows.Forms.Button();
            this._buttonCancel = new System.Windows.Forms.Button();
            this._groupBoxType = new System.Windows.Forms.GroupBox();
            this._typeComboBox = new System.Windows.Forms.ComboBox();
            this._groupBoxFiles = new System.Windows.Forms.GroupBox();
            this._tableLayoutPanelFiles = new System.Windows.Forms.TableLayoutPanel();
            this._browseButton = new System.Windows.Forms.Button();
            this._xlsPathTxb = new System.Windows.Forms.TextBox();
            this._groupBoxTemplate = new System.Windows.Forms.GroupBox();
            this._nameTxt = new System.Windows.Forms.TextBox();
            this._groupBoxCompanies = new System.Windows.Forms.GroupBox();
            this._comboBoxCompanies = new System.Windows.Forms.ComboBox();
            this._errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this._mayorTableLayoutPanel.SuspendLayout();
            this._tableLayoutPanelAccept.SuspendLayout();
            this._groupBoxType.SuspendLayout();
            this._groupBoxFiles.SuspendLayout();
            this._tableLayoutPanelFiles.SuspendLayout();
            this._groupBoxTemplate.SuspendLayout();
            this._groupBoxCompanies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _mayorTableLayoutPanel
            // 
            this._mayorTableLayoutPanel.ColumnCount = 2;
            this._mayorTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._mayorTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this._mayorTableLayoutPanel.Controls.Add(this._tableLayoutPanelAccept, 0, 4);
            this._mayorTableLayoutPanel.Controls.Add(this._groupBoxType, 1, 2);
            this._mayorTableLayoutPanel.Controls.Add(this._groupBoxFiles, 0, 1);
            this._mayorTableLayoutPanel.Controls.Add(this._groupBoxTemplate, 0, 2);
            this._mayorTableLayoutPanel.Controls.Add(this._groupBoxCompanies, 0, 3);
            this._mayorTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mayorTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._mayorTableLayoutPanel.Name = "_mayorTableLayoutPanel";
            this._mayorTableLayoutPanel.RowCount = 5;
            this._mayorTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this._mayorTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this._mayorTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this._mayorTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this._mayorTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._mayorTableLayoutPanel.Size = new System.Drawing.Size(349, 202);
            this._mayorTableLayoutPanel.TabIndex = 0;
            // 
            // _tableLayoutPanelAccept
            // 
            this._tableLayoutPanelAccept.ColumnCount = 2;
            this._mayorTableLayoutPanel.SetColumnSpan(this._tableLayoutPanelAccept, 2);
            this._tableLayoutPanelAccept.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tableLayoutPanelAccept.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tableLayoutPanelAccept.Controls.Add(this._buttonAccept, 0, 0);
            this._tableLayoutPanelAccept.Controls.Add(this._buttonCancel, 1, 0);
            this._tableLayoutPanelAccept.Dock = System.Windows.Forms.DockStyle.Right;
            this._tableLayoutPanelAccept.Location = new System.Drawing.Point(199, 170);
            this._tableLayoutPanelAccept.Name = "_tableLayoutPanelAccept";
            this._tableLayoutPanelAccept.RowCount = 1;
            this._tableLayoutPanelAccept.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tableLayoutPanelAccept.Size = new System.Drawing.Size(147, 29);
            this._tableLayoutPanelAccept.TabIndex = 0;
            // 
            // _buttonAccept
            // 
            this._buttonAccept.Dock = System.Windows.Forms.DockStyle.Fill;
            this._buttonAccept.Enabled = false;
            this._buttonAccept.Location = new System.Drawing.Point(3, 3);
            this._buttonAccept.Name = "_buttonAccept";
            this._buttonAccept.Size = new System.Drawing.Size(67, 23);
            this._buttonAccept.TabIndex = 0;
            this._buttonAccept.Text = "Aceptar";
            this._buttonAccept.UseVisualStyleBackColor = true;
            this._buttonAccept.Click += new System.EventHandler(this._buttonAccept_Click);
            // 
            // _buttonCancel
            // 
            this._buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._buttonCancel.Location = new System.Drawing.Point(76, 3);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(68, 23);
            this._buttonCancel.TabIndex = 1;
            this._buttonCancel.Text = "Cancelar";
            this._buttonCancel.UseVisualStyleBackColor = true;
            this._buttonCancel.Click += new System.EventHandler(this._buttonCancel_Click);
            // 
            // _groupBoxType
            // 
            this._groupBoxType.Controls.Add(this._typeComboBox);
            this._groupBoxType.Dock = System.Windows.Forms.DockStyle.Fill;
            this._groupBoxType.Location = new System.Drawing.Point(252, 70);
            this._groupBoxType.Name = "_groupBoxType";
            this._groupBoxType.Size = new System.Drawing.Size(94, 44);
            this._groupBoxType.TabIndex = 2;
            this._groupBoxType.TabStop = false;
            this._groupBoxType.Text = "Tipo";
            // 
            // _typeComboBox
            // 
            this._typeComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._typeComboBox.FormattingEnabled = true;
            this._typeComboBox.Items.AddRange(new object[] {
            "Plantilla",
            "Historico"});
            this._typeComboBox.Location = new System.Drawing.Point(3, 16);
            this._typeComboBox.Name = "_typeComboBox";
            this._typeComboBox.Size = new System.Drawing.Size(88, 21);
            this._typeComboBox.TabIndex = 0;
            this._typeComboBox.SelectedIndexChanged += new System.EventHandler(this._nameTxbTextChanged);
            // 
            // _groupBoxFiles
            // 
            this._mayorTableLayoutPanel.SetColumnSpan(this._groupBoxFiles, 2);
            this._groupBoxFiles.Controls.Add(this._tableLayoutPanelFiles);
            this._groupBoxFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this._groupBoxFiles.Location = new System.Drawing.Point(3, 18);
            this._groupBoxFiles.Name = "_groupBoxFiles";
            this._groupBoxFiles.Size = new System.Drawing.Size(343, 46);
            this._groupBoxFiles.TabIndex = 1;
            this._groupBoxFiles.TabStop = false;
            this._groupBoxFiles.Text = "Fichero";
            // 
            // _tableLayoutPanelFiles
            // 
            this._tableLayoutPanelFiles.ColumnCount = 2;
            this._tableLayoutPanelFiles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelFiles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this._tableLayoutPanelFiles.Controls.Add(this._browseButton, 1, 0);
            this._tableLayoutPanelFiles.Controls.Add(this._xlsPathTxb, 0, 0);
            this._tableLayoutPanelFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelFiles.Location = new System.Drawing.Point(3, 16);
            this._tableLayoutPanelFiles.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanelFiles.Name = "_tableLayoutPanelFiles";
            this._tableLayoutPanelFiles.RowCount = 1;
            this._tableLayoutPanelFiles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelFiles.Size = new System.Drawing.Size(337, 27);
            this._tableLayoutPanelFiles.TabIndex = 0;
            //
            // _browseButton
            // 
            this._browseButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._browseButton.Location = new System.Drawing.Point(260, 3);
            this._browseButton.Name = "_browseButton";
            this._browseButton.Size = new System.Drawing.Size(74, 21);
            this._browseButton.TabIndex = 0;
            this._browseButton.Text = "Buscar";
            this._browseButton.UseVisualStyleBackColor = true;
            this._browseButton.Click += new System.EventHandler(this._browseButton_Click);
            // 
            // _xlsPathTxb
            // 
            this._xlsPathTxb.Dock = System.Windows.Forms.DockStyle.Fill;
            this._xlsPathTxb.Location = new System.Drawing.Point(3, 3);
            this._xlsPathTxb.Name = "_xlsPathTxb";
            this._xlsPathTxb.ReadOnly = true;
            this._xlsPathTxb.Size = new System.Drawing.Size(251, 20);
            this._xlsPathTxb.TabIndex = 1;
            // 
            // _groupBoxTemplate
            // 
            this._groupBoxTemplate.Controls.Add(this._nameTxt);
            this._groupBoxTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this._groupBoxTemplate.Location = new System.Drawing.Point(3, 70);
            this._groupBoxTemplate.Name = "_groupBoxTemplate";
            this._groupBoxTemplate.Size = new System.Drawing.Size(243, 44);
            this._groupBoxTemplate.TabIndex = 3;
            this._groupBoxTemplate.TabStop = false;
            this._groupBoxTemplate.Text = "Nombre plantilla";
            // 
            // _nameTxt
            // 
            this._nameTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this._nameTxt.Location = new System.Drawing.Point(3, 16);
            this._nameTxt.Name = "_nameTxt";
            this._nameTxt.Size = new System.Drawing.Size(237, 20);
            this._nameTxt.TabIndex = 0;
            this._nameTxt.Validating += new System.ComponentModel.CancelEventHandler(this._nameTxtValidating);
            // 
            // _groupBoxCompanies
            // 
            this._groupBoxCompanies.Controls.Add(this._comboBoxCompanies);
            this._groupBoxCompanies.Dock = System.Windows.Forms.DockStyle.Fill;
            this._groupBoxCompanies.Location = new System.Drawing.Point(3, 120);
            this._groupBoxCompanies.Name = "_groupBoxCompanies";
            this._groupBoxCompanies.Size = new System.Drawing.Size(243, 44);
            this._groupBoxCompanies.TabIndex = 4;
            this._groupBoxCompanies.TabStop = false;
            this._groupBoxCompanies.Text = "_groupBoxCompanies";
            // 
            // _comboBoxCompanies
            // 
            this._comboBoxCompanies.Dock = System.Windows.Forms.DockStyle.Fill;
            this._comboBoxCompanies.FormattingEnabled = true;
            this._comboBoxCompanies.Location = new System.Drawing.Point(3, 16);
            this._comboBoxCompanies.Name = "_comboBoxCompanies";
            this._comboBoxCompanies.Size = new System.Drawing.Size(237, 21);
            this._comboBoxCompanies.TabIndex = 0;            
            // 
            // _errorProvider
            // 
            this._errorProvider.ContainerControl = this;
            // 
            // NewTemplateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(349, 202);
            this.Controls.Add(this._mayorTableLayoutPanel);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(365, 240);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(365, 240);
            this.Name = "NewTemplateForm";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Crear";
            this._mayorTableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanelAccept.ResumeLayout(false);
            this._groupBoxType.ResumeLayout(false);
            this._groupBoxFiles.ResumeLayout(false);
            this._tableLayoutPanelFiles.ResumeLayout(false);
            this._tableLayoutPanelFiles.PerformLayout();
            this._groupBoxTemplate.ResumeLayout(false);
            this._groupBoxTemplate.PerformLayout();
            this._groupBoxCompanies.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
#endregion

#endregion
        /// <summary>
        /// The entries of companysList are added as objects after the "all" entry. Their string
        /// form is what Company later returns.
        /// </summary>
        public NewTemplateForm(string templatesDirectory, object[] companysList)
        {
            InitializeComponent();

            Text = ExcelEntriesDefinitionForm.rm.GetString("FormNewTemplateText", 
                                                                   ExcelEntriesDefinitionForm.culture);
            _buttonCancel.Text = ExcelEntriesDefinitionForm.rm.GetString("ButtonCancelText",
                                                                    ExcelEntriesDefinitionForm.culture);
            _buttonAccept.Text = ExcelEntriesDefinitionForm.rm.GetString("ButtonOkText",
                                                                    ExcelEntriesDefinitionForm.culture);
            _browseButton.Text = ExcelEntriesDefinitionForm.rm.GetString("ButtonBrowseText",
                                                                    ExcelEntriesDefinitionForm.culture);
            // The name group box reuses the same resource key as the window title.
            _groupBoxTemplate.Text = ExcelEntriesDefinitionForm.rm.GetString("FormNewTemplateText",
                                                                    ExcelEntriesDefinitionForm.culture);
            _groupBoxType.Text = ExcelEntriesDefinitionForm.rm.GetString("FormNewTemplateType",
                                                                    ExcelEntriesDefinitionForm.culture);
            _groupBoxFiles.Text = ExcelEntriesDefinitionForm.rm.GetString("FormNewTemplateFile",
                                                                    ExcelEntriesDefinitionForm.culture);
            _groupBoxCompanies.Text = ExcelEntriesDefinitionForm.rm.GetString("FormNewTemplateCompany",
                                                                    ExcelEntriesDefinitionForm.culture);
            _templatesDirectory = templatesDirectory;
            _allCompanies = ExcelEntriesDefinitionForm.rm.GetString("FormNewTemplateCompanyAll",
                                                                     ExcelEntriesDefinitionForm.culture);
           
            // Items.Add returns the new item's index, which is 0 here because the list starts
            // empty. AddRange only appends, so that index still points at the "all" entry when it
            // becomes the default selection.
            int i = _comboBoxCompanies.Items.Add(_allCompanies);
            _comboBoxCompanies.Items.AddRange(companysList);
            _comboBoxCompanies.SelectedIndex = i;
            
        }

        #region public methods

        public string TemplateName
        {
            get { return _nameTxt.Text; }
        }

        public string XLSFile
        {
            get { return _xlsPathTxb.Text; }
        }

        /// <summary>
        /// Index 0 ("Plantilla") maps to Template. Any other index, including -1 when the box text
        /// was typed rather than picked, maps to History.
        /// </summary>
        public ExcelTemplate.TemplateType Type
        {
            get
            {
                if (_typeComboBox.SelectedIndex == 0)
                {
                    return ExcelTemplate.TemplateType.Template;
                }
                return ExcelTemplate.TemplateType.History;
            }
        }

        /// <summary>
        /// Both "nothing selected" (-1) and the localized "all" entry give
        /// ExcelTemplate.ALLCOMPANIES; any other item gives its text.
        /// </summary>
        public string Company
        {
            get 
            {
                if (_comboBoxCompanies.SelectedIndex == -1)
                {
                    return ExcelTemplate.ALLCOMPANIES;
                }
                else
                {
                    object company = _comboBoxCompanies.Items[_comboBoxCompanies.SelectedIndex];
                    if (company.Equals(_allCompanies))
                    {
                        return ExcelTemplate.ALLCOMPANIES;
                    }
                    // Concatenating with an empty string turns the item object into its ToString
                    // text.
                    return company + string.Empty;
                }
            }
        }
        #endregion //public methods

        #region Events

        private void _buttonCancel_Click(object sender, EventArgs e)
        {            
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void _buttonAccept_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The filter allows only .xlsx files. If the dialog is cancelled, the path and the name
        /// stay unchanged, but the Accept state is still recomputed at the end.
        /// </summary>
        private void _browseButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.FileName = "Template_1";
            fileDialog.Filter = "Excel files (*.xlsx)|*.xlsx";
            fileDialog.Title = "Abrir fichero plantilla";
            DialogResult result = fileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                _xlsPathTxb.Text = fileDialog.FileName;
                // The name is filled from the file only when it is still empty, so a name the user
                // typed is kept. For example, choosing Ventas.xlsx gives "Ventas".
                if (_nameTxt.Text.Equals(string.Empty))
                {
                    _nameTxt.Text = Path.GetFileNameWithoutExtension(fileDialog.FileName);
                    // Setting Text in code does not raise Validating, so the handler is called
                    // directly. This shows a duplicate-name error at once and keeps it in the
                    // Accept check.
                    _nameTxtValidating(_nameTxt, new CancelEventArgs());
                }
            }
            _nameTxbTextChanged();
        }

        private void _nameTxbTextChanged(object sender, EventArgs e)
        {
            _nameTxbTextChanged();
        }

        /// <summary>
        /// Accept is enabled only when five conditions hold: a path is set, the type box has text,
        /// the name is not empty, the name has no error, and a company is selected. A name made
        /// only of spaces passes the third condition but fails the fourth, because _manageError
        /// trims it.
        /// </summary>
        private void _nameTxbTextChanged()
        {
            _buttonAccept.Enabled = !_xlsPathTxb.Text.Trim().Equals(string.Empty)
                                    && !_typeComboBox.Text.Trim().Equals(string.Empty)
                                    && !_nameTxt.Text.Equals(string.Empty)
                                    && _errorProvider.GetError(_nameTxt).Equals(string.Empty)
                                    && _comboBoxCompanies.SelectedIndex != -1;
        }

        /// <summary>
        /// e.Cancel is never set, so focus can leave the name box while an error is shown. The
        /// error then only disables Accept.
        /// </summary>
        private void _nameTxtValidating(object sender, CancelEventArgs e)
        {
            bool error = _manageError();
            if (error)
            {
                string errorString = ExcelEntriesDefinitionForm.rm.GetString("FormNewTemplateErrorText",
                                                                       ExcelEntriesDefinitionForm.culture);
                _errorProvider.SetError(_nameTxt, errorString);
                // A negative padding equal to the icon width plus 5 pulls the icon back inside the
                // text box's right edge. If the icon were 16 pixels wide, the padding would be
                // -21.
                int width = _errorProvider.Icon.Width;
                _errorProvider.SetIconPadding(_nameTxt, -width - 5);
                _errorProvider.SetIconAlignment(_nameTxt, ErrorIconAlignment.MiddleRight);
            }
            else
            {
                // Clear removes every error on the provider. Only _nameTxt ever gets one, so this
                // resets the name error.
                _errorProvider.Clear();
            }
            _nameTxbTextChanged();
        }

        #endregion //events

        /// <summary>
        /// Returns true when the trimmed name is empty or a folder with that name already exists
        /// under _templatesDirectory. For example, the name " Ventas " checks _templatesDirectory +
        /// "/Ventas".
        /// </summary>
        private bool _manageError()
        {
            if (_nameTxt.Text.Trim().Equals(string.Empty))
            {
                return true;
            }
            string path = _templatesDirectory + @"/" + _nameTxt.Text.Trim();
            return Directory.Exists(path);
        }
    }
}
