/*
 * Dialog for picking a language. A combo box lists three languages, each item pairing a display
 * name with a CultureInfo, and OK stores the chosen item's culture for the caller to read through
 * Language. Cancel leaves Language at the invariant culture it starts with.
 */
using System;
using System.Text;
using System.Globalization;
using System.Windows.Forms;

namespace TelmeNix.Settings
{
    public partial class LangSettingsForm : Form
    {
        private System.ComponentModel.IContainer components;
        private RichTextComboBox cboLang;
        private Button btnOk;
        private Button btnCancel;
        /// <summary>
        /// Starts as the invariant culture and changes only when OK is clicked.
        /// </summary>
        CultureInfo cinfRes = new CultureInfo(string.Empty);

        /// <summary>
        /// Captions come from the resource lookup with IGManager.Culture, replacing the placeholder
        /// texts set in InitializeComponent. If the given culture matches no item, English is
        /// preselected.
        /// </summary>
        public LangSettingsForm(CultureInfo selectedCulture)
        {
            InitializeComponent();
            this.Text = SettingsDB.Resources.GetString("selLang", IGManager.Culture);
            btnOk.Text= SettingsDB.Resources.GetString("ok", IGManager.Culture);
            btnCancel.Text = SettingsDB.Resources.GetString("cancel", IGManager.Culture);

            populateLanguages();
            int selIndex = cboLang.Items.IndexOf(selectedCulture);
            if (selIndex == -1) selIndex = cboLang.Items.IndexOf(new CultureInfo("en"));
            cboLang.SelectedIndex = selIndex;
        }

        public CultureInfo Language
        {
            get { return cinfRes; }
        }

        private void populateLanguages()
        {
            cboLang.Items.Add(new LanguageItem("English", new CultureInfo("en")));
            cboLang.Items.Add(new LanguageItem("עברית", new CultureInfo("he")));
            cboLang.Items.Add(new LanguageItem("Português", new CultureInfo("pt")));
        }

        private void butCancel_Clicked(object sender, EventArgs e)
        {
            this.DialogResult=DialogResult.Cancel;
            this.Close();
        }

        private void butOK_Clicked(object sender, EventArgs e)
        {            

            // Stores what the selected item's selectedCulture returns before closing with OK.
            cinfRes= ((LanguageItem)cboLang.SelectedItem).selectedCulture();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private sealed partial class LanguageItem
        {
            private String _name;
            private CultureInfo _cultInfo;

            public LanguageItem(String name, CultureInfo cinfo)
            {
                _name = name;
                _cultInfo = cinfo;
            }

            public override string ToString()
            {
                return _name;
            }

            /// <summary>
            /// Compares the held culture with the argument, so a list lookup by a CultureInfo, as
            /// with IndexOf in the constructor, can match this item.
            /// </summary>
            public override bool Equals(object obj)
            {
                return this._cultInfo.Equals(obj);
            }



            public override int GetHashCode()
            {
                return base.GetHashCode();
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
        /// The form has no control box, its minimum and maximum sizes are equal, and the combo is a
        /// drop-down list. A choice can therefore only be one of the listed items, and the OK and
        /// Cancel buttons close the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboLang = new RichTextComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();

            this.SuspendLayout();

            this.cboLang.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLang.FormattingEnabled = true;
            this.cboLang.Location = new System.Drawing.Point(12, 24);
            this.cboLang.Name = "cboLang";
            this.cboLang.Size = new System.Drawing.Size(220, 21);
            this.cboLang.TabIndex = 0;

            this.btnOk.Location = new System.Drawing.Point(12, 73);
            this.btnOk.Name = "ok";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.butOK_Clicked);

            this.btnCancel.Location = new System.Drawing.Point(157, 73);
            this.btnCancel.Name = "cancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.butCancel_Clicked);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(250, 113);
            ControlBox=false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cboLang);
            this.MaximumSize = new System.Drawing.Size(258, 157);
            this.MinimumSize = new System.Drawing.Size(258, 157);
            this.Name = "Language_Setting";
            this.Text = "Select_Language";
            this.ResumeLayout(false);
        }

    }
}
