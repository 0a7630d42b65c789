/*
 * Shows a chamfer requirement as two groups of inputs: a length value and an angle. Each group has
 * a read-only fit text, a tolerance-type list and min/max tolerance boxes. The constructor
 * localizes captions, fills both lists, loads values with their decimal places, selects the
 * tolerance types, checks both min/max pairs and then applies the approval highlights. Afterwards,
 * validating a numeric box raises one of four public events with this control as sender, and
 * validating a min/max box first re-runs the range check. Index 2 is the only list choice that
 * enables a group's min/max boxes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelmeNix.Definitions;
using TelmeNix.Tools;
using static TelmeNix.Definitions.MeasurmentFamilies;


namespace TelmeNix.Forms.InfoControls
{
	public class ChamferReqControl : UserControl
	{

		internal TableLayoutPanel tlpAngTols;
		/// <summary>
		/// Angle reads nudVal in the angle group, while Value below reads nudChmfr in the chamfer
		/// group; all six properties convert the box's decimal to double.
		/// </summary>
		public double Angle
		{
			get
			{
				return Convert.ToDouble(this.nudVal.Value);
			}
		}
		public double MaxAngleTolernace
		{
			get
			{
				return Convert.ToDouble(this.nudMxAng.Value);
			}
		}
		public double MaxValueTolernace
		{
			get
			{
				return Convert.ToDouble(this.nudMxVal.Value);
			}
		}
		public double MinAngleTolernace
		{
			get
			{
				return Convert.ToDouble(this.nudMnAng.Value);
			}
		}
		public double MinValueTolernace
		{
			get
			{
				return Convert.ToDouble(this.nudMnVal.Value);
			}
		}
		public double Value
		{
			get
			{
				return Convert.ToDouble(this.nudChmfr.Value);
			}
		}

		/// <summary>
		/// These are raised only from the Validated handlers below: AngleChanged for nudVal,
		/// ValueChanged for nudChmfr, and the range events for the min/max pairs, with this control
		/// as sender.
		/// </summary>
		public event EventHandler AngleChanged;
		public event EventHandler RangeAngleChanged;
		public event EventHandler RangeValueChanged;
		public event EventHandler ValueChanged;

		private IContainer components;

		private GroupBox gbChamfer;
		private GroupBox gbRadius;
		private Label lblMaxVal;
		private Label lblMinVal;
		private Label lblChmfr;
		private Label lblMinAngTol;
		private Label lblMaxAngTol;
		private Label lblAng;
		private NumericUpDown nudChmfr;
		private NumericUpDown nudMnAng;
		private NumericUpDown nudMxAng;
		private NumericUpDown nudMxVal;
		private NumericUpDown nudMnVal;
		private NumericUpDown nudVal;

		internal TableLayoutPanel tlpVal;
		internal TableLayoutPanel MainTable;
		private TextBox tbValFit;
		private TextBox tbAngFit;
		private Label lbValFit;
		private Label lbAngFit;
		private Label lbValTT;
		private Label lbAngTT;
		private ComboBox cbValTolType;
		private ComboBox cbAngTolType;

		/// <summary>
		/// Holds the latest result of IsAnyToleranceError, refreshed in the constructor and after
		/// each min/max box is validated.
		/// </summary>
		private bool currNeed2ApprovedWKD;

		public ChamferReqControl(
			double value,
			int valuePrec,
			double minValTol,
			double maxValTol,
			double angle,
			int anglePrec,
			double minAngTol,
			double maxAngTol,
			string valFit,
			string angFit,
			ToleranceType valTolType,
			ToleranceType angTolType,
			bool highlightVal,
			bool highlightMnValTol,
			bool highlightMxValTol,
			bool highlightAngle,
			bool highlightMnAngTol,
			bool highlightMxAngTol,
			bool highlightValFit,
			bool highlightAngFit,
			bool highlightValTolType,
			bool highlightAngTolType)
		{
			this.InitializeComponent();

			// Captions come from the resource lookup for the current culture and replace the
			// designer defaults, so this must run after InitializeComponent.
			this.lblChmfr.Text = IGManager.Strings.GetString("ChamferDimension", IGManager.Culture);
			this.lbValFit.Text = IGManager.Strings.GetString("Fit", IGManager.Culture);
			this.lblMaxVal.Text = IGManager.Strings.GetString("Maximum", IGManager.Culture);
			this.lblMinVal.Text = IGManager.Strings.GetString("Minimun", IGManager.Culture);

			this.lblAng.Text = IGManager.Strings.GetString("Chamfer1", IGManager.Culture);
			this.lblMaxAngTol.Text = IGManager.Strings.GetString("Maximum", IGManager.Culture);
			this.lblMinAngTol.Text = IGManager.Strings.GetString("Minimun", IGManager.Culture);

			this.lbAngFit.Text = IGManager.Strings.GetString("Fit", IGManager.Culture);
			this.lbValTT.Text = IGManager.Strings.GetString("TolType", IGManager.Culture);

			// Both lists get the same three entries in this order; the switches below and the
			// enable handlers rely on these positions.
			this.cbValTolType.Items.Clear();
			this.cbValTolType.Items.Add(IGManager.Strings.GetString("Nothing", IGManager.Culture));
			this.cbValTolType.Items.Add(IGManager.Strings.GetString("Maximum_Material_Condition", IGManager.Culture));
			this.cbValTolType.Items.Add(IGManager.Strings.GetString("Least_Maximum_Material_Condition", IGManager.Culture));

			this.lbAngTT.Text = IGManager.Strings.GetString("TolType", IGManager.Culture);

			this.cbAngTolType.Items.Clear();
			this.cbAngTolType.Items.Add(IGManager.Strings.GetString("Nothing", IGManager.Culture));
			this.cbAngTolType.Items.Add(IGManager.Strings.GetString("Maximum_Material_Condition", IGManager.Culture));
			this.cbAngTolType.Items.Add(IGManager.Strings.GetString("Least_Maximum_Material_Condition", IGManager.Culture));

			this.tbValFit.Text = valFit;
			this.tbAngFit.Text = angFit;
			this.currNeed2ApprovedWKD = false;

			// Precision is set before each value so the box shows it with those decimals; each
			// value must lie within the -100000 to 100000 range set in InitializeComponent or the
			// Value setter throws.
			this.nudChmfr.DecimalPlaces = valuePrec;
			this.nudChmfr.Value = Convert.ToDecimal(value);
			this.nudMnVal.DecimalPlaces = GlobalFunctions.GetDecimalPlaces(minValTol);
			this.nudMnVal.Value = Convert.ToDecimal(minValTol);
			this.nudMxVal.DecimalPlaces = GlobalFunctions.GetDecimalPlaces(maxValTol);
			this.nudMxVal.Value = Convert.ToDecimal(maxValTol);
			this.nudVal.DecimalPlaces = anglePrec;
			this.nudVal.Value = Convert.ToDecimal(angle);
			this.nudMnAng.DecimalPlaces = GlobalFunctions.GetDecimalPlaces(minAngTol);
			this.nudMnAng.Value = Convert.ToDecimal(minAngTol);
			this.nudMxAng.DecimalPlaces = GlobalFunctions.GetDecimalPlaces(maxAngTol);
			this.nudMxAng.Value = Convert.ToDecimal(maxAngTol);

			
			// Min maps to index 0, Max to 1 and Regular to 2, and setting SelectedIndex fires the
			// handler that enables or disables the min/max boxes. Any other enum value leaves the
			// list at -1 and the boxes enabled.
			switch (valTolType)
			{
				case ToleranceType.Min:
					this.cbValTolType.SelectedIndex = 0;
					break;

				case ToleranceType.Max:
					this.cbValTolType.SelectedIndex = 1;
					break;

				case ToleranceType.Regular:
					this.cbValTolType.SelectedIndex = 2;
					break;
			}

			switch (angTolType)
			{
				case ToleranceType.Min:
					this.cbAngTolType.SelectedIndex = 0;
					break;

				case ToleranceType.Max:
					this.cbAngTolType.SelectedIndex = 1;
					break;

				case ToleranceType.Regular:
					this.cbAngTolType.SelectedIndex = 2;
					break;
			}

			// Runs after all values are loaded so the red or white range colours match them, and
			// before SetControlsBackColor so an approval highlight overrides that colour on
			// flagged boxes.
			this.currNeed2ApprovedWKD = this.IsAnyToleranceError();

			//carga el color de las cajas que tengan que tener color
			SetControlsBackColor(highlightVal, highlightMnValTol, highlightMxValTol, highlightAngle, highlightMnAngTol, highlightMxAngTol, highlightValFit, highlightAngFit, highlightValTolType, highlightAngTolType);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a one-column table split 50/50 between the chamfer group and the angle group,
		/// each holding a two-column table of 25-pixel rows. Every numeric box starts with 2
		/// decimals, step 0.5 and range ±100000, and the Validated and SelectedIndexChanged events
		/// are wired to the handlers below.
		/// </summary>
		private void InitializeComponent()
		{

			this.gbChamfer = new System.Windows.Forms.GroupBox();
			this.tlpVal = new System.Windows.Forms.TableLayoutPanel();
			this.cbValTolType = new System.Windows.Forms.ComboBox();
			this.lbValTT = new System.Windows.Forms.Label();
			this.lbValFit = new System.Windows.Forms.Label();
			this.nudMxVal = new System.Windows.Forms.NumericUpDown();
			this.nudMnVal = new System.Windows.Forms.NumericUpDown();
			this.lblChmfr = new System.Windows.Forms.Label();
			this.lblMaxVal = new System.Windows.Forms.Label();
			this.lblMinVal = new System.Windows.Forms.Label();
			this.nudChmfr = new System.Windows.Forms.NumericUpDown();
			this.tbValFit = new System.Windows.Forms.TextBox();
			this.MainTable = new System.Windows.Forms.TableLayoutPanel();
			this.gbRadius = new System.Windows.Forms.GroupBox();
			this.tlpAngTols = new System.Windows.Forms.TableLayoutPanel();
			this.cbAngTolType = new System.Windows.Forms.ComboBox();
			this.lbAngTT = new System.Windows.Forms.Label();
			this.lbAngFit = new System.Windows.Forms.Label();
			this.nudMxAng = new System.Windows.Forms.NumericUpDown();
			this.nudMnAng = new System.Windows.Forms.NumericUpDown();
			this.lblAng = new System.Windows.Forms.Label();
			this.lblMaxAngTol = new System.Windows.Forms.Label();
			this.lblMinAngTol = new System.Windows.Forms.Label();
			this.nudVal = new System.Windows.Forms.NumericUpDown();
			this.tbAngFit = new System.Windows.Forms.TextBox();
			this.gbChamfer.SuspendLayout();
			this.tlpVal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudMxVal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMnVal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudChmfr)).BeginInit();
			this.MainTable.SuspendLayout();
			this.gbRadius.SuspendLayout();
			this.tlpAngTols.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudMxAng)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMnAng)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudVal)).BeginInit();
			this.SuspendLayout();
			this.gbChamfer.Controls.Add(this.tlpVal);
			this.gbChamfer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbChamfer.Location = new System.Drawing.Point(0, 0);
			this.gbChamfer.Margin = new System.Windows.Forms.Padding(0);
			this.gbChamfer.Name = "gbChamfer";
			this.gbChamfer.Size = new System.Drawing.Size(252, 144);
			this.gbChamfer.TabIndex = 0;
			this.gbChamfer.TabStop = false;
			this.tlpVal.ColumnCount = 2;
			this.tlpVal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.tlpVal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpVal.Controls.Add(this.cbValTolType, 1, 2);
			this.tlpVal.Controls.Add(this.lbValTT, 0, 2);
			this.tlpVal.Controls.Add(this.lbValFit, 0, 1);
			this.tlpVal.Controls.Add(this.nudMxVal, 1, 4);
			this.tlpVal.Controls.Add(this.nudMnVal, 1, 3);
			this.tlpVal.Controls.Add(this.lblChmfr, 0, 0);
			this.tlpVal.Controls.Add(this.lblMaxVal, 0, 4);
			this.tlpVal.Controls.Add(this.lblMinVal, 0, 3);
			this.tlpVal.Controls.Add(this.nudChmfr, 1, 0);
			this.tlpVal.Controls.Add(this.tbValFit, 1, 1);
			this.tlpVal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpVal.Location = new System.Drawing.Point(3, 16);
			this.tlpVal.Margin = new System.Windows.Forms.Padding(0);
			this.tlpVal.Name = "tlpVal";
			this.tlpVal.RowCount = 5;
			this.tlpVal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tlpVal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tlpVal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tlpVal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tlpVal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tlpVal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpVal.Size = new System.Drawing.Size(246, 125);
			this.tlpVal.TabIndex = 0;
			this.cbValTolType.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbValTolType.FormattingEnabled = true;
			this.cbValTolType.Location = new System.Drawing.Point(113, 53);
			this.cbValTolType.Name = "cbMinTolType";
			this.cbValTolType.Size = new System.Drawing.Size(130, 21);
			this.cbValTolType.TabIndex = 11;
			this.cbValTolType.SelectedIndexChanged += new System.EventHandler(this.cbTollType_SelectedIndexChanged);
			this.lbValTT.AutoSize = true;
			this.lbValTT.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbValTT.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.lbValTT.Location = new System.Drawing.Point(3, 50);
			this.lbValTT.Name = "lbMinTolType";
			this.lbValTT.Size = new System.Drawing.Size(104, 25);
			this.lbValTT.TabIndex = 10;
			this.lbValTT.Text = "Tole. Type:";
			this.lbValTT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbValFit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lbValFit.AutoSize = true;
			this.lbValFit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.lbValFit.Location = new System.Drawing.Point(3, 25);
			this.lbValFit.Name = "lblVal";
			this.lbValFit.Size = new System.Drawing.Size(104, 25);
			this.lbValFit.TabIndex = 6;
			this.lbValFit.Text = "Fit:";
			this.lbValFit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.nudMxVal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.nudMxVal.DecimalPlaces = 2;
			this.nudMxVal.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
			this.nudMxVal.Location = new System.Drawing.Point(113, 103);
			this.nudMxVal.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.nudMxVal.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
			this.nudMxVal.Name = "nudMxVal";
			this.nudMxVal.Size = new System.Drawing.Size(130, 20);
			this.nudMxVal.TabIndex = 5;
			this.nudMxVal.ThousandsSeparator = true;
			this.nudMxVal.Validated += new System.EventHandler(this.nudMxVal_Validated);
			this.nudMnVal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.nudMnVal.DecimalPlaces = 2;
			this.nudMnVal.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
			this.nudMnVal.Location = new System.Drawing.Point(113, 78);
			this.nudMnVal.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.nudMnVal.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
			this.nudMnVal.Name = "nudMnVal";
			this.nudMnVal.Size = new System.Drawing.Size(130, 20);
			this.nudMnVal.TabIndex = 4;
			this.nudMnVal.ThousandsSeparator = true;
			this.nudMnVal.Validated += new System.EventHandler(this.nudMnVal_Validated);
			this.lblChmfr.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblChmfr.AutoSize = true;
			this.lblChmfr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.lblChmfr.Location = new System.Drawing.Point(3, 0);
			this.lblChmfr.Name = "lblChmfr";
			this.lblChmfr.Size = new System.Drawing.Size(104, 25);
			this.lblChmfr.TabIndex = 0;
			this.lblChmfr.Text = "Value: ";
			this.lblChmfr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblMaxVal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblMaxVal.AutoSize = true;
			this.lblMaxVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.lblMaxVal.Location = new System.Drawing.Point(3, 75);
			this.lblMaxVal.Name = "lblMaxAngTol";
			this.lblMaxVal.Size = new System.Drawing.Size(104, 25);
			this.lblMaxVal.TabIndex = 1;
			this.lblMaxVal.Text = "Maximum: ";
			this.lblMaxVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblMinVal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblMinVal.AutoSize = true;
			this.lblMinVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.lblMinVal.Location = new System.Drawing.Point(3, 100);
			this.lblMinVal.Name = "lblMinAngTol";
			this.lblMinVal.Size = new System.Drawing.Size(104, 25);
			this.lblMinVal.TabIndex = 2;
			this.lblMinVal.Text = "Minimun: ";
			this.lblMinVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.nudChmfr.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.nudChmfr.DecimalPlaces = 2;
			this.nudChmfr.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
			this.nudChmfr.Location = new System.Drawing.Point(113, 3);
			this.nudChmfr.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.nudChmfr.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
			this.nudChmfr.Name = "nudChmfr";
			this.nudChmfr.Size = new System.Drawing.Size(130, 20);
			this.nudChmfr.TabIndex = 3;
			this.nudChmfr.ThousandsSeparator = true;
			this.nudChmfr.Validated += new System.EventHandler(this.nudChmfr_Validated);
			this.tbValFit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbValFit.Location = new System.Drawing.Point(113, 28);
			this.tbValFit.Name = "tbMinFit";
			this.tbValFit.ReadOnly = true;
			this.tbValFit.Size = new System.Drawing.Size(130, 20);
			this.tbValFit.TabIndex = 7;
			this.MainTable.ColumnCount = 1;
			this.MainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.MainTable.Controls.Add(this.gbRadius, 0, 1);
			this.MainTable.Controls.Add(this.gbChamfer, 0, 0);
			this.MainTable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainTable.Location = new System.Drawing.Point(0, 0);
			this.MainTable.Name = "MainTable";
			this.MainTable.RowCount = 2;
			this.MainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.MainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.MainTable.Size = new System.Drawing.Size(252, 289);
			this.MainTable.TabIndex = 1;
			this.gbRadius.Controls.Add(this.tlpAngTols);
			this.gbRadius.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbRadius.Location = new System.Drawing.Point(0, 144);
			this.gbRadius.Margin = new System.Windows.Forms.Padding(0);
			this.gbRadius.Name = "gbRadius";
			this.gbRadius.Size = new System.Drawing.Size(252, 145);
			this.gbRadius.TabIndex = 2;
			this.gbRadius.TabStop = false;
			this.tlpAngTols.ColumnCount = 2;
			this.tlpAngTols.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.tlpAngTols.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpAngTols.Controls.Add(this.cbAngTolType, 1, 2);
			this.tlpAngTols.Controls.Add(this.lbAngTT, 0, 2);
			this.tlpAngTols.Controls.Add(this.lbAngFit, 0, 1);
			this.tlpAngTols.Controls.Add(this.nudMxAng, 1, 4);
			this.tlpAngTols.Controls.Add(this.nudMnAng, 1, 3);
			this.tlpAngTols.Controls.Add(this.lblAng, 0, 0);
			this.tlpAngTols.Controls.Add(this.lblMaxAngTol, 0, 4);
			this.tlpAngTols.Controls.Add(this.lblMinAngTol, 0, 3);
			this.tlpAngTols.Controls.Add(this.nudVal, 1, 0);
			this.tlpAngTols.Controls.Add(this.tbAngFit, 1, 1);
			this.tlpAngTols.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpAngTols.Location = new System.Drawing.Point(3, 16);
			this.tlpAngTols.Margin = new System.Windows.Forms.Padding(0);
			this.tlpAngTols.Name = "tlpAngTols";
			this.tlpAngTols.RowCount = 5;
			this.tlpAngTols.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tlpAngTols.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tlpAngTols.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tlpAngTols.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tlpAngTols.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tlpAngTols.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpAngTols.Size = new System.Drawing.Size(246, 126);
			this.tlpAngTols.TabIndex = 0;
			this.cbAngTolType.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbAngTolType.FormattingEnabled = true;
			this.cbAngTolType.Location = new System.Drawing.Point(113, 53);
			this.cbAngTolType.Name = "cbMinTolType";
			this.cbAngTolType.Size = new System.Drawing.Size(130, 21);
			this.cbAngTolType.TabIndex = 11;
			this.cbAngTolType.SelectedIndexChanged += new System.EventHandler(this.cbMinTolType_SelectedIndexChanged);
			this.lbAngTT.AutoSize = true;
			this.lbAngTT.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbAngTT.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.lbAngTT.Location = new System.Drawing.Point(3, 50);
			this.lbAngTT.Name = "lbMinTolType";
			this.lbAngTT.Size = new System.Drawing.Size(104, 25);
			this.lbAngTT.TabIndex = 10;
			this.lbAngTT.Text = "Tole. Type:";
			this.lbAngTT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbAngFit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lbAngFit.AutoSize = true;
			this.lbAngFit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.lbAngFit.Location = new System.Drawing.Point(3, 25);
			this.lbAngFit.Name = "lblAng";
			this.lbAngFit.Size = new System.Drawing.Size(104, 25);
			this.lbAngFit.TabIndex = 7;
			this.lbAngFit.Text = "Fit:";
			this.lbAngFit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.nudMxAng.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.nudMxAng.DecimalPlaces = 2;
			this.nudMxAng.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
			this.nudMxAng.Location = new System.Drawing.Point(113, 103);
			this.nudMxAng.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.nudMxAng.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
			this.nudMxAng.Name = "nudMxAng";
			this.nudMxAng.Size = new System.Drawing.Size(130, 20);
			this.nudMxAng.TabIndex = 5;
			this.nudMxAng.ThousandsSeparator = true;
			this.nudMxAng.Validated += new System.EventHandler(this.nudMxAng_Validated);
			this.nudMnAng.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.nudMnAng.DecimalPlaces = 2;
			this.nudMnAng.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
			this.nudMnAng.Location = new System.Drawing.Point(113, 78);
			this.nudMnAng.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.nudMnAng.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
			this.nudMnAng.Name = "nudMnAng";
			this.nudMnAng.Size = new System.Drawing.Size(130, 20);
			this.nudMnAng.TabIndex = 4;
			this.nudMnAng.ThousandsSeparator = true;
			this.nudMnAng.Validated += new System.EventHandler(this.nudMnAng_Validated);
			this.lblAng.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblAng.AutoSize = true;
			this.lblAng.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.lblAng.Location = new System.Drawing.Point(3, 0);
			this.lblAng.Name = "lblMinVal";
			this.lblAng.Size = new System.Drawing.Size(104, 25);
			this.lblAng.TabIndex = 0;
			this.lblAng.Text = "Value:";
			this.lblAng.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblMaxAngTol.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblMaxAngTol.AutoSize = true;
			this.lblMaxAngTol.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.lblMaxAngTol.Location = new System.Drawing.Point(3, 75);
			this.lblMaxAngTol.Name = "lblAngFit";
			this.lblMaxAngTol.Size = new System.Drawing.Size(104, 25);
			this.lblMaxAngTol.TabIndex = 1;
			this.lblMaxAngTol.Text = "Maximum: ";
			this.lblMaxAngTol.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblMinAngTol.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblMinAngTol.AutoSize = true;
			this.lblMinAngTol.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.lblMinAngTol.Location = new System.Drawing.Point(3, 100);
			this.lblMinAngTol.Name = "lblMinAngTol";
			this.lblMinAngTol.Size = new System.Drawing.Size(104, 26);
			this.lblMinAngTol.TabIndex = 2;
			this.lblMinAngTol.Text = "Minimun: ";
			this.lblMinAngTol.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.nudVal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.nudVal.DecimalPlaces = 2;
			this.nudVal.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
			this.nudVal.Location = new System.Drawing.Point(113, 3);
			this.nudVal.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.nudVal.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
			this.nudVal.Name = "nudVal";
			this.nudVal.Size = new System.Drawing.Size(130, 20);
			this.nudVal.TabIndex = 3;
			this.nudVal.ThousandsSeparator = true;
			this.nudVal.Validated += new System.EventHandler(this.nudVal_Validated);
			this.tbAngFit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbAngFit.Location = new System.Drawing.Point(113, 28);
			this.tbAngFit.Name = "tbMinFit";
			this.tbAngFit.ReadOnly = true;
			this.tbAngFit.Size = new System.Drawing.Size(130, 20);
			this.tbAngFit.TabIndex = 8;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.MainTable);
			this.Name = "ChamferInfoControl";
			this.Size = new System.Drawing.Size(252, 289);
			this.gbChamfer.ResumeLayout(false);
			this.tlpVal.ResumeLayout(false);
			this.tlpVal.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudMxVal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMnVal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudChmfr)).EndInit();
			this.MainTable.ResumeLayout(false);
			this.gbRadius.ResumeLayout(false);
			this.tlpAngTols.ResumeLayout(false);
			this.tlpAngTols.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudMxAng)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMnAng)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudVal)).EndInit();
			this.ResumeLayout(false);

		}

		//Se avisa si hay que aprobar una de las medidas
		private void SetControlsBackColor(bool highlightVal, bool highlightMnValTol, bool highlightMxValTol, bool highlightAngle, bool highlightMnAngtol, bool highlightMxAngTol, bool highlightValFit, bool highlightAngFit, bool highlightValTT, bool highlightAngTT)
		{
			// A box is only ever set to the approval colour; a false flag leaves it with whatever
			// colour it already has, such as the red or white from the range check.
			if (highlightVal)
			{
				this.nudChmfr.BackColor = GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
			}

			if (highlightMnValTol)
			{
				this.nudMnVal.BackColor = GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
			}

			if (highlightMxValTol)
			{
				this.nudMxVal.BackColor = GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
			}

			
            if (highlightAngle)
			{
				this.nudVal.BackColor = GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
			}

			if (highlightMnAngtol)
			{
				this.nudMnAng.BackColor = GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
			}

			if (highlightMxAngTol)
			{
				this.nudMxAng.BackColor = GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
			}

			if (highlightValFit)
			{
				this.tbValFit.BackColor = GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
			}

			if (highlightAngFit)
			{
				this.tbAngFit.BackColor = GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
			}

			if (highlightValTT)
			{
				this.cbValTolType.BackColor = GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
			}

			if (highlightAngTT)
			{
				this.cbAngTolType.BackColor = GlobalControlFunctions.NEED_2_APPROVED_BKCOLOR;
			}
		}


		#region Metodos asociados al comportamiento inforrmacion - control de la ventana
		/// <summary>
		/// Returns true when the angle minimum exceeds the maximum and paints both boxes red; equal
		/// or ordered values paint them white and return false. For example, min 2 and max 1 gives
		/// true.
		/// </summary>
		private bool mxAngValid()
		{
			if (this.nudMnAng.Value <= this.nudMxAng.Value)
			{
				this.nudMnAng.BackColor = Color.White;
				this.nudMxAng.BackColor = Color.White;
				return false;
			}
			else
			{
				this.nudMnAng.BackColor = Color.Red;
				this.nudMxAng.BackColor = Color.Red;
				return true;
			}
		}

		/// <summary>
		/// The non-short-circuit &amp; runs both checks so both pairs are recoloured. The result is
		/// true only when both pairs have min above max: value min 0.2 and max 0.1 with angle min 1
		/// and max 2 gives true &amp; false, so false.
		/// </summary>
		private bool IsAnyToleranceError()
		{
			return this.mxAngValid() & this.mxValValid();
		}

		/// <summary>
		/// Same test and colouring as mxAngValid, applied to the chamfer value pair.
		/// </summary>
		private bool mxValValid()
		{
			if (this.nudMnVal.Value <= this.nudMxVal.Value)
			{
				this.nudMnVal.BackColor = Color.White;
				this.nudMxVal.BackColor = Color.White;
				return false;
			}
			else
			{
				this.nudMnVal.BackColor = Color.Red;
				this.nudMxVal.BackColor = Color.Red;
				return true;
			}
		}

		/// <summary>
		/// The null check lets the control run with no subscriber, and because these methods are
		/// public, outside code can also raise the events with its own sender.
		/// </summary>
		public void OnAngleChanged(object sender, EventArgs e)
		{
			if (this.AngleChanged != null)
				this.AngleChanged(sender, e);
		}

		public void OnRangeAngleChanged(object sender, EventArgs e)
		{
			if (this.RangeAngleChanged != null)
				this.RangeAngleChanged(sender, e);
		}

		public void OnRangeValueChanged(object sender, EventArgs e)
		{
			if (this.RangeValueChanged != null)
				this.RangeValueChanged(sender, e);
		}

		public void OnValueChanged(object sender, EventArgs e)
		{
			if (this.ValueChanged != null)
				this.ValueChanged(sender, e);
		}

		/// <summary>
		/// Validated fires once the box loses focus and passes validation, so subscribers hear of a
		/// finished edit rather than every change of the spinner.
		/// </summary>
		private void nudVal_Validated(object sender, EventArgs e)
		{
			OnAngleChanged(this, e);
		}

		/// <summary>
		/// The range check runs before the event, so subscribers see current colours; it also
		/// replaces any approval highlight on the angle min/max boxes with red or white.
		/// </summary>
		private void nudMxAng_Validated(object sender, EventArgs e)
		{
			this.currNeed2ApprovedWKD = this.IsAnyToleranceError();
			this.OnRangeAngleChanged(this, e);
		}

		private void nudMnAng_Validated(object sender, EventArgs e)
		{
			this.currNeed2ApprovedWKD = this.IsAnyToleranceError();
			this.OnRangeAngleChanged(this, e);
		}

		private void nudChmfr_Validated(object sender, EventArgs e)
		{
			this.OnValueChanged(this, e);
		}

		/// <summary>
		/// Same as the angle handlers, for the chamfer value pair, raising RangeValueChanged.
		/// </summary>
		private void nudMxVal_Validated(object sender, EventArgs e)
		{
			this.currNeed2ApprovedWKD = this.IsAnyToleranceError();
			this.OnRangeValueChanged(this, e);
		}

		private void nudMnVal_Validated(object sender, EventArgs e)
		{
			this.currNeed2ApprovedWKD = this.IsAnyToleranceError();
			this.OnRangeValueChanged(this, e);
		}
		#endregion

		/// <summary>
		/// The numeric boxes and the tolerance-type lists are disabled, so no change of tolerance
		/// type enables the min/max boxes again.
		/// </summary>
		internal void DisableInputs()
		{
			// The fit boxes are not touched because InitializeComponent already makes them
			// read-only.
			this.nudVal.Enabled = false;
			this.nudChmfr.Enabled = false;
			this.nudMnAng.Enabled = false;
			this.nudMxAng.Enabled = false;
			this.nudMnVal.Enabled = false;
			this.nudMxVal.Enabled = false;
			this.cbValTolType.Enabled = false;
			this.cbAngTolType.Enabled = false;
		}

		/// <summary>
		/// Wired to cbAngTolType: index 2 enables the angle min/max boxes, while 0, 1 or no
		/// selection (-1) disables both.
		/// </summary>
		private void cbMinTolType_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.nudMnAng.Enabled = (cbAngTolType.SelectedIndex == 2);
			this.nudMxAng.Enabled = (cbAngTolType.SelectedIndex == 2);
		}

		/// <summary>
		/// Wired to cbValTolType; applies the same rule to the chamfer value min/max boxes.
		/// </summary>
		private void cbTollType_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.nudMnVal.Enabled = (cbValTolType.SelectedIndex == 2);
			this.nudMxVal.Enabled = (cbValTolType.SelectedIndex == 2);
		}
	}
}
