/*
 * Shows a company's custom properties in two grids so the user can edit them. The upper grid is
 * filled from the company's property map; the lower grid starts empty, and properties can be added
 * to it, renamed or removed. Each grid raises edit events whose handlers update one of two
 * SortedLists keyed by property name and return a value to the grid: a bool, an order index or
 * fresh rows. Both grids share the rename, text and reorder handlers, which pick a list by
 * comparing the sender with the known grid. PropertiesList merges both lists for the caller, and
 * the save button only re-raises SaveToGlobalButtonClicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using TelmeNix.Settings.Data_objects;

namespace TelmeNix.Settings.Setting_Group_Forms
{
    public class CustomPropertiesLocalForm : Form
    {

        /// <summary>
        /// Keyed by property Name and filled once in the constructor; no handler adds or removes
        /// keys here, so only fields of the stored objects change.
        /// </summary>
        SortedList<string, CompanyCustomProperty> KnownProperties;
        /// <summary>
        /// Starts empty; only the unknown grid's add, rename and remove handlers change its keys.
        /// </summary>
        SortedList<string, CompanyCustomProperty> UnknownProperties;
        public event EventHandler SaveToGlobalButtonClicked;

        private IContainer components;
        private TableLayoutPanel MainTableLayoutPanel;
        private GroupBox KnownPropertiesGroup;
        private CustomPropertiesUserControl KnownCustomProperties;
        private GroupBox UnknownPropertiesGroup;
        private CustomPropertiesUserControl UnknownCustomProperties;
        private Button SaveToGlobalInterfaceButton;
        private TableLayoutPanel CompanyNameTableLayoutPanel;
        private Label CompanyNameLabel;
        private TextBox CompanyNameTextBox;

        public CustomPropertiesLocalForm(CompanySetting company)
        {
            // Must run first, because the lines below set text on controls it creates.
            InitializeComponent();
            KnownPropertiesGroup.Text = SettingsDB.Resources.GetString("know_cust_prop", IGManager.Culture);
            UnknownPropertiesGroup.Text = SettingsDB.Resources.GetString("unkw_prop", IGManager.Culture);
            SaveToGlobalInterfaceButton.Text = SettingsDB.Resources.GetString("save_gl_cust", IGManager.Culture);
            CompanyNameLabel.Text = SettingsDB.Resources.GetString("company_name", IGManager.Culture);
            CompanyNameTextBox.Text = company.Name;

            KnownProperties = new SortedList<string, CompanyCustomProperty>();
            UnknownProperties = new SortedList<string, CompanyCustomProperty>();

            List<object[]> KnownRows = new List<object[]>();

            // SortedList.Add throws ArgumentException if two entries in the map share a Name.
            SortedList<string, CompanyCustomProperty> cCompanyCustomPropertyCollection = company.GetPropertyMap();
            foreach (CompanyCustomProperty c in cCompanyCustomPropertyCollection.Values)
            {
                KnownProperties.Add(c.Name, c);
            }

            // Rows follow OrderIndex, not the alphabetical key order of the list; names A (index
            // 2) and B (index 1) give row B first.
            var k = KnownProperties.Values.OrderBy(a => a.OrderIndex);
            foreach (CompanyCustomProperty c in k)
            {
                KnownRows.Add(c.GetRow());
            }

            // The known grid wires no add, rename or remove handlers, so its set of names stays
            // fixed.
            KnownCustomProperties.LoadData(KnownRows, true, company.ExternalPropertiesDefaultNames);
            KnownCustomProperties.SwPropertyNameChanged += KnowCustomPropNameChanged;
            KnownCustomProperties.PropertyTextChanged += KnowCustomPropFunctionNameChanged;
            KnownCustomProperties.PropertyVisibleChanged += KnownVisibleItemChanged;
            KnownCustomProperties.SwitchOrder += KnowSwithItemsClicked;
    
            UnknownCustomProperties.LoadData(new List<object[]>(), false, company.ExternalPropertiesDefaultNames);
            UnknownCustomProperties.SwPropertyNameChanged += KnowCustomPropNameChanged;
            UnknownCustomProperties.PropertyTextChanged += KnowCustomPropFunctionNameChanged;
            UnknownCustomProperties.SwitchOrder += KnowSwithItemsClicked;
            UnknownCustomProperties.FieldNameAboutToChanged += UnknownCustomPropFieldNameAboutToChanged;
            UnknownCustomProperties.RenameProperty += UnkownCustomPropKeyChanged;
            UnknownCustomProperties.NewPropertyAdded += UnkownCustomPropAdded;
            UnknownCustomProperties.RemoveRows += UnkownCustomPropRemoved;
        }

        /// <summary>
        /// Builds a new list on every read; Add throws if a name sits in both lists, and the add
        /// and field-name checks search both lists for a name.
        /// </summary>
        public SortedList<string, CompanyCustomProperty> PropertiesList {
            get {
                SortedList<string, CompanyCustomProperty> propertiesList = new SortedList<string, CompanyCustomProperty>();
                foreach (CompanyCustomProperty e in KnownProperties.Values) {
                    propertiesList.Add(e.Name, e);
                }
                foreach (CompanyCustomProperty e in UnknownProperties.Values) {
                    propertiesList.Add(e.Name, e);
                }
                return propertiesList;
            }
        }

        /// <summary>
        /// e is object[] {name, visible}; returns false when the name is not in KnownProperties.
        /// </summary>
        private object KnownVisibleItemChanged(object sender, object e)
        {
            object[] senderArray = e as object[];
            string key = (string)senderArray[0];
            bool visible = (bool)senderArray[1];
            if (!KnownProperties.ContainsKey(key))
                return false;

            KnownProperties[key].Visible = visible;
            return true;
        }

        /// <summary>
        /// e is the list of removed names; SortedList.Remove ignores names that are not present.
        /// The rest are renumbered from 1 in their current order, so indices 5, 7, 9 with 7 removed
        /// become 1, 2, and the rebuilt rows go back to the grid.
        /// </summary>
        private object UnkownCustomPropRemoved(object sender, object e)
        {
            List<string> keys = e as List<string>;
            foreach (string key in keys) {
                UnknownProperties.Remove(key);
            }
            var k = UnknownProperties.Values.OrderBy(a => a.OrderIndex);
            List<object[]> UnknownRows = new List<object[]>();
            int index = 1;
            foreach (CompanyCustomProperty c in k)
            {
                c.OrderIndex = index;
                index += 1;
                UnknownRows.Add(c.GetRow());
            }

            return UnknownRows;
        }

        /// <summary>
        /// Returns -1 when the name is taken in either list, otherwise the new property's
        /// OrderIndex. With known indices up to 4 and no unknown ones, the first addition gets 5
        /// and the next 6. After a removal, the renumbering in UnkownCustomPropRemoved restarts
        /// unknown indices at 1.
        /// </summary>
        private object UnkownCustomPropAdded(object sender, object e)
        {
            string key = e as string;
            if (KnownProperties.ContainsKey(key) || UnknownProperties.ContainsKey(key)) {
                return -1;
            }

            int index;

            if (UnknownProperties.Count == 0) {
                index = KnownProperties.Values.Max(comp => comp.OrderIndex);
            } else {
                index = UnknownProperties.Values.Max(comp => comp.OrderIndex);
            }

            CompanyCustomProperty c = new CompanyCustomProperty(key, key, String.Empty, true, false, index + 1);
            UnknownProperties.Add(c.Name,c);

            return c.OrderIndex;
        }

        /// <summary>
        /// e is string[] {old name, new name}. SortedList keys cannot be changed in place, so the
        /// entry is removed and added again under the new name. A clash with the new name is
        /// checked in UnknownCustomPropFieldNameAboutToChanged, not here.
        /// </summary>
        private object UnkownCustomPropKeyChanged(object sender, object e)
        {
            string[] NewData = e as string[];
            string prevName = NewData[0];
            string newName = NewData[1];

            if (!UnknownProperties.ContainsKey(prevName)) {
               return false;
            }
            CompanyCustomProperty property = UnknownProperties[prevName];
            UnknownProperties.Remove(prevName);
            property.Name = newName;
            UnknownProperties.Add(property.Name, property);
            return true;
        }

        /// <summary>
        /// Returns true when the name is already used in either list.
        /// </summary>
        private object UnknownCustomPropFieldNameAboutToChanged(object sender, object e)
        {
            string key = e as string;
            return UnknownProperties.ContainsKey(key) || KnownProperties.ContainsKey(key);
        }

        /// <summary>
        /// e is object[] {first name, second name}; the sender decides which list is reordered.
        /// </summary>
        private object KnowSwithItemsClicked(object sender, object e)
        {
            object[] senderArray = e as object[];
            string t = (string)senderArray[0];
            string w = (string)senderArray[1];

            if (sender.Equals(KnownCustomProperties))
                return SwitchCustomPropertyItems(ref KnownProperties, t, w);
            return SwitchCustomPropertyItems(ref UnknownProperties, t, w);
        }

        /// <summary>
        /// Swaps only the two OrderIndex values, so keys stay put: indices 2 and 3 become 3 and 2.
        /// Returns false if either name is missing.
        /// </summary>
        private bool SwitchCustomPropertyItems(ref SortedList<string, CompanyCustomProperty> CompanyCustomPropertyCollection, string fieldName1, string fieldName2)
        {
            if (!CompanyCustomPropertyCollection.ContainsKey(fieldName1) || !CompanyCustomPropertyCollection.ContainsKey(fieldName2)) {
                return false;
            }
            CompanyCustomProperty p1 = CompanyCustomPropertyCollection[fieldName1];
            CompanyCustomProperty p2 = CompanyCustomPropertyCollection[fieldName2];

            int orderIndex = p1.OrderIndex;
            p1.OrderIndex = p2.OrderIndex;
            p2.OrderIndex = orderIndex;
            return true;
        }

        /// <summary>
        /// e is object[] {field name, display text}; the sender picks the list.
        /// </summary>
        private object KnowCustomPropFunctionNameChanged(object sender, object e)
        {
            object[] senderArray = e as object[];
            string t = (string)senderArray[0];
            string w = (string)senderArray[1];

            if (sender.Equals(KnownCustomProperties))
                return ChangeCustomPropFunctionName(ref KnownProperties, t, w);
            return ChangeCustomPropFunctionName(ref UnknownProperties, t, w);
        }

        /// <summary>
        /// Text is trimmed first; text made only of spaces, such as "  ", becomes empty, and Text
        /// then falls back to the property's Name.
        /// </summary>
        private bool ChangeCustomPropFunctionName(ref SortedList<string, CompanyCustomProperty> CompanyCustomPropertyCollection, string fieldName, string functionName)
        {
            if (!CompanyCustomPropertyCollection.ContainsKey(fieldName))
                return false;

            functionName = functionName.Trim();
            if (functionName==null || functionName.Equals(string.Empty)) {
                CompanyCustomPropertyCollection[fieldName].Text = CompanyCustomPropertyCollection[fieldName].Name;
            } else {
                CompanyCustomPropertyCollection[fieldName].Text = functionName;
            }
            

            return true;
        }

        /// <summary>
        /// e is object[] {field name, mapped property name}; the sender picks the list.
        /// </summary>
        private object KnowCustomPropNameChanged(object sender, object e)
        {
            object[] senderArray = e as object[];
            string fieldName = (string)senderArray[0];
            string swpropName = (string)senderArray[1];

            if (sender.Equals(KnownCustomProperties))
                return ChangeCustomPropNameMapping(ref KnownProperties, fieldName, swpropName);
            return ChangeCustomPropNameMapping(ref UnknownProperties, fieldName, swpropName);
        }

        /// <summary>
        /// Stores the mapped name as given, without trimming; returns false when the field name is
        /// not in the list.
        /// </summary>
        private bool ChangeCustomPropNameMapping(ref SortedList<string, CompanyCustomProperty> CompanyCustomPropertyCollection, string fieldName, string swPropName)
        {
            if (!CompanyCustomPropertyCollection.ContainsKey(fieldName))
                return false;

            CompanyCustomPropertyCollection[fieldName].SwCustomPropertyName = swPropName;
            return true;
        }

        /// <summary>
        /// Re-raises the click as SaveToGlobalButtonClicked, with this form as sender.
        /// </summary>
        private void SaveToGlobalInterfaceButton_Click(object sender, EventArgs e)
        {
            RaiseSaveToGlobalButtonClicked(this, e);
        }
        private void RaiseSaveToGlobalButtonClicked(object sender, EventArgs e)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot leave a null to invoke.
            EventHandler handler = this.SaveToGlobalButtonClicked;
            if (handler != null)
                handler(sender, e);
        }

        /// <summary>
        /// Managed components are released only on an explicit Dispose, not from the finalizer
        /// path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out three rows: a 35-pixel header with the read-only company name and the save
        /// button, then two 50% rows holding the grids, each spanning both columns. The constructor
        /// later overwrites the texts set here with resource strings. Layout stays suspended until
        /// every control is configured.
        /// </summary>
        private void InitializeComponent()
        {
            this.MainTableLayoutPanel = new TableLayoutPanel();
            this.KnownPropertiesGroup = new GroupBox();
            this.KnownCustomProperties = new CustomPropertiesUserControl();
            this.UnknownPropertiesGroup = new GroupBox();
            this.UnknownCustomProperties = new CustomPropertiesUserControl();
            this.SaveToGlobalInterfaceButton = new Button();
            this.CompanyNameTableLayoutPanel = new TableLayoutPanel();
            this.CompanyNameLabel = new Label();
            this.CompanyNameTextBox = new TextBox();
            this.MainTableLayoutPanel.SuspendLayout();
            this.KnownPropertiesGroup.SuspendLayout();
            this.UnknownPropertiesGroup.SuspendLayout();
            this.CompanyNameTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainTableLayoutPanel
            // 
            this.MainTableLayoutPanel.ColumnCount = 2;
            this.MainTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70.79482F));
            this.MainTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 29.20518F));
            this.MainTableLayoutPanel.Controls.Add(this.KnownPropertiesGroup, 0, 1);
            this.MainTableLayoutPanel.Controls.Add(this.UnknownPropertiesGroup, 0, 2);
            this.MainTableLayoutPanel.Controls.Add(this.SaveToGlobalInterfaceButton, 1, 0);
            this.MainTableLayoutPanel.Controls.Add(this.CompanyNameTableLayoutPanel, 0, 0);
            this.MainTableLayoutPanel.Dock = DockStyle.Fill;
            this.MainTableLayoutPanel.Location = new Point(0, 0);
            this.MainTableLayoutPanel.Name = StringResolver.DecodeString(-1831817801);
            this.MainTableLayoutPanel.RowCount = 3;
            this.MainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.MainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.MainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.MainTableLayoutPanel.Size = new Size(541, 466);
            this.MainTableLayoutPanel.TabIndex = 0;
            // 
            // KnownPropertiesGroup
            // 
            this.MainTableLayoutPanel.SetColumnSpan(this.KnownPropertiesGroup, 2);
            this.KnownPropertiesGroup.Controls.Add(this.KnownCustomProperties);
            this.KnownPropertiesGroup.Dock = DockStyle.Fill;
            this.KnownPropertiesGroup.Location = new Point(3, 38);
            this.KnownPropertiesGroup.Name = StringResolver.DecodeString(-1831856113);
            this.KnownPropertiesGroup.Size = new Size(535, 209);
            this.KnownPropertiesGroup.TabIndex = 0;
            this.KnownPropertiesGroup.TabStop = false;
            // 
            // KnownCustomProperties
            // 
            this.KnownCustomProperties.Dock = DockStyle.Fill;
            this.KnownCustomProperties.Location = new Point(3, 16);
            this.KnownCustomProperties.Name = StringResolver.DecodeString(-1831856079);
            this.KnownCustomProperties.Size = new Size(529, 190);
            this.KnownCustomProperties.TabIndex = 0;
            // 
            // UnknownPropertiesGroup
            // 
            this.MainTableLayoutPanel.SetColumnSpan(this.UnknownPropertiesGroup, 2);
            this.UnknownPropertiesGroup.Controls.Add(this.UnknownCustomProperties);
            this.UnknownPropertiesGroup.Dock = DockStyle.Fill;
            this.UnknownPropertiesGroup.Location = new Point(3, 253);
            this.UnknownPropertiesGroup.Name = StringResolver.DecodeString(-1831855913);
            this.UnknownPropertiesGroup.Size = new Size(535, 210);
            this.UnknownPropertiesGroup.TabIndex = 1;
            this.UnknownPropertiesGroup.TabStop = false;
            // 
            // UnknownCustomProperties
            // 
            this.UnknownCustomProperties.Dock = DockStyle.Fill;
            this.UnknownCustomProperties.Location = new Point(3, 16);
            this.UnknownCustomProperties.Name = StringResolver.DecodeString(-1831855873);
            this.UnknownCustomProperties.Size = new Size(529, 191);
            this.UnknownCustomProperties.TabIndex = 0;
            // 
            // SaveToGlobalInterfaceButton
            // 
            this.SaveToGlobalInterfaceButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.SaveToGlobalInterfaceButton.AutoSize = true;
            this.SaveToGlobalInterfaceButton.Location = new Point(419, 3);
            this.SaveToGlobalInterfaceButton.Name = StringResolver.DecodeString(-1831855901);
            this.SaveToGlobalInterfaceButton.Size = new Size(119, 29);
            this.SaveToGlobalInterfaceButton.TabIndex = 2;
            this.SaveToGlobalInterfaceButton.Text = StringResolver.DecodeString(-1831855901);
            this.SaveToGlobalInterfaceButton.UseVisualStyleBackColor = true;
            this.SaveToGlobalInterfaceButton.Click += new EventHandler(this.SaveToGlobalInterfaceButton_Click);
            // 
            // CompanyNameTableLayoutPanel
            // 
            this.CompanyNameTableLayoutPanel.ColumnCount = 2;
            this.CompanyNameTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.CompanyNameTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CompanyNameTableLayoutPanel.Controls.Add(this.CompanyNameLabel, 0, 0);
            this.CompanyNameTableLayoutPanel.Controls.Add(this.CompanyNameTextBox, 1, 0);
            this.CompanyNameTableLayoutPanel.Dock = DockStyle.Fill;
            this.CompanyNameTableLayoutPanel.Location = new Point(0, 0);
            this.CompanyNameTableLayoutPanel.Margin = new Padding(0);
            this.CompanyNameTableLayoutPanel.Name = StringResolver.DecodeString(-1831855995);
            this.CompanyNameTableLayoutPanel.RowCount = 1;
            this.CompanyNameTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CompanyNameTableLayoutPanel.Size = new Size(382, 35);
            this.CompanyNameTableLayoutPanel.TabIndex = 3;
            // 
            // CompanyNameLabel
            // 
            this.CompanyNameLabel.AutoSize = true;
            this.CompanyNameLabel.Dock = DockStyle.Fill;
            this.CompanyNameLabel.Location = new Point(3, 0);
            this.CompanyNameLabel.Name = StringResolver.DecodeString(-1831847162);
            this.CompanyNameLabel.Size = new Size(94, 35);
            this.CompanyNameLabel.TabIndex = 0;
            this.CompanyNameLabel.Text = StringResolver.DecodeString(-1831847162);
            this.CompanyNameLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // CompanyNameTextBox
            // 
            this.CompanyNameTextBox.Anchor = AnchorStyles.Left;
            this.CompanyNameTextBox.BackColor = Color.White;
            this.CompanyNameTextBox.Location = new Point(103, 7);
            this.CompanyNameTextBox.Name = StringResolver.DecodeString(-1831855949);
            this.CompanyNameTextBox.ReadOnly = true;
            this.CompanyNameTextBox.Size = new Size(276, 20);
            this.CompanyNameTextBox.TabIndex = 1;
            // 
            // CustomPropertiesLocalForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(541, 466);
            this.ControlBox = false;
            this.Controls.Add(this.MainTableLayoutPanel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = StringResolver.DecodeString(-1831855266);
            this.MainTableLayoutPanel.ResumeLayout(false);
            this.MainTableLayoutPanel.PerformLayout();
            this.KnownPropertiesGroup.ResumeLayout(false);
            this.UnknownPropertiesGroup.ResumeLayout(false);
            this.CompanyNameTableLayoutPanel.ResumeLayout(false);
            this.CompanyNameTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
