/*
 * Shows a modal dialog for editing a dimension filter and converts between its controls and an
 * ObjectFilter. The constructor localizes the captions and fills the type, sheet and view lists
 * after a leading "all" entry. It then resets every control to an unticked, disabled state and, if
 * given a filter, copies that filter's settings into the controls. Checkbox handlers keep each
 * section's inputs enabled only while its switch is ticked, and they keep the datum filter apart
 * from the range, precision, accuracy and tolerance-origin filters. Within each accuracy group,
 * ticking one of type, min/max or tolerance unticks the other two. After the dialog closes,
 * BuildFilter reads the controls back into a new ObjectFilter.
 */
using TelmeNix.Filters;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace TelmeNix.Controls
{
    public class FilterForm : Form
    {
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox groupBox1;
        private RichTextComboBox cbDimType;
        private GroupBox groupBox2;
        private ComboBox cbViews;
        private GroupBox groupBox3;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label2;
        private NumericUpDown nudMaxVal;
        private NumericUpDown nudMinVal;
        private Label label1;
        private GroupBox groupBox6;
        private GroupBox groupBox5;
        private TableLayoutPanel tableLayoutPanel3;
        private CheckBox cbMinMaxUse;
        private Label lbRange;
        private TableLayoutPanel tableLayoutPanel4;
        private NumericUpDown nudTolerance;
        private NumericUpDown nudMaxTol;
        private NumericUpDown nudMinTol;
        private CheckBox cbTolerance;
        private Label lbTertiary;
        private Label lbSecondary;
        private Label lbPrimary;
        private TextBox tbPrimRef;
        private TextBox tbSecRef;
        private TextBox tbTerRef;
        private Button btnResetAll;
        /// <summary>
        /// Datum-filter switch. Ticking it unticks the value, angle, precision, accuracy and
        /// tolerance-origin switches, and ticking any of those unticks it.
        /// </summary>
        private CheckBox cbDatRef;
        private CheckBox cbTolAccFltUse;
        private CheckBox cbValRngUse;
        private CheckBox cbAngRngUse;
        private GroupBox groupBox4;
        private TableLayoutPanel tableLayoutPanel7;
        private Label label9;
        private NumericUpDown nudAngMaxVal;
        private NumericUpDown nudAngMinVal;
        private Label label10;
        private GroupBox groupBox10;
        private TableLayoutPanel tableLayoutPanel9;
        private Label lbAngMax;
        private NumericUpDown nudAngMaximumVal;
        private GroupBox groupBox9;
        private TableLayoutPanel tableLayoutPanel5;
        private NumericUpDown nudAngTolerance;
        private NumericUpDown nudAngMaxTol;
        private NumericUpDown nudAngMinTol;
        private CheckBox cbAngMinMaxUse;
        private Label lbAngRange;
        private CheckBox cbAngTolerance;
        private CheckBox cbAngTolAccFltUse;
        private CheckBox cbAppInsp;
        private CheckBox cbInspMethod;
        private ComboBox cbAngTolTypeOption;
        private CheckBox cbAngTolTypeUse;
        private CheckBox cbTolTypeUse;
        private ComboBox cbTolTypeOption;
        /// <summary>
        /// Tolerance-origin switch. When the constructor gets isMultiAddView, its table row is
        /// collapsed and it is hidden together with its option combo.
        /// </summary>
        private CheckBox cbToleranceOrigin;
        private GroupBox groupBox7;
        private TableLayoutPanel tableLayoutPanel6;
        private Label lbValPrecMin;
        private NumericUpDown nudValuePrecValMax;
        private NumericUpDown nudValuePrecValMin;
        private Label lbValPrecMax;
        private CheckBox cbValPrecUse;
        private CheckBox cbAngPrecUse;
        private GroupBox groupBox8;
        private TableLayoutPanel tableLayoutPanel8;
        private Label lbAngMinPrec;
        private NumericUpDown nudAngPrecMaxVal;
        private NumericUpDown nudAngPrecMinVal;
        private Label lbAngMaxPrec;
        private GroupBox groupBox13;
        private TableLayoutPanel tableLayoutPanel12;
        private Label lbAngMin;
        private NumericUpDown nudAngMinimumVal;
        private GroupBox groupBox64;
        private ComboBox cbSheets;
        private Button btnOk;
        private ComboBox cbToleranceOriginOption;
        private Button btnCancel;
        /// <summary>
        /// types, sheets and views may be null or empty, which leaves only the "all" entry in their
        /// lists. A filter reloaded later selects an entry only when its text exactly matches one
        /// of these strings.
        /// </summary>
        public FilterForm(ObjectFilter objFilter, List<string> types, List<string> sheets, List<string> views, bool isMultiAddView)
        {
            // This must run first, because every line after it uses the controls it creates. The
            // designer captions it sets are then replaced by localized strings.
            InitializeComponent();
            // Captions come from IGManager.Strings for IGManager.Culture. The lower and upper
            // labels of every section reuse the same two keys.
            btnCancel.Text = IGManager.Strings.GetString("TelmeNix.FilterCancel", IGManager.Culture);
            btnOk.Text = IGManager.Strings.GetString(StringResolver.DecodeString(-1831813788), IGManager.Culture);
            btnResetAll.Text = IGManager.Strings.GetString("TelmeNix.FilterResetAll", IGManager.Culture);
            groupBox1.Text = IGManager.Strings.GetString("TelmeNix.FilterDimensionType", IGManager.Culture);
            groupBox64.Text = IGManager.Strings.GetString("TelmeNix.FilterSheet", IGManager.Culture);
            groupBox2.Text = IGManager.Strings.GetString("TelmeNix.FilterView", IGManager.Culture);
            cbInspMethod.Text = IGManager.Strings.GetString("TelmeNix.CheckIfDimensionShouldBeApproved", IGManager.Culture);
            cbAppInsp.Text = IGManager.Strings.GetString("TelmeNix.CheckIfConsiderdAsInspectionDimension", IGManager.Culture);
            cbToleranceOrigin.Text = IGManager.Strings.GetString("TelmeNix.CheckToleranceOrigin", IGManager.Culture);
            groupBox3.Text = IGManager.Strings.GetString("TelmeNix.FilterValueRange", IGManager.Culture);
            label2.Text = IGManager.Strings.GetString("TelmeNix.FilterMinVal", IGManager.Culture);
            label1.Text = IGManager.Strings.GetString("TelmeNix.FilterMaxVal", IGManager.Culture);
            groupBox7.Text = IGManager.Strings.GetString("TelmeNix.FilterValuePrecision", IGManager.Culture);
            lbValPrecMin.Text = IGManager.Strings.GetString("TelmeNix.FilterMinVal", IGManager.Culture);
            lbValPrecMax.Text = IGManager.Strings.GetString("TelmeNix.FilterMaxVal", IGManager.Culture);
            groupBox4.Text = IGManager.Strings.GetString("TelmeNix.FilterAngleValueRange", IGManager.Culture);
            label9.Text = IGManager.Strings.GetString("TelmeNix.FilterMinVal", IGManager.Culture);
            label10.Text = IGManager.Strings.GetString("TelmeNix.FilterMaxVal", IGManager.Culture);
            groupBox8.Text = IGManager.Strings.GetString("TelmeNix.FilterAngleValuePrecision", IGManager.Culture);
            lbAngMinPrec.Text = IGManager.Strings.GetString("TelmeNix.FilterMinVal", IGManager.Culture);
            lbAngMaxPrec.Text = IGManager.Strings.GetString("TelmeNix.FilterMaxVal", IGManager.Culture);
            groupBox5.Text = IGManager.Strings.GetString("TelmeNix.FilterAccuracy", IGManager.Culture);
            cbTolTypeUse.Text = IGManager.Strings.GetString("TelmeNix.FilterType", IGManager.Culture);
            cbMinMaxUse.Text = IGManager.Strings.GetString("TelmeNix.FilterMinMax", IGManager.Culture);
            lbRange.Text = IGManager.Strings.GetString("TelmeNix.FilterRange", IGManager.Culture);
            cbTolerance.Text = IGManager.Strings.GetString("TelmeNix.FilterTolerance", IGManager.Culture);
            groupBox9.Text = IGManager.Strings.GetString("TelmeNix.FilterAngleAccuracy", IGManager.Culture);
            cbAngTolTypeUse.Text = IGManager.Strings.GetString("TelmeNix.FilterType", IGManager.Culture);
            cbAngMinMaxUse.Text = IGManager.Strings.GetString("TelmeNix.FilterMinMax", IGManager.Culture);
            lbAngRange.Text = IGManager.Strings.GetString("TelmeNix.FilterRange", IGManager.Culture);
            cbAngTolerance.Text = IGManager.Strings.GetString("TelmeNix.FilterTolerance", IGManager.Culture);
            groupBox6.Text = IGManager.Strings.GetString("TelmeNix.FilterPrimarySecondaryTertiaryDatum", IGManager.Culture);
            lbPrimary.Text = IGManager.Strings.GetString("TelmeNix.FilterPrimary", IGManager.Culture);
            lbSecondary.Text = IGManager.Strings.GetString("TelmeNix.FilterSecondary", IGManager.Culture);
            lbTertiary.Text = IGManager.Strings.GetString("TelmeNix.FilterTertiary", IGManager.Culture);

            // The same localized "all" text is added first to all six combos, so index 0 always
            // means no restriction. ResetAllDataOfFilterControls selects index 0, and BuildFilter
            // turns index 0 or below into an empty string or the All option.
            string all = IGManager.Strings.GetString("TelmeNix.CommonOptionAll", IGManager.Culture);
            cbDimType.Items.Add(all);
            if (types != null && types.Count > 0)
            {
                foreach (string type in types)
                {
                    cbDimType.Items.Add(type);
                }
            }

            cbSheets.Items.Add(all);
            if (sheets != null && sheets.Count > 0)
            {
                foreach (string sheet in sheets)
                {
                    cbSheets.Items.Add(sheet);
                }
            }

            cbViews.Items.Add(all);
            if (views != null && views.Count > 0)
            {
                foreach (string view in views)
                {
                    cbViews.Items.Add(view);
                }
            }

            // The item order fixes the indices used by ReloadFilterDataOnFormControls and
            // BuildFilter: 0 is all, 1 is Drawing and 2 is Global.
            cbToleranceOriginOption.Items.Add(all);
            cbToleranceOriginOption.Items.Add(IGManager.Strings.GetString("TelmeNix.CheckToleranceOriginOption1", IGManager.Culture));
            cbToleranceOriginOption.Items.Add(IGManager.Strings.GetString("TelmeNix.CheckToleranceOriginOption2", IGManager.Culture));

            //list tol type items
            cbTolTypeOption.Items.Add(all);
            cbTolTypeOption.Items.Add(IGManager.Strings.GetString("TelmeNix.FilterTolTypeBasic", IGManager.Culture));
            cbTolTypeOption.Items.Add(IGManager.Strings.GetString("TelmeNix.FilterTolTypeMin", IGManager.Culture));
            cbTolTypeOption.Items.Add(IGManager.Strings.GetString("TelmeNix.FilterTolTypeMax", IGManager.Culture));
            cbTolTypeOption.Items.Add(IGManager.Strings.GetString("TelmeNix.FilterTolTypeRegular", IGManager.Culture));

            //list tol type items
            cbAngTolTypeOption.Items.Add(all);
            // The angle list uses the same order as the linear one, because both combos are mapped
            // back through ToTolTypeOption and filled from the same indices on reload.
            cbAngTolTypeOption.Items.Add(IGManager.Strings.GetString("TelmeNix.FilterTolTypeBasic", IGManager.Culture));
            cbAngTolTypeOption.Items.Add(IGManager.Strings.GetString("TelmeNix.FilterTolTypeMin", IGManager.Culture));
            cbAngTolTypeOption.Items.Add(IGManager.Strings.GetString("TelmeNix.FilterTolTypeMax", IGManager.Culture));
            cbAngTolTypeOption.Items.Add(IGManager.Strings.GetString("TelmeNix.FilterTolTypeRegular", IGManager.Culture));

            int row;
            // In the multi-add view, the tolerance-origin row is collapsed to zero height and the
            // form is shortened by 24 pixels so the rows below move up. The checkbox and its
            // option combo are hidden too.
            if (isMultiAddView)
            {
                row = tableLayoutPanel1.GetRow(cbToleranceOrigin);
                Height = Height - 24;
                tableLayoutPanel1.RowStyles[row].Height = 0;
                cbToleranceOrigin.Visible = false;
                cbToleranceOriginOption.Visible = false;
            }
            // The reset runs even without a filter. The checkboxes start unticked, so setting them
            // false fires no CheckedChanged handler, and the reset's explicit Enabled = false is
            // what disables the dependent group boxes.
            ResetAllDataOfFilterControls();
            // A null filter leaves the dialog in the reset state.
            if (objFilter != null)
            {
                ReloadFilterDataOnFormControls(objFilter);
            }
        }

        /// <summary>
        /// Releases the designer component container when disposing, then lets the base Form
        /// dispose its child controls.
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
        /// tableLayoutPanel1 is a 7-column, 11-row grid. Columns 0 and 4 hold the small switch
        /// checkboxes, and the group box to the right of each switch holds the inputs that switch
        /// enables. Row heights are absolute, so setting a row's height to zero in the constructor
        /// removes it from view. Every NumericUpDown placed in the grid is limited to
        /// -100000..100000. Range and tolerance inputs show 5 decimal places, while the precision
        /// inputs show whole numbers.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.lbValPrecMin = new System.Windows.Forms.Label();
            this.nudValuePrecValMax = new System.Windows.Forms.NumericUpDown();
            this.nudValuePrecValMin = new System.Windows.Forms.NumericUpDown();
            this.lbValPrecMax = new System.Windows.Forms.Label();
            this.cbValPrecUse = new System.Windows.Forms.CheckBox();
            this.cbAppInsp = new System.Windows.Forms.CheckBox();
            this.groupBox64 = new System.Windows.Forms.GroupBox();
            this.cbSheets = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbDimType = new RichTextComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.nudMaxVal = new System.Windows.Forms.NumericUpDown();
            this.nudMinVal = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.cbTolTypeUse = new System.Windows.Forms.CheckBox();
            this.nudTolerance = new System.Windows.Forms.NumericUpDown();
            this.nudMaxTol = new System.Windows.Forms.NumericUpDown();
            this.nudMinTol = new System.Windows.Forms.NumericUpDown();
            this.cbMinMaxUse = new System.Windows.Forms.CheckBox();
            this.lbRange = new System.Windows.Forms.Label();
            this.cbTolerance = new System.Windows.Forms.CheckBox();
            this.cbTolTypeOption = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnResetAll = new System.Windows.Forms.Button();
            this.cbValRngUse = new System.Windows.Forms.CheckBox();
            this.cbTolAccFltUse = new System.Windows.Forms.CheckBox();
            this.cbInspMethod = new System.Windows.Forms.CheckBox();
            this.cbToleranceOrigin = new System.Windows.Forms.CheckBox();
            this.cbToleranceOriginOption = new System.Windows.Forms.ComboBox();
            this.cbAngRngUse = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.label9 = new System.Windows.Forms.Label();
            this.nudAngMaxVal = new System.Windows.Forms.NumericUpDown();
            this.nudAngMinVal = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.cbAngPrecUse = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.lbAngMinPrec = new System.Windows.Forms.Label();
            this.nudAngPrecMaxVal = new System.Windows.Forms.NumericUpDown();
            this.nudAngPrecMinVal = new System.Windows.Forms.NumericUpDown();
            this.lbAngMaxPrec = new System.Windows.Forms.Label();
            this.cbAngTolAccFltUse = new System.Windows.Forms.CheckBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.cbAngTolTypeOption = new System.Windows.Forms.ComboBox();
            this.cbAngTolTypeUse = new System.Windows.Forms.CheckBox();
            this.nudAngTolerance = new System.Windows.Forms.NumericUpDown();
            this.nudAngMaxTol = new System.Windows.Forms.NumericUpDown();
            this.nudAngMinTol = new System.Windows.Forms.NumericUpDown();
            this.cbAngMinMaxUse = new System.Windows.Forms.CheckBox();
            this.lbAngRange = new System.Windows.Forms.Label();
            this.cbAngTolerance = new System.Windows.Forms.CheckBox();
            this.cbDatRef = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.lbTertiary = new System.Windows.Forms.Label();
            this.lbSecondary = new System.Windows.Forms.Label();
            this.lbPrimary = new System.Windows.Forms.Label();
            this.tbPrimRef = new System.Windows.Forms.TextBox();
            this.tbSecRef = new System.Windows.Forms.TextBox();
            this.tbTerRef = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbViews = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.lbAngMax = new System.Windows.Forms.Label();
            this.nudAngMaximumVal = new System.Windows.Forms.NumericUpDown();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.lbAngMin = new System.Windows.Forms.Label();
            this.nudAngMinimumVal = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudValuePrecValMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudValuePrecValMin)).BeginInit();
            this.groupBox64.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinVal)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxTol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinTol)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAngMaxVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAngMinVal)).BeginInit();
            this.groupBox8.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAngPrecMaxVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAngPrecMinVal)).BeginInit();
            this.groupBox9.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAngTolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAngMaxTol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAngMinTol)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAngMaximumVal)).BeginInit();
            this.tableLayoutPanel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAngMinimumVal)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 141F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 155F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 161F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 169F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox7, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.cbValPrecUse, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.cbAppInsp, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupBox64, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox3, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.groupBox5, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.btnOk, 5, 10);
            this.tableLayoutPanel1.Controls.Add(this.btnResetAll, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbValRngUse, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.cbTolAccFltUse, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.cbInspMethod, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbToleranceOrigin, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbToleranceOriginOption, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbAngRngUse, 4, 5);
            this.tableLayoutPanel1.Controls.Add(this.groupBox4, 5, 5);
            this.tableLayoutPanel1.Controls.Add(this.cbAngPrecUse, 4, 6);
            this.tableLayoutPanel1.Controls.Add(this.groupBox8, 5, 6);
            this.tableLayoutPanel1.Controls.Add(this.cbAngTolAccFltUse, 4, 7);
            this.tableLayoutPanel1.Controls.Add(this.groupBox9, 5, 7);
            this.tableLayoutPanel1.Controls.Add(this.cbDatRef, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.groupBox6, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 6, 10);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 11;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 123F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(686, 532);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // groupBox7
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox7, 3);
            this.groupBox7.Controls.Add(this.tableLayoutPanel6);
            this.groupBox7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox7.Location = new System.Drawing.Point(23, 202);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(310, 46);
            this.groupBox7.TabIndex = 21;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Filter for rounded value of dimension values";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 4;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel6.Controls.Add(this.lbValPrecMin, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.nudValuePrecValMax, 3, 0);
            this.tableLayoutPanel6.Controls.Add(this.nudValuePrecValMin, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.lbValPrecMax, 2, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(304, 27);
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // lbValPrecMin
            // 
            this.lbValPrecMin.AutoSize = true;
            this.lbValPrecMin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbValPrecMin.Location = new System.Drawing.Point(3, 0);
            this.lbValPrecMin.Name = "lbValPrecMin";
            this.lbValPrecMin.Size = new System.Drawing.Size(70, 27);
            this.lbValPrecMin.TabIndex = 3;
            this.lbValPrecMin.Text = "Lower:";
            this.lbValPrecMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudValuePrecValMax
            // 
            this.nudValuePrecValMax.Location = new System.Drawing.Point(231, 3);
            this.nudValuePrecValMax.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudValuePrecValMax.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.nudValuePrecValMax.Name = "nudValuePrecValMax";
            this.nudValuePrecValMax.Size = new System.Drawing.Size(59, 20);
            this.nudValuePrecValMax.TabIndex = 0;
            // 
            // nudValuePrecValMin
            // 
            this.nudValuePrecValMin.Location = new System.Drawing.Point(79, 3);
            this.nudValuePrecValMin.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudValuePrecValMin.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.nudValuePrecValMin.Name = "nudValuePrecValMin";
            this.nudValuePrecValMin.Size = new System.Drawing.Size(59, 20);
            this.nudValuePrecValMin.TabIndex = 1;
            // 
            // lbValPrecMax
            // 
            this.lbValPrecMax.AutoSize = true;
            this.lbValPrecMax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbValPrecMax.Location = new System.Drawing.Point(155, 0);
            this.lbValPrecMax.Name = "lbValPrecMax";
            this.lbValPrecMax.Size = new System.Drawing.Size(70, 27);
            this.lbValPrecMax.TabIndex = 2;
            this.lbValPrecMax.Text = "Upper:";
            this.lbValPrecMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbValPrecUse
            // 
            this.cbValPrecUse.AutoSize = true;
            this.cbValPrecUse.Location = new System.Drawing.Point(3, 202);
            this.cbValPrecUse.Name = "cbValPrecUse";
            this.cbValPrecUse.Size = new System.Drawing.Size(14, 14);
            this.cbValPrecUse.TabIndex = 20;
            this.cbValPrecUse.UseVisualStyleBackColor = true;
            this.cbValPrecUse.CheckedChanged += new System.EventHandler(this.cbValPrecUse_CheckedChanged);
            // 
            // cbAppInsp
            // 
            this.cbAppInsp.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbAppInsp, 4);
            this.cbAppInsp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbAppInsp.Location = new System.Drawing.Point(3, 80);
            this.cbAppInsp.Name = "cbAppInsp";
            this.cbAppInsp.Size = new System.Drawing.Size(330, 19);
            this.cbAppInsp.TabIndex = 17;
            this.cbAppInsp.Text = StringResolver.DecodeString(-1831850755);
            this.cbAppInsp.UseVisualStyleBackColor = true;
            // 
            // groupBox64
            // 
            this.groupBox64.Controls.Add(this.cbSheets);
            this.groupBox64.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox64.Location = new System.Drawing.Point(184, 3);
            this.groupBox64.Name = "groupBox64";
            this.groupBox64.Size = new System.Drawing.Size(149, 46);
            this.groupBox64.TabIndex = 1;
            this.groupBox64.TabStop = false;
            this.groupBox64.Text = "Sheet";
            // 
            // cbSheets
            // 
            this.cbSheets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbSheets.FormattingEnabled = true;
            this.cbSheets.Location = new System.Drawing.Point(3, 16);
            this.cbSheets.Name = "cbSheets";
            this.cbSheets.Size = new System.Drawing.Size(143, 21);
            this.cbSheets.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox1, 2);
            this.groupBox1.Controls.Add(this.cbDimType);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(155, 46);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dimension Type";
            // 
            // cbDimType
            // 
            this.cbDimType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbDimType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDimType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDimType.FormattingEnabled = true;
            this.cbDimType.Location = new System.Drawing.Point(3, 16);
            this.cbDimType.Name = "cbDimType";
            this.cbDimType.Size = new System.Drawing.Size(149, 21);
            this.cbDimType.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox3, 3);
            this.groupBox3.Controls.Add(this.tableLayoutPanel2);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(23, 150);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(310, 46);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Filter by dimension values lower and/or upper limits";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.nudMaxVal, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.nudMinVal, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label1, 2, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(304, 27);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 27);
            this.label2.TabIndex = 3;
            this.label2.Text = "Lower:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudMaxVal
            // 
            this.nudMaxVal.DecimalPlaces = 5;
            this.nudMaxVal.Location = new System.Drawing.Point(231, 3);
            this.nudMaxVal.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudMaxVal.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.nudMaxVal.Name = "nudMaxVal";
            this.nudMaxVal.Size = new System.Drawing.Size(59, 20);
            this.nudMaxVal.TabIndex = 0;
            // 
            // nudMinVal
            // 
            this.nudMinVal.DecimalPlaces = 5;
            this.nudMinVal.Location = new System.Drawing.Point(79, 3);
            this.nudMinVal.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudMinVal.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.nudMinVal.Name = "nudMinVal";
            this.nudMinVal.Size = new System.Drawing.Size(59, 20);
            this.nudMinVal.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(155, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 27);
            this.label1.TabIndex = 2;
            this.label1.Text = "Upper:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox5
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox5, 3);
            this.groupBox5.Controls.Add(this.tableLayoutPanel3);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox5.Location = new System.Drawing.Point(23, 254);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(310, 117);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Tolerance value filter";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 38.87468F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 61.12532F));
            this.tableLayoutPanel3.Controls.Add(this.cbTolTypeUse, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.nudTolerance, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.nudMaxTol, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.nudMinTol, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.cbMinMaxUse, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.lbRange, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.cbTolerance, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.cbTolTypeOption, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 4;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(304, 98);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // cbTolTypeUse
            // 
            this.cbTolTypeUse.AutoSize = true;
            this.cbTolTypeUse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbTolTypeUse.Location = new System.Drawing.Point(3, 3);
            this.cbTolTypeUse.Name = "cbTolTypeUse";
            this.cbTolTypeUse.Size = new System.Drawing.Size(112, 18);
            this.cbTolTypeUse.TabIndex = 6;
            this.cbTolTypeUse.Text = "Tolerance type:";
            this.cbTolTypeUse.UseVisualStyleBackColor = true;
            this.cbTolTypeUse.CheckedChanged += new System.EventHandler(this.cbTolTypeUse_CheckedChanged);
            // 
            // nudTolerance
            // 
            this.nudTolerance.DecimalPlaces = 5;
            this.nudTolerance.Location = new System.Drawing.Point(121, 75);
            this.nudTolerance.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudTolerance.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.nudTolerance.Name = "nudTolerance";
            this.nudTolerance.Size = new System.Drawing.Size(91, 20);
            this.nudTolerance.TabIndex = 5;
            // 
            // nudMaxTol
            // 
            this.nudMaxTol.DecimalPlaces = 5;
            this.nudMaxTol.Location = new System.Drawing.Point(121, 51);
            this.nudMaxTol.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudMaxTol.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.nudMaxTol.Name = "nudMaxTol";
            this.nudMaxTol.Size = new System.Drawing.Size(91, 20);
            this.nudMaxTol.TabIndex = 4;
            // 
            // nudMinTol
            // 
            this.nudMinTol.DecimalPlaces = 5;
            this.nudMinTol.Location = new System.Drawing.Point(121, 27);
            this.nudMinTol.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudMinTol.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.nudMinTol.Name = "nudMinTol";
            this.nudMinTol.Size = new System.Drawing.Size(91, 20);
            this.nudMinTol.TabIndex = 3;
            // 
            // cbMinMaxUse
            // 
            this.cbMinMaxUse.AutoSize = true;
            this.cbMinMaxUse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbMinMaxUse.Location = new System.Drawing.Point(3, 27);
            this.cbMinMaxUse.Name = "cbMinMaxUse";
            this.cbMinMaxUse.Size = new System.Drawing.Size(112, 18);
            this.cbMinMaxUse.TabIndex = 0;
            this.cbMinMaxUse.Text = "Min/Max values:";
            this.cbMinMaxUse.UseVisualStyleBackColor = true;
            this.cbMinMaxUse.CheckedChanged += new System.EventHandler(this.cbMinMaxUse_CheckedChanged);
            // 
            // lbRange
            // 
            this.lbRange.AutoSize = true;
            this.lbRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbRange.Location = new System.Drawing.Point(20, 48);
            this.lbRange.Margin = new System.Windows.Forms.Padding(20, 0, 3, 0);
            this.lbRange.Name = "lbRange";
            this.lbRange.Size = new System.Drawing.Size(95, 24);
            this.lbRange.TabIndex = 1;
            this.lbRange.Text = "Range:";
            this.lbRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbTolerance
            // 
            this.cbTolerance.AutoSize = true;
            this.cbTolerance.Location = new System.Drawing.Point(3, 75);
            this.cbTolerance.Name = "cbTolerance";
            this.cbTolerance.Size = new System.Drawing.Size(104, 17);
            this.cbTolerance.TabIndex = 2;
            this.cbTolerance.Text = "Tolerance:";
            this.cbTolerance.UseVisualStyleBackColor = true;
            this.cbTolerance.CheckedChanged += new System.EventHandler(this.cbTolerance_CheckedChanged);
            // 
            // cbTolTypeOption
            // 
            this.cbTolTypeOption.FormattingEnabled = true;
            this.cbTolTypeOption.Location = new System.Drawing.Point(121, 3);
            this.cbTolTypeOption.Name = "cbTolTypeOption";
            this.cbTolTypeOption.Size = new System.Drawing.Size(121, 21);
            this.cbTolTypeOption.TabIndex = 7;
            // 
            // btnOk
            // 
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOk.Location = new System.Drawing.Point(359, 497);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(155, 32);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.okbtn_Click);
            // 
            // btnResetAll
            // 
            this.btnResetAll.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnResetAll.Location = new System.Drawing.Point(539, 11);
            this.btnResetAll.Name = "btnResetAll";
            this.btnResetAll.Size = new System.Drawing.Size(125, 30);
            this.btnResetAll.TabIndex = 8;
            this.btnResetAll.Text = "Reset All";
            this.btnResetAll.UseVisualStyleBackColor = true;
            this.btnResetAll.Click += new System.EventHandler(this.resetbtn_Click);
            // 
            // cbValRngUse
            // 
            this.cbValRngUse.AutoSize = true;
            this.cbValRngUse.Location = new System.Drawing.Point(3, 150);
            this.cbValRngUse.Name = "cbValRngUse";
            this.cbValRngUse.Size = new System.Drawing.Size(14, 14);
            this.cbValRngUse.TabIndex = 9;
            this.cbValRngUse.UseVisualStyleBackColor = true;
            this.cbValRngUse.CheckedChanged += new System.EventHandler(this.cbValRngUsed_CheckedChanged);
            // 
            // cbTolAccFltUse
            // 
            this.cbTolAccFltUse.AutoSize = true;
            this.cbTolAccFltUse.Location = new System.Drawing.Point(3, 254);
            this.cbTolAccFltUse.Name = "cbTolAccFltUse";
            this.cbTolAccFltUse.Size = new System.Drawing.Size(14, 14);
            this.cbTolAccFltUse.TabIndex = 10;
            this.cbTolAccFltUse.UseVisualStyleBackColor = true;
            this.cbTolAccFltUse.CheckedChanged += new System.EventHandler(this.cbTolAccFltUse_CheckedChanged);
            // 
            // cbInspMethod
            // 
            this.cbInspMethod.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbInspMethod, 4);
            this.cbInspMethod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbInspMethod.Location = new System.Drawing.Point(3, 55);
            this.cbInspMethod.Name = "cbInspMethod";
            this.cbInspMethod.Size = new System.Drawing.Size(330, 19);
            this.cbInspMethod.TabIndex = 16;
            this.cbInspMethod.Text = "Check if dimension should be approved for inspection";
            this.cbInspMethod.UseVisualStyleBackColor = true;
            // 
            // cbToleranceOrigin
            // 
            this.cbToleranceOrigin.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbToleranceOrigin, 2);
            this.cbToleranceOrigin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbToleranceOrigin.Location = new System.Drawing.Point(3, 105);
            this.cbToleranceOrigin.Name = "cbToleranceOrigin";
            this.cbToleranceOrigin.Size = new System.Drawing.Size(155, 19);
            this.cbToleranceOrigin.TabIndex = 18;
            this.cbToleranceOrigin.Text = "Check if tolerance origin contains";
            this.cbToleranceOrigin.UseVisualStyleBackColor = true;
            this.cbToleranceOrigin.CheckedChanged += new System.EventHandler(this.cbToleranceOrigin_CheckedChanged);
            // 
            // cbToleranceOriginOption
            // 
            this.cbToleranceOriginOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbToleranceOriginOption.FormattingEnabled = true;
            this.cbToleranceOriginOption.Location = new System.Drawing.Point(184, 105);
            this.cbToleranceOriginOption.Name = "cbToleranceOriginOption";
            this.cbToleranceOriginOption.Size = new System.Drawing.Size(149, 21);
            this.cbToleranceOriginOption.TabIndex = 19;
            // 
            // cbAngRngUse
            // 
            this.cbAngRngUse.AutoSize = true;
            this.cbAngRngUse.Location = new System.Drawing.Point(339, 150);
            this.cbAngRngUse.Name = "cbAngRngUse";
            this.cbAngRngUse.Size = new System.Drawing.Size(14, 14);
            this.cbAngRngUse.TabIndex = 12;
            this.cbAngRngUse.UseVisualStyleBackColor = true;
            this.cbAngRngUse.CheckedChanged += new System.EventHandler(this.cbAngRngUse_CheckedChanged);
            // 
            // groupBox4
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox4, 2);
            this.groupBox4.Controls.Add(this.tableLayoutPanel7);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(359, 150);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(324, 46);
            this.groupBox4.TabIndex = 13;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Filter Angle for primary value range";
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 4;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel7.Controls.Add(this.label9, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.nudAngMaxVal, 3, 0);
            this.tableLayoutPanel7.Controls.Add(this.nudAngMinVal, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.label10, 2, 0);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(318, 27);
            this.tableLayoutPanel7.TabIndex = 0;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Location = new System.Drawing.Point(3, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(73, 27);
            this.label9.TabIndex = 3;
            this.label9.Text = "Lower:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudAngMaxVal
            // 
            this.nudAngMaxVal.DecimalPlaces = 5;
            this.nudAngMaxVal.Location = new System.Drawing.Point(240, 3);
            this.nudAngMaxVal.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudAngMaxVal.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.nudAngMaxVal.Name = "nudAngMaxVal";
            this.nudAngMaxVal.Size = new System.Drawing.Size(71, 20);
            this.nudAngMaxVal.TabIndex = 0;
            // 
            // nudAngMinVal
            // 
            this.nudAngMinVal.DecimalPlaces = 5;
            this.nudAngMinVal.Location = new System.Drawing.Point(82, 3);
            this.nudAngMinVal.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudAngMinVal.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.nudAngMinVal.Name = "nudAngMinVal";
            this.nudAngMinVal.Size = new System.Drawing.Size(71, 20);
            this.nudAngMinVal.TabIndex = 1;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label10.Location = new System.Drawing.Point(161, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(73, 27);
            this.label10.TabIndex = 2;
            this.label10.Text = "Upper:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbAngPrecUse
            // 
            this.cbAngPrecUse.AutoSize = true;
            this.cbAngPrecUse.Location = new System.Drawing.Point(339, 202);
            this.cbAngPrecUse.Name = "cbAngPrecUse";
            this.cbAngPrecUse.Size = new System.Drawing.Size(14, 14);
            this.cbAngPrecUse.TabIndex = 22;
            this.cbAngPrecUse.UseVisualStyleBackColor = true;
            this.cbAngPrecUse.CheckedChanged += new System.EventHandler(this.cbAngPrecUse_CheckedChanged);
            // 
            // groupBox8
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox8, 2);
            this.groupBox8.Controls.Add(this.tableLayoutPanel8);
            this.groupBox8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox8.Location = new System.Drawing.Point(359, 202);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(324, 46);
            this.groupBox8.TabIndex = 23;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = StringResolver.DecodeString(-1831851253);
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.ColumnCount = 4;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel8.Controls.Add(this.lbAngMinPrec, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.nudAngPrecMaxVal, 3, 0);
            this.tableLayoutPanel8.Controls.Add(this.nudAngPrecMinVal, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.lbAngMaxPrec, 2, 0);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 1;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Size = new System.Drawing.Size(318, 27);
            this.tableLayoutPanel8.TabIndex = 0;
            // 
            // lbAngMinPrec
            // 
            this.lbAngMinPrec.AutoSize = true;
            this.lbAngMinPrec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbAngMinPrec.Location = new System.Drawing.Point(3, 0);
            this.lbAngMinPrec.Name = "lbAngMinPrec";
            this.lbAngMinPrec.Size = new System.Drawing.Size(73, 27);
            this.lbAngMinPrec.TabIndex = 3;
            this.lbAngMinPrec.Text = "Lower:";
            this.lbAngMinPrec.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudAngPrecMaxVal
            // 
            this.nudAngPrecMaxVal.Location = new System.Drawing.Point(240, 3);
            this.nudAngPrecMaxVal.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudAngPrecMaxVal.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.nudAngPrecMaxVal.Name = "nudAngPrecMaxVal";
            this.nudAngPrecMaxVal.Size = new System.Drawing.Size(71, 20);
            this.nudAngPrecMaxVal.TabIndex = 0;
            // 
            // nudAngPrecMinVal
            // 
            this.nudAngPrecMinVal.Location = new System.Drawing.Point(82, 3);
            this.nudAngPrecMinVal.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudAngPrecMinVal.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.nudAngPrecMinVal.Name = "nudAngPrecMinVal";
            this.nudAngPrecMinVal.Size = new System.Drawing.Size(71, 20);
            this.nudAngPrecMinVal.TabIndex = 1;
            // 
            // lbAngMaxPrec
            // 
            this.lbAngMaxPrec.AutoSize = true;
            this.lbAngMaxPrec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbAngMaxPrec.Location = new System.Drawing.Point(161, 0);
            this.lbAngMaxPrec.Name = "lbAngMaxPrec";
            this.lbAngMaxPrec.Size = new System.Drawing.Size(73, 27);
            this.lbAngMaxPrec.TabIndex = 2;
            this.lbAngMaxPrec.Text = "Upper:";
            this.lbAngMaxPrec.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbAngTolAccFltUse
            // 
            this.cbAngTolAccFltUse.AutoSize = true;
            this.cbAngTolAccFltUse.Location = new System.Drawing.Point(339, 254);
            this.cbAngTolAccFltUse.Name = "cbAngTolAccFltUse";
            this.cbAngTolAccFltUse.Size = new System.Drawing.Size(14, 14);
            this.cbAngTolAccFltUse.TabIndex = 14;
            this.cbAngTolAccFltUse.UseVisualStyleBackColor = true;
            this.cbAngTolAccFltUse.CheckedChanged += new System.EventHandler(this.cbAngTolAccFltUse_CheckedChanged);
            // 
            // groupBox9
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox9, 2);
            this.groupBox9.Controls.Add(this.tableLayoutPanel5);
            this.groupBox9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox9.Location = new System.Drawing.Point(359, 254);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(324, 117);
            this.groupBox9.TabIndex = 15;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = StringResolver.DecodeString(-1831851419);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 38.87468F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 61.12532F));
            this.tableLayoutPanel5.Controls.Add(this.cbAngTolTypeOption, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.cbAngTolTypeUse, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.nudAngTolerance, 1, 3);
            this.tableLayoutPanel5.Controls.Add(this.nudAngMaxTol, 1, 2);
            this.tableLayoutPanel5.Controls.Add(this.nudAngMinTol, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.cbAngMinMaxUse, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.lbAngRange, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.cbAngTolerance, 0, 3);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 4;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(318, 98);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // cbAngTolTypeOption
            // 
            this.cbAngTolTypeOption.FormattingEnabled = true;
            this.cbAngTolTypeOption.Location = new System.Drawing.Point(126, 3);
            this.cbAngTolTypeOption.Name = "cbAngTolTypeOption";
            this.cbAngTolTypeOption.Size = new System.Drawing.Size(121, 21);
            this.cbAngTolTypeOption.TabIndex = 8;
            // 
            // cbAngTolTypeUse
            // 
            this.cbAngTolTypeUse.AutoSize = true;
            this.cbAngTolTypeUse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbAngTolTypeUse.Location = new System.Drawing.Point(3, 3);
            this.cbAngTolTypeUse.Name = "cbAngTolTypeUse";
            this.cbAngTolTypeUse.Size = new System.Drawing.Size(117, 18);
            this.cbAngTolTypeUse.TabIndex = 7;
            this.cbAngTolTypeUse.Text = "Tolerance type:";
            this.cbAngTolTypeUse.UseVisualStyleBackColor = true;
            this.cbAngTolTypeUse.CheckedChanged += new System.EventHandler(this.cbAngTolTypeUse_CheckedChanged);
            // 
            // nudAngTolerance
            // 
            this.nudAngTolerance.DecimalPlaces = 5;
            this.nudAngTolerance.Location = new System.Drawing.Point(126, 75);
            this.nudAngTolerance.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudAngTolerance.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.nudAngTolerance.Name = "nudAngTolerance";
            this.nudAngTolerance.Size = new System.Drawing.Size(91, 20);
            this.nudAngTolerance.TabIndex = 5;
            // 
            // nudAngMaxTol
            // 
            this.nudAngMaxTol.DecimalPlaces = 5;
            this.nudAngMaxTol.Location = new System.Drawing.Point(126, 51);
            this.nudAngMaxTol.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudAngMaxTol.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.nudAngMaxTol.Name = "nudAngMaxTol";
            this.nudAngMaxTol.Size = new System.Drawing.Size(91, 20);
            this.nudAngMaxTol.TabIndex = 4;
            // 
            // nudAngMinTol
            // 
            this.nudAngMinTol.DecimalPlaces = 5;
            this.nudAngMinTol.Location = new System.Drawing.Point(126, 27);
            this.nudAngMinTol.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudAngMinTol.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.nudAngMinTol.Name = "nudAngMinTol";
            this.nudAngMinTol.Size = new System.Drawing.Size(91, 20);
            this.nudAngMinTol.TabIndex = 3;
            // 
            // cbAngMinMaxUse
            // 
            this.cbAngMinMaxUse.AutoSize = true;
            this.cbAngMinMaxUse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbAngMinMaxUse.Location = new System.Drawing.Point(3, 27);
            this.cbAngMinMaxUse.Name = "cbAngMinMaxUse";
            this.cbAngMinMaxUse.Size = new System.Drawing.Size(117, 18);
            this.cbAngMinMaxUse.TabIndex = 0;
            this.cbAngMinMaxUse.Text = "Min/Max values:";
            this.cbAngMinMaxUse.UseVisualStyleBackColor = true;
            this.cbAngMinMaxUse.CheckedChanged += new System.EventHandler(this.cbAngMinMaxUse_CheckedChanged);
            // 
            // lbAngRange
            // 
            this.lbAngRange.AutoSize = true;
            this.lbAngRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbAngRange.Location = new System.Drawing.Point(20, 48);
            this.lbAngRange.Margin = new System.Windows.Forms.Padding(20, 0, 3, 0);
            this.lbAngRange.Name = "lbAngRange";
            this.lbAngRange.Size = new System.Drawing.Size(100, 24);
            this.lbAngRange.TabIndex = 1;
            this.lbAngRange.Text = "Range:";
            this.lbAngRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbAngTolerance
            // 
            this.cbAngTolerance.AutoSize = true;
            this.cbAngTolerance.Location = new System.Drawing.Point(3, 75);
            this.cbAngTolerance.Name = "cbAngTolerance";
            this.cbAngTolerance.Size = new System.Drawing.Size(104, 17);
            this.cbAngTolerance.TabIndex = 2;
            this.cbAngTolerance.Text = "Tolerance:";
            this.cbAngTolerance.UseVisualStyleBackColor = true;
            this.cbAngTolerance.CheckedChanged += new System.EventHandler(this.cbAngTolerance_CheckedChanged);
            // 
            // cbDatRef
            // 
            this.cbDatRef.AutoSize = true;
            this.cbDatRef.Location = new System.Drawing.Point(3, 397);
            this.cbDatRef.Name = "cbDatRef";
            this.cbDatRef.Size = new System.Drawing.Size(14, 14);
            this.cbDatRef.TabIndex = 11;
            this.cbDatRef.UseVisualStyleBackColor = true;
            this.cbDatRef.CheckedChanged += new System.EventHandler(this.cbDatumReference_CheckedChanged);
            // 
            // groupBox6
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox6, 3);
            this.groupBox6.Controls.Add(this.tableLayoutPanel4);
            this.groupBox6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox6.Location = new System.Drawing.Point(23, 397);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(310, 94);
            this.groupBox6.TabIndex = 5;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Primary, Secondary, Tertiary Datum";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 38.87468F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 61.12532F));
            this.tableLayoutPanel4.Controls.Add(this.lbTertiary, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.lbSecondary, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.lbPrimary, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.tbPrimRef, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.tbSecRef, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.tbTerRef, 1, 2);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 3;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(304, 75);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // lbTertiary
            // 
            this.lbTertiary.AutoSize = true;
            this.lbTertiary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbTertiary.Location = new System.Drawing.Point(3, 48);
            this.lbTertiary.Name = "lbTertiary";
            this.lbTertiary.Size = new System.Drawing.Size(112, 27);
            this.lbTertiary.TabIndex = 2;
            this.lbTertiary.Text = "Tertiary datum:";
            this.lbTertiary.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbSecondary
            // 
            this.lbSecondary.AutoSize = true;
            this.lbSecondary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbSecondary.Location = new System.Drawing.Point(3, 24);
            this.lbSecondary.Name = "lbSecondary";
            this.lbSecondary.Size = new System.Drawing.Size(112, 24);
            this.lbSecondary.TabIndex = 1;
            this.lbSecondary.Text = "Secondary datum:";
            this.lbSecondary.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbPrimary
            // 
            this.lbPrimary.AutoSize = true;
            this.lbPrimary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbPrimary.Location = new System.Drawing.Point(3, 0);
            this.lbPrimary.Name = "lbPrimary";
            this.lbPrimary.Size = new System.Drawing.Size(112, 24);
            this.lbPrimary.TabIndex = 0;
            this.lbPrimary.Text = "Primary datum:";
            this.lbPrimary.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbPrimRef
            // 
            this.tbPrimRef.Location = new System.Drawing.Point(121, 3);
            this.tbPrimRef.Name = "tbPrimRef";
            this.tbPrimRef.Size = new System.Drawing.Size(100, 20);
            this.tbPrimRef.TabIndex = 3;
            // 
            // tbSecRef
            // 
            this.tbSecRef.Location = new System.Drawing.Point(121, 27);
            this.tbSecRef.Name = "tbSecRef";
            this.tbSecRef.Size = new System.Drawing.Size(100, 20);
            this.tbSecRef.TabIndex = 4;
            // 
            // tbTerRef
            // 
            this.tbTerRef.Location = new System.Drawing.Point(121, 51);
            this.tbTerRef.Name = "tbTerRef";
            this.tbTerRef.Size = new System.Drawing.Size(100, 20);
            this.tbTerRef.TabIndex = 5;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbViews);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(359, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(155, 46);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "View";
            // 
            // cbViews
            // 
            this.cbViews.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbViews.FormattingEnabled = true;
            this.cbViews.Location = new System.Drawing.Point(3, 16);
            this.cbViews.Name = "cbViews";
            this.cbViews.Size = new System.Drawing.Size(149, 21);
            this.cbViews.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancel.Location = new System.Drawing.Point(520, 497);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(163, 32);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.cancelbtn_Click);
            // 
            // groupBox10
            // 
            this.groupBox10.Location = new System.Drawing.Point(0, 0);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(200, 100);
            this.groupBox10.TabIndex = 0;
            this.groupBox10.TabStop = false;
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.ColumnCount = 4;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel9.Controls.Add(this.lbAngMax, 2, 0);
            this.tableLayoutPanel9.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 1;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel9.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel9.TabIndex = 0;
            // 
            // lbAngMax
            // 
            this.lbAngMax.AutoSize = true;
            this.lbAngMax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbAngMax.Location = new System.Drawing.Point(103, 0);
            this.lbAngMax.Name = "lbAngMax";
            this.lbAngMax.Size = new System.Drawing.Size(44, 100);
            this.lbAngMax.TabIndex = 3;
            this.lbAngMax.Text = "Lower:";
            this.lbAngMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudAngMaximumVal
            // 
            this.nudAngMaximumVal.Location = new System.Drawing.Point(94, 3);
            this.nudAngMaximumVal.Name = "nudAngMaximumVal";
            this.nudAngMaximumVal.Size = new System.Drawing.Size(85, 20);
            this.nudAngMaximumVal.TabIndex = 0;
            // 
            // groupBox13
            // 
            this.groupBox13.Location = new System.Drawing.Point(0, 0);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(200, 100);
            this.groupBox13.TabIndex = 0;
            this.groupBox13.TabStop = false;
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.ColumnCount = 4;
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel12.Controls.Add(this.lbAngMin, 0, 0);
            this.tableLayoutPanel12.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.RowCount = 1;
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel12.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel12.TabIndex = 0;
            // 
            // lbAngMin
            // 
            this.lbAngMin.AutoSize = true;
            this.lbAngMin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbAngMin.Location = new System.Drawing.Point(3, 0);
            this.lbAngMin.Name = "lbAngMin";
            this.lbAngMin.Size = new System.Drawing.Size(44, 100);
            this.lbAngMin.TabIndex = 3;
            this.lbAngMin.Text = "Lower:";
            this.lbAngMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudAngMinimumVal
            // 
            this.nudAngMinimumVal.DecimalPlaces = 5;
            this.nudAngMinimumVal.Location = new System.Drawing.Point(153, 3);
            this.nudAngMinimumVal.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudAngMinimumVal.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.nudAngMinimumVal.Name = "nudAngMinimumVal";
            this.nudAngMinimumVal.Size = new System.Drawing.Size(44, 20);
            this.nudAngMinimumVal.TabIndex = 0;
            // 
            // FilterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(686, 532);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FilterForm";
            this.ShowIcon = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudValuePrecValMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudValuePrecValMin)).EndInit();
            this.groupBox64.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinVal)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTolerance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxTol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinTol)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAngMaxVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAngMinVal)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAngPrecMaxVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAngPrecMinVal)).EndInit();
            this.groupBox9.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAngTolerance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAngMaxTol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAngMinTol)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAngMaximumVal)).EndInit();
            this.tableLayoutPanel12.ResumeLayout(false);
            this.tableLayoutPanel12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAngMinimumVal)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Copies a saved filter into the controls, starting from the reset state so that sections
        /// the filter does not use stay unticked and disabled. Ticking each switch here fires its
        /// handler, which enables the matching inputs just as a user click would.
        /// </summary>
        private void ReloadFilterDataOnFormControls(ObjectFilter filterObject)
        {
            ResetAllDataOfFilterControls();
            // DimType, Sheet and View must be non-null, since Equals is called on them. A value
            // that is empty or not in the list leaves the "all" entry selected from the reset.
            if (!filterObject.DimType.Equals(string.Empty) && cbDimType.Items.Contains(filterObject.DimType))
            {
                cbDimType.SelectedIndex = cbDimType.Items.IndexOf(filterObject.DimType);
            }
            if (!filterObject.Sheet.Equals(string.Empty) && cbSheets.Items.Contains(filterObject.Sheet))
            {
                cbSheets.SelectedItem = filterObject.Sheet;
            }
            if (!filterObject.View.Equals(string.Empty) && cbViews.Items.Contains(filterObject.View))
            {
                cbViews.SelectedItem = filterObject.View;
            }
            // The inspection and approval flags are copied as they are. No exclusivity handler
            // touches them.
            cbInspMethod.Checked = filterObject.CheckIfInspectionDimension;
            cbAppInsp.Checked = filterObject.CheckIfDimensionNeedToApproved;
            // The option combo is set only when the check is on; otherwise it keeps index 0. Any
            // origin other than Drawing or Global selects the "all" item.
            if (filterObject.CheckToleranceOrigin)
            {
                cbToleranceOrigin.Checked = true;
                switch (filterObject.ToleranceOrigin)
                {
                    case ObjectFilter.TolOrigin.Drawing:
                        cbToleranceOriginOption.SelectedIndex = 1;
                        break;
                    case ObjectFilter.TolOrigin.Global:
                        cbToleranceOriginOption.SelectedIndex = 2;
                        break;
                    default:
                        cbToleranceOriginOption.SelectedIndex = 0;
                        break;
                }
            }
            if (filterObject.UseValueRng)
            {
                cbValRngUse.Checked = true;
                // NumericUpDown.Value throws ArgumentOutOfRangeException outside the control's
                // -100000..100000 limits, so stored range, precision and tolerance values must lie
                // within them.
                nudMaxVal.Value = filterObject.ValRngMax;
                nudMinVal.Value = filterObject.ValRngMin;
            }
            if (filterObject.UseValuePrecision)
            {
                cbValPrecUse.Checked = true;
                nudValuePrecValMin.Value = filterObject.ValuePrecisionMin;
                nudValuePrecValMax.Value = filterObject.ValuePrecisionMax;
            }
            if (filterObject.UseAngleRng)
            {
                cbAngRngUse.Checked = true;
                nudAngMaxVal.Value = filterObject.AngRngMax;
                nudAngMinVal.Value = filterObject.AngRngMin;
            }
            if (filterObject.UseAnglePrecision)
            {
                cbAngPrecUse.Checked = true;
                nudAngPrecMinVal.Value = filterObject.AnglePrecisionMin;
                nudAngPrecMaxVal.Value = filterObject.AnglePrecisionMax;
            }
            // NoUse leaves the linear accuracy section off. TolType and MinMax pick their own
            // sub-option, and any other value falls to the plain tolerance option.
            if (filterObject.UseAccuracyFilter != ObjectFilter.AccuracyFilterUse.NoUse)
            {
                cbTolAccFltUse.Checked = true;
                switch (filterObject.UseAccuracyFilter)
                {
                    case ObjectFilter.AccuracyFilterUse.TolType:
                        cbTolTypeUse.Checked = true;
                        switch (filterObject.ToleranceType)
                        {
                            // An unknown tolerance type clears the selection with -1, which
                            // BuildFilter later reads back as All.
                            case TelmeNix.Filters.ObjectFilter.TolTypeOption.All: cbTolTypeOption.SelectedIndex = 0; break;
                            case TelmeNix.Filters.ObjectFilter.TolTypeOption.Basic: cbTolTypeOption.SelectedIndex = 1; break;
                            case TelmeNix.Filters.ObjectFilter.TolTypeOption.Min: cbTolTypeOption.SelectedIndex = 2; break;
                            case TelmeNix.Filters.ObjectFilter.TolTypeOption.Max: cbTolTypeOption.SelectedIndex = 3; break;
                            case TelmeNix.Filters.ObjectFilter.TolTypeOption.Regular: cbTolTypeOption.SelectedIndex = 4; break;
                            default: cbTolTypeOption.SelectedIndex = -1; break;
                        }
                        break;
                    case ObjectFilter.AccuracyFilterUse.MinMax:
                        cbMinMaxUse.Checked = true;
                        nudMaxTol.Value = filterObject.MaxTol;
                        nudMinTol.Value = filterObject.MinTol;
                        break;
                    default:
                        cbTolerance.Checked = true;
                        nudTolerance.Value = filterObject.ToleranceRange;
                        break;
                }
            }
            else
            {
                cbTolAccFltUse.Checked = false;
            }
            if (filterObject.UseAngleAccuracyFilter != ObjectFilter.AccuracyFilterUse.NoUse)
            {
                cbAngTolAccFltUse.Checked = true;
                switch (filterObject.UseAngleAccuracyFilter)
                {
                    case ObjectFilter.AccuracyFilterUse.TolType:
                        cbAngTolTypeUse.Checked = true;
                        switch (filterObject.AngleToleranceType)
                        {
                            case TelmeNix.Filters.ObjectFilter.TolTypeOption.All: cbAngTolTypeOption.SelectedIndex = 0; break;
                            case TelmeNix.Filters.ObjectFilter.TolTypeOption.Basic: cbAngTolTypeOption.SelectedIndex = 1; break;
                            case TelmeNix.Filters.ObjectFilter.TolTypeOption.Min: cbAngTolTypeOption.SelectedIndex = 2; break;
                            case TelmeNix.Filters.ObjectFilter.TolTypeOption.Max: cbAngTolTypeOption.SelectedIndex = 3; break;
                            case TelmeNix.Filters.ObjectFilter.TolTypeOption.Regular: cbAngTolTypeOption.SelectedIndex = 4; break;
                            default: cbAngTolTypeOption.SelectedIndex = -1; break;
                        }
                        break;
                    case ObjectFilter.AccuracyFilterUse.MinMax:
                        cbAngMinMaxUse.Checked = true;
                        nudAngMaxTol.Value = filterObject.MaxAngleTol;
                        nudAngMinTol.Value = filterObject.MinAngleTol;
                        break;
                    default:
                        cbAngTolerance.Checked = true;
                        nudAngTolerance.Value = filterObject.AngleToleranceRange;
                        break;
                }
            }
            else
            {
                cbAngTolAccFltUse.Checked = false;
            }
            // Datum is restored last. Ticking cbDatRef fires its handler, which unticks every
            // range, precision, accuracy and tolerance-origin switch loaded above, so a filter
            // carrying both ends up with only the datum section on.
            if (filterObject.UseDatumFilter)
            {
                cbDatRef.Checked = true;
                tbPrimRef.Text = filterObject.PrimaryDatum;
                tbSecRef.Text = filterObject.SecondaryDatum;
                tbTerRef.Text = filterObject.TertiaryDatum;
            }
            else
            {
                cbDatRef.Checked = false;
            }
        }

        /// <summary>
        /// Reads the current control state into a new ObjectFilter. Each optional section is
        /// written only when its switch is ticked; otherwise the new object's own defaults remain.
        /// </summary>
        internal ObjectFilter BuildFilter()
        {
            ObjectFilter objFilter = new ObjectFilter();

            // Index 0 is the "all" entry, and -1 means nothing matched. cbSheets and cbViews
            // accept typed text, so text not in the list gives -1. Both cases become an empty
            // string, meaning no restriction.
            objFilter.DimType = cbDimType.SelectedIndex <= 0 ? string.Empty : cbDimType.SelectedItem.ToString();
            objFilter.Sheet = cbSheets.SelectedIndex <= 0 ? string.Empty : cbSheets.SelectedItem.ToString();
            objFilter.View = cbViews.SelectedIndex <= 0 ? string.Empty : cbViews.SelectedItem.ToString();
            objFilter.CheckIfInspectionDimension = cbInspMethod.Checked;
            objFilter.CheckIfDimensionNeedToApproved = cbAppInsp.Checked;
            if (cbToleranceOrigin.Checked)
            {
                objFilter.CheckToleranceOrigin = true;
                // Index 0 ("all") and -1 (typed text or no selection) both map to TolOrigin.All.
                if (cbToleranceOriginOption.SelectedIndex == 1)
                {
                    objFilter.ToleranceOrigin = ObjectFilter.TolOrigin.Drawing;
                }
                else if (cbToleranceOriginOption.SelectedIndex == 2)
                {
                    objFilter.ToleranceOrigin = ObjectFilter.TolOrigin.Global;
                }
                else
                {
                    objFilter.ToleranceOrigin = ObjectFilter.TolOrigin.All;
                }
            }
            // These setters take the upper limit first, then the lower. For example, lower 10 and
            // upper 25 are passed as (25, 10).
            if (cbValRngUse.Checked) objFilter.SetValueRange(nudMaxVal.Value, nudMinVal.Value);
            // The precision inputs show no decimal places, so their values convert directly, for
            // example 3 stays 3. Convert.ToInt32 would round any fractional value to the nearest
            // integer.
            if (cbValPrecUse.Checked) objFilter.SetValuePrecisionRange(Convert.ToInt32(nudValuePrecValMax.Value), Convert.ToInt32(nudValuePrecValMin.Value));
            if (cbAngRngUse.Checked) objFilter.SetAngleRange(nudAngMaxVal.Value, nudAngMinVal.Value);
            if (cbAngPrecUse.Checked) objFilter.SetAnglePrecisionRange(Convert.ToInt32(nudAngPrecMaxVal.Value), Convert.ToInt32(nudAngPrecMinVal.Value));
            // The three accuracy options are tried in priority order. If the section is on but no
            // option is ticked, no accuracy filter is set.
            if (cbTolAccFltUse.Checked)
            {
                if (cbTolTypeUse.Checked)
                {
                    // ToTolTypeOption maps the combo index back to the enum. The item order added in the
                    // constructor (all, basic, min, max, regular) must match its cases and the
                    // indices used in the reload.
                    objFilter.SetTolTypeAccuracy(ToTolTypeOption(cbTolTypeOption.SelectedIndex));
                }
                else if (cbMinMaxUse.Checked)
                {
                    objFilter.SetMinMaxAccuracy(nudMaxTol.Value, nudMinTol.Value);
                }
                else if (cbTolerance.Checked)
                {
                    objFilter.SetRangeAccuracy(nudTolerance.Value);
                }
            }
            // Angle accuracy follows the same scheme, using the angle combo and inputs.
            if (cbAngTolAccFltUse.Checked)
            {
                if (cbAngTolTypeUse.Checked)
                {
                    objFilter.SetAngleTolTypeAccuracy(ToTolTypeOption(cbAngTolTypeOption.SelectedIndex));
                }
                else if (cbAngMinMaxUse.Checked)
                {
                    objFilter.SetAngleMinMaxAccuracy(nudAngMaxTol.Value, nudAngMinTol.Value);
                }
                else if (cbAngTolerance.Checked)
                {
                    objFilter.SetAngleRangeAccuracy(nudAngTolerance.Value);
                }
            }
            // The datum names are passed exactly as typed, including empty strings.
            if (cbDatRef.Checked)
            {
                objFilter.SetDatumFilter(tbPrimRef.Text, tbSecRef.Text, tbTerRef.Text);
            }
            return objFilter;
        }

        /// <summary>
        /// Inverse of the constructor's item order: 1 is Basic, 2 is Min, 3 is Max and 4 is
        /// Regular. Index 0, -1 and any other index give All.
        /// </summary>
        private ObjectFilter.TolTypeOption ToTolTypeOption(int index)
        {
            switch (index)
            {
                case 1:
                    return ObjectFilter.TolTypeOption.Basic;
                case 2:
                    return ObjectFilter.TolTypeOption.Min;
                case 3:
                    return ObjectFilter.TolTypeOption.Max;
                case 4:
                    return ObjectFilter.TolTypeOption.Regular;
                default:
                    return ObjectFilter.TolTypeOption.All;
            }
        }

        /// <summary>
        /// Returns every control to the state of an empty filter: combos on the "all" item, values
        /// at 0, switches unticked and dependent inputs disabled. Enabled is set explicitly after
        /// each Checked = false, because CheckedChanged fires only on a change, so an already
        /// unticked box would not disable its section. The "all" items must exist first, since
        /// SelectedIndex = 0 on an empty combo throws.
        /// </summary>
        private void ResetAllDataOfFilterControls()
        {
            cbDimType.SelectedIndex = 0;
            cbSheets.SelectedIndex = 0;
            cbViews.SelectedIndex = 0;
            cbInspMethod.Checked = false;
            cbAppInsp.Checked = false;
            cbToleranceOriginOption.SelectedIndex = 0;
            cbToleranceOriginOption.Enabled = false;
            cbToleranceOrigin.Checked = false;
            nudMaxVal.Value = 0;
            nudMinVal.Value = 0;
            cbValRngUse.Checked = false;
            groupBox3.Enabled = false;
            nudValuePrecValMax.Value = 0;
            nudValuePrecValMin.Value = 0;
            cbValPrecUse.Checked = false;
            groupBox7.Enabled = false;
            // Sub-option inputs are disabled on their own as well as through groupBox5. Enabling
            // the section later therefore still leaves each input off until its own checkbox is
            // ticked.
            cbTolTypeOption.SelectedIndex = 0;
            cbTolTypeOption.Enabled = false;
            cbTolTypeUse.Checked = false;
            nudMaxTol.Value = 0;
            nudMinTol.Value = 0;
            nudTolerance.Value = 0;
            cbMinMaxUse.Checked = false;
            Enable(false, ref nudMinTol, ref nudMaxTol);
            cbTolerance.Checked = false;
            nudTolerance.Enabled = false;
            cbTolAccFltUse.Checked = false;
            groupBox5.Enabled = false;
            nudAngMaxVal.Value = 0;
            nudAngMinVal.Value = 0;
            cbAngRngUse.Checked = false;
            groupBox4.Enabled = false;
            nudAngPrecMaxVal.Value = 0;
            nudAngPrecMinVal.Value = 0;
            cbAngPrecUse.Checked = false;
            groupBox8.Enabled = false;
            cbAngTolTypeOption.SelectedIndex = 0;
            cbAngTolTypeOption.Enabled = false;
            cbAngTolTypeUse.Checked = false;
            nudAngMaxTol.Value = 0;
            nudAngMinTol.Value = 0;
            nudAngTolerance.Value = 0;
            cbAngMinMaxUse.Checked = false;
            Enable(false, ref nudAngMinTol, ref nudAngMaxTol);
            cbAngTolerance.Checked = false;
            nudAngTolerance.Enabled = false;
            cbAngTolAccFltUse.Checked = false;
            groupBox9.Enabled = false;
            tbPrimRef.Text = string.Empty;
            tbSecRef.Text = string.Empty;
            tbTerRef.Text = string.Empty;
            cbDatRef.Checked = false;
            groupBox6.Enabled = false;
        }

        /// <summary>
        /// Sets Enabled on both inputs of a min/max pair to the same state.
        /// </summary>
        private void Enable(bool state, ref NumericUpDown first, ref NumericUpDown second)
        {
            first.Enabled = state;
            second.Enabled = state;
        }

        /// <summary>
        /// Enables the origin combo together with its checkbox. Ticking it unticks the datum
        /// switch, whose handler then only disables the datum section, because that handler acts on
        /// ticks alone.
        /// </summary>
        private void cbToleranceOrigin_CheckedChanged(object sender, EventArgs e)
        {
            cbToleranceOriginOption.Enabled = cbToleranceOrigin.Checked;
            if (cbToleranceOrigin.Checked)
            {
                cbDatRef.Checked = false;
            }
        }

        /// <summary>
        /// Enables the value-range inputs with the switch. Ticking it turns the datum filter off.
        /// </summary>
        private void cbValRngUsed_CheckedChanged(object sender, EventArgs e)
        {
            groupBox3.Enabled = cbValRngUse.Checked;
            if (cbValRngUse.Checked)
            {
                cbDatRef.Checked = false;
            }
        }

        /// <summary>
        /// Enables the whole linear accuracy section. The sub-option checkboxes inside it still
        /// decide which inputs are usable.
        /// </summary>
        private void cbTolAccFltUse_CheckedChanged(object sender, EventArgs e)
        {
            groupBox5.Enabled = cbTolAccFltUse.Checked;
            if (cbTolAccFltUse.Checked)
            {
                cbDatRef.Checked = false;
            }
        }

        /// <summary>
        /// The three tolerance options act like radio buttons: ticking one unticks the other two.
        /// Unticking fires their handlers with Checked false, and those handlers only disable their
        /// inputs, so no further chain of changes follows.
        /// </summary>
        private void cbTolTypeUse_CheckedChanged(object sender, EventArgs e)
        {
            cbTolTypeOption.Enabled = cbTolTypeUse.Checked;
            if (cbTolTypeUse.Checked)
            {
                cbMinMaxUse.Checked = false;
                cbTolerance.Checked = false;
            }
        }

        /// <summary>
        /// Enables both min/max inputs together and unticks the type and tolerance options.
        /// </summary>
        private void cbMinMaxUse_CheckedChanged(object sender, EventArgs e)
        {
            Enable(cbMinMaxUse.Checked, ref nudMinTol, ref nudMaxTol);
            if (cbMinMaxUse.Checked)
            {
                cbTolTypeUse.Checked = false;
                cbTolerance.Checked = false;
            }
        }

        /// <summary>
        /// Enables the single tolerance input and unticks the min/max and type options.
        /// </summary>
        private void cbTolerance_CheckedChanged(object sender, EventArgs e)
        {
            nudTolerance.Enabled = cbTolerance.Checked;
            if (cbTolerance.Checked)
            {
                cbMinMaxUse.Checked = false;
                cbTolTypeUse.Checked = false;
            }
        }

        /// <summary>
        /// Ticking the datum switch unticks all seven other section switches, and their handlers
        /// disable their group boxes. Those handlers untick cbDatRef only when ticked, so no loop
        /// occurs. The inspection and approval checkboxes are left alone.
        /// </summary>
        private void cbDatumReference_CheckedChanged(object sender, EventArgs e)
        {
            groupBox6.Enabled = cbDatRef.Checked;
            if (cbDatRef.Checked)
            {
                cbValRngUse.Checked = false;
                cbAngRngUse.Checked = false;
                cbTolAccFltUse.Checked = false;
                cbAngTolAccFltUse.Checked = false;
                cbToleranceOrigin.Checked = false;
                cbValPrecUse.Checked = false;
                cbAngPrecUse.Checked = false;
            }
        }

        /// <summary>
        /// Enables the angle-range inputs. Ticking the switch turns the datum filter off.
        /// </summary>
        private void cbAngRngUse_CheckedChanged(object sender, EventArgs e)
        {
            groupBox4.Enabled = cbAngRngUse.Checked;
            if (cbAngRngUse.Checked)
            {
                cbDatRef.Checked = false;
            }
        }

        /// <summary>
        /// Enables the angle accuracy section. The sub-option checkboxes inside it still decide
        /// which inputs are usable.
        /// </summary>
        private void cbAngTolAccFltUse_CheckedChanged(object sender, EventArgs e)
        {
            groupBox9.Enabled = cbAngTolAccFltUse.Checked;
            if (cbAngTolAccFltUse.Checked)
            {
                cbDatRef.Checked = false;
            }
        }

        /// <summary>
        /// Enables the angle tolerance-type combo and unticks the other two angle options.
        /// </summary>
        private void cbAngTolTypeUse_CheckedChanged(object sender, EventArgs e)
        {
            cbAngTolTypeOption.Enabled = cbAngTolTypeUse.Checked;
            if (cbAngTolTypeUse.Checked)
            {
                cbAngTolerance.Checked = false;
                cbAngMinMaxUse.Checked = false;
            }
        }

        /// <summary>
        /// Enables both angle min/max inputs together and unticks the other two angle options.
        /// </summary>
        private void cbAngMinMaxUse_CheckedChanged(object sender, EventArgs e)
        {
            Enable(cbAngMinMaxUse.Checked, ref nudAngMinTol, ref nudAngMaxTol);
            if (cbAngMinMaxUse.Checked)
            {
                cbAngTolerance.Checked = false;
                cbAngTolTypeUse.Checked = false;
            }
        }

        /// <summary>
        /// Enables the single angle tolerance input and unticks the other two angle options.
        /// </summary>
        private void cbAngTolerance_CheckedChanged(object sender, EventArgs e)
        {
            nudAngTolerance.Enabled = cbAngTolerance.Checked;
            if (cbAngTolerance.Checked)
            {
                cbAngTolTypeUse.Checked = false;
                cbAngMinMaxUse.Checked = false;
            }
        }

        /// <summary>
        /// Enables the value-precision inputs. Ticking the switch turns the datum filter off.
        /// </summary>
        private void cbValPrecUse_CheckedChanged(object sender, EventArgs e)
        {
            groupBox7.Enabled = cbValPrecUse.Checked;
            if (cbValPrecUse.Checked)
            {
                cbDatRef.Checked = false;
            }
        }

        /// <summary>
        /// Enables the angle-precision inputs. Ticking the switch turns the datum filter off.
        /// </summary>
        private void cbAngPrecUse_CheckedChanged(object sender, EventArgs e)
        {
            groupBox8.Enabled = cbAngPrecUse.Checked;
            if (cbAngPrecUse.Checked)
            {
                cbDatRef.Checked = false;
            }
        }

        //this button closes the window
        private void okbtn_Click(object sender, EventArgs e)
        {
            // OK tells the code that showed the dialog that the controls hold accepted settings,
            // which BuildFilter then reads.
            DialogResult = DialogResult.OK;
            Close();
        }
        // this button closes the filter form
        private void cancelbtn_Click(object sender, EventArgs e)
        {
            // The controls are left as they are; only the Cancel result tells the caller to ignore
            // them.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        //this button resets all filter properties
        private void resetbtn_Click(object sender, EventArgs e)
        {
            // Resets the controls only. No ObjectFilter changes until the dialog is accepted and
            // BuildFilter is called.
            ResetAllDataOfFilterControls();
        }
    }
}
