/*
 * Shows a chamfer's value and angle, each with a minimum and maximum tolerance, as six numeric
 * boxes in two stacked groups, and reports edits through four events. The constructor fills the
 * boxes from the given numbers, checks both tolerance pairs, then replaces the designer label
 * texts with strings looked up for the current culture. When a box loses focus and passes
 * validation, its Validated handler raises the matching event with this control as sender.
 * Tolerance boxes first re-check their pair and paint both boxes red when the minimum exceeds the
 * maximum. Callers read the current numbers back through six read-only double properties.
 */
#region Using directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace TelmeNix.Controls.InfoControls
{
    /// <summary>
    ///Control to gather modifying chamfer details
    /// </summary>
    public class ChamferReqControl : UserControl
    {
        #region Variables
        private IContainer components;
        private GroupBox groupAngleTolerance;
        private GroupBox groupValueTolerance;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private NumericUpDown nudAngle;
        private NumericUpDown nudMaxAngleTol;
        private NumericUpDown nudMaxValueTol;
        private NumericUpDown nudMinAngleTol;
        private NumericUpDown nudMinValueTol;
        private NumericUpDown nudValue;
        private TableLayoutPanel tblAngleTol;
        private TableLayoutPanel tblValueTol;
        private TableLayoutPanel tblValues;

        /// <summary>
        /// Holds the last result of validate(); it is set in the constructor and again by each of
        /// the four tolerance handlers.
        /// </summary>
        private bool validated;
        /// <summary>
        /// Raised when the angle box is validated; the sender is this control, not the box.
        /// </summary>
        public event EventHandler AngleChanged;

        /// <summary>
        /// Raised when either angle tolerance box is validated, after the pair has been recoloured.
        /// </summary>
        public event EventHandler RangeAngleChanged;

        /// <summary>
        /// Raised when either value tolerance box is validated, after the pair has been recoloured.
        /// </summary>
        public event EventHandler RangeValueChanged;

        /// <summary>
        /// Raised when the value box is validated; the sender is this control.
        /// </summary>
        public event EventHandler ValueChanged;

        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ChamferReqControl class
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="minValTol">The minimum value tolerance.</param>
        /// <param name="maxValTol">The maximum value tolerance.</param>
        /// <param name="angle">The angle.</param>
        /// <param name="minAngTol">The minimum angle tolerance.</param>
        /// <param name="maxAngTol">The maximum angle tolerance.</param>
        public ChamferReqControl(Double value, Double minValTol, Double maxValTol, Double angle, Double minAngTol, Double maxAngTol)
        {
            InitializeComponent();
            validated = false;

            // Each box gets its decimal places from the incoming number before its value is set,
            // so the value is shown with that precision instead of the designer's fixed two
            // places. A Value outside the box's Minimum and Maximum throws
            // ArgumentOutOfRangeException. A NaN or infinite double makes Convert.ToDecimal throw
            // OverflowException.
            nudValue.DecimalPlaces = UnitUtilities.GetDecimals(value);
            nudValue.Value = Convert.ToDecimal(value);
            nudMinValueTol.DecimalPlaces = UnitUtilities.GetDecimals(minValTol);
            nudMinValueTol.Value = Convert.ToDecimal(minValTol);
            nudMaxValueTol.DecimalPlaces = UnitUtilities.GetDecimals(maxValTol);
            nudMaxValueTol.Value = Convert.ToDecimal(maxValTol);
            nudAngle.DecimalPlaces = UnitUtilities.GetDecimals(angle);
            nudAngle.Value = Convert.ToDecimal(angle);
            nudMinAngleTol.DecimalPlaces = UnitUtilities.GetDecimals(minAngTol);
            nudMinAngleTol.Value = Convert.ToDecimal(minAngTol);
            nudMaxAngleTol.DecimalPlaces = UnitUtilities.GetDecimals(maxAngTol);
            nudMaxAngleTol.Value = Convert.ToDecimal(maxAngTol);
            
            // Runs only after all six boxes hold the caller's numbers, so the first colouring
            // reflects those numbers and not the designer defaults.
            validated = validate();
            
            // The labels exist only after InitializeComponent, so these lookups must stay below
            // it. label2 and label5 share one key, and label3 and label6 share another.
            this.label4.Text = IGManager.Strings.GetString("ChamferDimension", IGManager.Culture);
            this.label3.Text = IGManager.Strings.GetString("TELMENIX_SC_MAX", IGManager.Culture);
            this.label5.Text = IGManager.Strings.GetString("TELMENIX_SC_TOLERANCE", IGManager.Culture);
            this.label1.Text = IGManager.Strings.GetString("TELMENIX_SC_ANGLE", IGManager.Culture);
            this.label2.Text = IGManager.Strings.GetString("TELMENIX_SC_TOLERANCE", IGManager.Culture);
            this.label6.Text = IGManager.Strings.GetString("TELMENIX_SC_MAX", IGManager.Culture);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the Control and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(Boolean disposing)
        {
            // components is disposed only on an explicit Dispose call and only when it is not
            // null. The base call always runs, so the child controls are released as well.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
      
        #region Methods
        /// <summary>
        /// Checks the relationship between the maximum and minimum angle tolerances
        /// </summary>
        /// <returns>true if the minimum exceeds the maximum, otherwise false</returns>
        private Boolean validateAngle()
        {
            // Equal values count as consistent. Min 0.5 with max 0.5 keeps both boxes white and
            // returns false. Min 0.7 with max 0.5 paints both boxes red and returns true.
            if (nudMinAngleTol.Value <= nudMaxAngleTol.Value)
            {
                this.nudMinAngleTol.BackColor = Color.White;
                this.nudMaxAngleTol.BackColor = Color.White;
                return false;
            }
            else
            {
                this.nudMinAngleTol.BackColor = Color.Red;
                this.nudMaxAngleTol.BackColor = Color.Red;
                return true;
            }
        }
        /// <summary>
        /// Uses the non-short-circuit &amp; so validateAngle and validateValue both run and both
        /// pairs are recoloured on every call. The result is true only when both pairs have their
        /// minimum above their maximum.
        /// </summary>
        private Boolean validate()
        {
            return validateAngle() & validateValue();
        }
        /// <summary>
        /// Checks the relationship between the maximum and minimum value tolerances
        /// </summary>
        /// <returns>true if the minimum exceeds the maximum, otherwise false</returns>
        private Boolean validateValue()
        {
            // Same rule as validateAngle, applied to the value tolerance pair; equal minimum and
            // maximum keep both boxes white.
            if (nudMinValueTol.Value <= nudMaxValueTol.Value)
            {
                this.nudMinValueTol.BackColor = Color.White;
                this.nudMaxValueTol.BackColor = Color.White;
                return false;
            }
            else
            {
                this.nudMinValueTol.BackColor = Color.Red;
                this.nudMaxValueTol.BackColor = Color.Red;
                return true;
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Handles Angle Validated event to support the Angle Changed event
        /// </summary>
        /// <param name="e">The sender.</param>
        /// <param name="i">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void NudAngle_Validated(Object e, EventArgs i)
        {
            // The angle box has no paired rule, so this handler only forwards the event, passing
            // this control as sender with the original EventArgs.
            OnAngleChanged(this, i);
        }

        /// <summary>
        /// Handles MaxAngle Validated event to support the RangeAngle Changed event
        /// </summary>
        /// <param name="e">The sender.</param>
        /// <param name="i">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void NudMaxAngleTol_Validated(Object e, EventArgs i)
        {
            // Re-checks both pairs before notifying, so listeners already see the updated colours.
            validated = validate();
            OnRangeAngleChanged(this, i);
        }

        /// <summary>
        /// Handles MinAngle Validated event to support the RangeAngle Changed event
        /// </summary>
        /// <param name="e">The sender.</param>
        /// <param name="i">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void NudMinAngleTol_Validated(Object e, EventArgs i)
        {
            // Same order as the maximum handler: recolour both pairs, then raise
            // RangeAngleChanged.
            validated = validate();
            OnRangeAngleChanged(this, i);
        }

        /// <summary>
        /// Handles Value Validated event to support the Value Changed event
        /// </summary>
        /// <param name="e">The sender.</param>
        /// <param name="i">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void NudValue_Validated(Object e, EventArgs i)
        {
            // Forwards without re-checking, because the value box is not part of either tolerance
            // pair.
            OnValueChanged(this, i);
        }

        /// <summary>
        /// Handles MaxValue Validated event to support the RangeValueChanged event
        /// </summary>
        /// <param name="e">The sender.</param>
        /// <param name="i">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void NudMaxValueTol_Validated(Object e, EventArgs i)
        {
            // Recolours both pairs before raising RangeValueChanged, so handlers see the current
            // state.
            validated = validate();
            OnRangeValueChanged(this, i);
        }

        /// <summary>
        /// Handles MinValue Validated event to support the RangeValueChanged event
        /// </summary>
        /// <param name="e">The sender.</param>
        /// <param name="i">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void NudMinValueTol_Validated(Object e, EventArgs i)
        {
            // Same as the maximum value handler; either box of the pair triggers one
            // RangeValueChanged.
            validated = validate();
            OnRangeValueChanged(this, i);
        }
        #endregion

        #region ChangedEventHandler
        /// <summary>
        /// Raises the AngleChanged event
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void OnAngleChanged(Object sender, EventArgs e)
        {
            // Skips raising when nothing is subscribed. The method is public, so outside code can
            // also raise the event with any sender.
            if (this.AngleChanged != null)
            {
                this.AngleChanged(sender, e);
            }
        }

        /// <summary>
        /// Raises the RangeAngleChanged event
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void OnRangeAngleChanged(Object sender, EventArgs e)
        {
            if (this.RangeAngleChanged != null)
            {
                this.RangeAngleChanged(sender, e);
            }
        }

        /// <summary>
        /// Raises the RangeValueChanged event
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void OnRangeValueChanged(Object sender, EventArgs e)
        {
            if (this.RangeValueChanged != null)
            {
                this.RangeValueChanged(sender, e);
            }
        }

        /// <summary>
        /// Raises the ValueChanged event
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void OnValueChanged(Object sender, EventArgs e)
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged(sender, e);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns the Angle of the chamfer
        /// </summary>
        /// <value>The angle.</value>
        public Double Angle
        {
            get
            {
                // Reads the box directly and converts decimal to double. The number comes back
                // even while its tolerance pair is painted red.
                return Convert.ToDouble(nudAngle.Value);
            }
        }

        /// <summary>
        /// Returns the maximum angle tolerance of the chamfer
        /// </summary>
        /// <value>The maximum angle tolerance.</value>
        public Double MaxAngleTolernace
        {
            get
            {
                return Convert.ToDouble(nudMaxAngleTol.Value);
            }
        }

        /// <summary>
        /// Returns the maximum value tolerance of the chamfer
        /// </summary>
        /// <value>The maximum value tolerance.</value>
        public Double MaxValueTolernace
        {
            get
            {
                return Convert.ToDouble(nudMaxValueTol.Value);
            }
        }

        /// <summary>
        /// Returns the minimum angle tolerance of the chamfer
        /// </summary>
        /// <value>The minimum angle tolerance.</value>
        public Double MinAngleTolernace
        {
            get
            {
                return Convert.ToDouble(nudMinAngleTol.Value);
            }
        }

        /// <summary>
        /// Returns the minimum value tolerance of the chamfer
        /// </summary>
        /// <value>The minimum value tolerance.</value>
        public Double MinValueTolernace
        {
            get
            {
                return Convert.ToDouble(nudMinValueTol.Value);
            }
        }

        /// <summary>
        /// Returns the Value of the chamfer
        /// </summary>
        /// <value>The value.</value>
        public Double Value
        {
            get
            {
                return Convert.ToDouble(nudValue.Value);
            }
        }
        #endregion
        #region Private
        /// <summary>
        /// Builds the layout: tblValues stacks the value group over the angle group. Each group
        /// holds a three-row table with labels in a fixed 110-pixel column and the boxes in the
        /// remaining width. All six boxes share the same range, increment and thousands separator,
        /// and each box's Validated event is wired here to its handler. BeginInit and EndInit defer
        /// each box's range checks until all its properties are set, and SuspendLayout defers
        /// layout until ResumeLayout.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupValueTolerance = new GroupBox();
            this.tblValueTol = new TableLayoutPanel();
            this.nudMaxValueTol = new NumericUpDown();
            this.nudMinValueTol = new NumericUpDown();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.nudValue = new NumericUpDown();
            this.tblValues = new TableLayoutPanel();
            this.groupAngleTolerance = new GroupBox();
            this.tblAngleTol = new TableLayoutPanel();
            this.nudMaxAngleTol = new NumericUpDown();
            this.nudMinAngleTol = new NumericUpDown();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.nudAngle = new NumericUpDown();
            this.groupValueTolerance.SuspendLayout();
            this.tblValueTol.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(nudMaxValueTol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(nudMinValueTol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(nudValue)).BeginInit();
            this.tblValues.SuspendLayout();
            this.groupAngleTolerance.SuspendLayout();
            this.tblAngleTol.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(nudMaxAngleTol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(nudMinAngleTol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(nudAngle)).BeginInit();
            this.SuspendLayout();
            // 
            // groupValueTolerance
            // 
            this.groupValueTolerance.Controls.Add(this.tblValueTol);
            this.groupValueTolerance.Location = new Point(0, 0);
            this.groupValueTolerance.Margin = new Padding(0);
            this.groupValueTolerance.Name = "groupValueTolerance";
            this.groupValueTolerance.Size = new Size(252, 93);
            this.groupValueTolerance.TabIndex = 0;
            this.groupValueTolerance.TabStop = false;
            // 
            // tblValueTol
            // 
            this.tblValueTol.ColumnCount = 2;
            this.tblValueTol.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.tblValueTol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblValueTol.Controls.Add(this.nudMaxValueTol, 1, 2);
            this.tblValueTol.Controls.Add(this.nudMinValueTol, 1, 1);
            this.tblValueTol.Controls.Add(this.label4, 0, 0);
            this.tblValueTol.Controls.Add(this.label5, 0, 1);
            this.tblValueTol.Controls.Add(this.label6, 0, 2);
            this.tblValueTol.Controls.Add(this.nudValue, 1, 0);
            this.tblValueTol.Dock = DockStyle.Fill;
            this.tblValueTol.Location = new Point(3, 16);
            this.tblValueTol.Margin = new Padding(0);
            this.tblValueTol.Name = "tblValueTol";
            this.tblValueTol.RowCount = 3;
            this.tblValueTol.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tblValueTol.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tblValueTol.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tblValueTol.Size = new Size(246, 74);
            this.tblValueTol.TabIndex = 0;
            // 
            // nudMaxValueTol
            // 
            this.nudMaxValueTol.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.nudMaxValueTol.DecimalPlaces = 2;
            this.nudMaxValueTol.Increment = new decimal(new Int32[] {
            5,
            0,
            0,
            65536});
            this.nudMaxValueTol.Location = new Point(113, 53);
            this.nudMaxValueTol.Maximum = new decimal(new Int32[] {
            100000,
            0,
            0,
            0});
            this.nudMaxValueTol.Minimum = new decimal(new Int32[] {
            100000,
            0,
            0,
            -2147483648});
            this.nudMaxValueTol.Name = "nudMaxValueTol";
            this.nudMaxValueTol.Size = new Size(130, 20);
            this.nudMaxValueTol.TabIndex = 5;
            this.nudMaxValueTol.ThousandsSeparator = true;
            this.nudMaxValueTol.Validated += new EventHandler(this.NudMaxValueTol_Validated);
            // 
            // nudMinValueTol
            // 
            this.nudMinValueTol.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.nudMinValueTol.DecimalPlaces = 2;
            this.nudMinValueTol.Increment = new decimal(new Int32[] {
            5,
            0,
            0,
            65536});
            this.nudMinValueTol.Location = new Point(113, 28);
            this.nudMinValueTol.Maximum = new decimal(new Int32[] {
            100000,
            0,
            0,
            0});
            this.nudMinValueTol.Minimum = new decimal(new Int32[] {
            100000,
            0,
            0,
            -2147483648});
            this.nudMinValueTol.Name = "nudMinValueTol";
            this.nudMinValueTol.Size = new Size(130, 20);
            this.nudMinValueTol.TabIndex = 4;
            this.nudMinValueTol.ThousandsSeparator = true;
            this.nudMinValueTol.Validated += new EventHandler(this.NudMinValueTol_Validated);
            // 
            // label4
            // 
            this.label4.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(177)));
            this.label4.Location = new Point(3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(104, 25);
            this.label4.TabIndex = 0;
            this.label4.Text = "Toleranz; ";
            this.label4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(177)));
            this.label5.Location = new Point(3, 25);
            this.label5.Name = "label5";
            this.label5.Size = new Size(104, 25);
            this.label5.TabIndex = 1;
            this.label5.Text = "Toleranz";
            this.label5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(177)));
            this.label6.Location = new Point(3, 50);
            this.label6.Name = "label6";
            this.label6.Size = new Size(104, 25);
            this.label6.TabIndex = 2;
            this.label6.Text = "Toleranz;";
            this.label6.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // nudValue
            // 
            this.nudValue.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.nudValue.DecimalPlaces = 2;
            this.nudValue.Increment = new decimal(new Int32[] {
            5,
            0,
            0,
            65536});
            this.nudValue.Location = new Point(113, 3);
            this.nudValue.Maximum = new decimal(new Int32[] {
            100000,
            0,
            0,
            0});
            this.nudValue.Minimum = new decimal(new Int32[] {
            100000,
            0,
            0,
            -2147483648});
            this.nudValue.Name = "nudValue";
            this.nudValue.Size = new Size(130, 20);
            this.nudValue.TabIndex = 3;
            this.nudValue.ThousandsSeparator = true;
            this.nudValue.Validated += new EventHandler(this.NudValue_Validated);
            // 
            // tblValues
            // 
            this.tblValues.ColumnCount = 1;
            this.tblValues.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblValues.Controls.Add(this.groupAngleTolerance, 0, 1);
            this.tblValues.Controls.Add(this.groupValueTolerance, 0, 0);
            this.tblValues.Dock = DockStyle.Fill;
            this.tblValues.Location = new Point(0, 0);
            this.tblValues.Name = "tblValues";
            this.tblValues.RowCount = 2;
            this.tblValues.RowStyles.Add(new RowStyle(SizeType.Absolute, 93F));
            this.tblValues.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tblValues.Size = new Size(252, 189);
            this.tblValues.TabIndex = 1;
            // 
            // groupAngleTolerance
            // 
            this.groupAngleTolerance.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.groupAngleTolerance.Controls.Add(this.tblAngleTol);
            this.groupAngleTolerance.Location = new Point(0, 93);
            this.groupAngleTolerance.Margin = new Padding(0);
            this.groupAngleTolerance.Name = "groupAngleTolerance";
            this.groupAngleTolerance.Size = new Size(252, 93);
            this.groupAngleTolerance.TabIndex = 2;
            this.groupAngleTolerance.TabStop = false;
            // 
            // tblAngleTol
            // 
            this.tblAngleTol.ColumnCount = 2;
            this.tblAngleTol.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.tblAngleTol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblAngleTol.Controls.Add(this.nudMaxAngleTol, 1, 2);
            this.tblAngleTol.Controls.Add(this.nudMinAngleTol, 1, 1);
            this.tblAngleTol.Controls.Add(this.label1, 0, 0);
            this.tblAngleTol.Controls.Add(this.label2, 0, 1);
            this.tblAngleTol.Controls.Add(this.label3, 0, 2);
            this.tblAngleTol.Controls.Add(this.nudAngle, 1, 0);
            this.tblAngleTol.Dock = DockStyle.Fill;
            this.tblAngleTol.Location = new Point(3, 16);
            this.tblAngleTol.Margin = new Padding(0);
            this.tblAngleTol.Name = "tblAngleTol";
            this.tblAngleTol.RowCount = 3;
            this.tblAngleTol.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tblAngleTol.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tblAngleTol.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tblAngleTol.Size = new Size(246, 74);
            this.tblAngleTol.TabIndex = 0;
            // 
            // nudMaxAngleTol
            // 
            this.nudMaxAngleTol.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.nudMaxAngleTol.DecimalPlaces = 2;
            this.nudMaxAngleTol.Increment = new decimal(new Int32[] {
            5,
            0,
            0,
            65536});
            this.nudMaxAngleTol.Location = new Point(113, 53);
            this.nudMaxAngleTol.Maximum = new decimal(new Int32[] {
            100000,
            0,
            0,
            0});
            this.nudMaxAngleTol.Minimum = new decimal(new Int32[] {
            100000,
            0,
            0,
            -2147483648});
            this.nudMaxAngleTol.Name = "nudMaxAngleTol";
            this.nudMaxAngleTol.Size = new Size(130, 20);
            this.nudMaxAngleTol.TabIndex = 5;
            this.nudMaxAngleTol.ThousandsSeparator = true;
            this.nudMaxAngleTol.Validated += new EventHandler(this.NudMaxAngleTol_Validated);
            // 
            // nudMinAngleTol
            // 
            this.nudMinAngleTol.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.nudMinAngleTol.DecimalPlaces = 2;
            this.nudMinAngleTol.Increment = new decimal(new Int32[] {
            5,
            0,
            0,
            65536});
            this.nudMinAngleTol.Location = new Point(113, 28);
            this.nudMinAngleTol.Maximum = new decimal(new Int32[] {
            100000,
            0,
            0,
            0});
            this.nudMinAngleTol.Minimum = new decimal(new Int32[] {
            100000,
            0,
            0,
            -2147483648});
            this.nudMinAngleTol.Name = "nudMinAngleTol";
            this.nudMinAngleTol.Size = new Size(130, 20);
            this.nudMinAngleTol.TabIndex = 4;
            this.nudMinAngleTol.ThousandsSeparator = true;
            this.nudMinAngleTol.Validated += new EventHandler(this.NudMinAngleTol_Validated);
            // 
            // label1
            // 
            this.label1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(177)));
            this.label1.Location = new Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(104, 25);
            this.label1.TabIndex = 0;
            this.label1.Text = "Winkel";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(177)));
            this.label2.Location = new Point(3, 25);
            this.label2.Name = "label2";
            this.label2.Size = new Size(104, 25);
            this.label2.TabIndex = 1;
            this.label2.Text = "Toleranz";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(177)));
            this.label3.Location = new Point(3, 50);
            this.label3.Name = "label3";
            this.label3.Size = new Size(104, 25);
            this.label3.TabIndex = 2;
            this.label3.Text = "Toleranz;";
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // nudAngle
            // 
            this.nudAngle.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.nudAngle.DecimalPlaces = 2;
            this.nudAngle.Increment = new decimal(new Int32[] {
            5,
            0,
            0,
            65536});
            this.nudAngle.Location = new Point(113, 3);
            this.nudAngle.Maximum = new decimal(new Int32[] {
            100000,
            0,
            0,
            0});
            this.nudAngle.Minimum = new decimal(new Int32[] {
            100000,
            0,
            0,
            -2147483648});
            this.nudAngle.Name = "nudAngle";
            this.nudAngle.Size = new Size(130, 20);
            this.nudAngle.TabIndex = 3;
            this.nudAngle.ThousandsSeparator = true;
            this.nudAngle.Validated += new EventHandler(this.NudAngle_Validated);
            // 
            // ChamferReqControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tblValues);
            this.Name = "ChamferReqControl";
            this.Size = new Size(252, 189);
            this.groupValueTolerance.ResumeLayout(false);
            this.tblValueTol.ResumeLayout(false);
            this.tblValueTol.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(nudMaxValueTol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(nudMinValueTol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(nudValue)).EndInit();
            this.tblValues.ResumeLayout(false);
            this.groupAngleTolerance.ResumeLayout(false);
            this.tblAngleTol.ResumeLayout(false);
            this.tblAngleTol.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(nudMaxAngleTol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(nudMinAngleTol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(nudAngle)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
