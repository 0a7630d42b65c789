/*
 * A user control that shows a required numeric value with two tolerances in numeric up-down fields
 * and can list tolerance strings in a read-only numbered grid. The constructors load the numbers,
 * then call CheckMinMaxTolrance to colour the tolerance fields. When a field is validated, the
 * control rechecks the tolerances and raises RangeChanged, or raises ValueChanged for the value
 * field. The host reads the current numbers back as doubles through the read-only properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace TelmeNix.Controls.InfoControls
{
    public partial class NumericReqControl : UserControl
    {
        #region Constructors

        /// <summary>
        /// Each number must convert to decimal and fall within the designer's range of -100000 to
        /// 100000, or setting Value throws.
        /// </summary>
        public NumericReqControl(double value, double minTol, double maxTol)
        {
            InitializeComponent();

            this.lbl2D_Tx.Text = IGManager.Strings.GetString("2dMeasurmentReqNumericLblValue", IGManager.Culture);
            this.lbl2D_Tx2.Text = IGManager.Strings.GetString("2dMeasurmentReqNumericLblMinTol", IGManager.Culture);
            this.lbl2D_Ty.Text = IGManager.Strings.GetString("2dMeasurmentReqNumericLblMaxTol", IGManager.Culture);
            this.TempC.HeaderText = IGManager.Strings.GetString("2dMeasurmentReqNumericDgvNumCol", IGManager.Culture);
            this.Tolerance.HeaderText = IGManager.Strings.GetString("2dMeasurmentReqNumericDgvTolCol", IGManager.Culture);

            // Each field's DecimalPlaces comes from its own input before Value is set, so each
            // field shows as many digits as the number it was given.
            this.nudValue.DecimalPlaces = CommonFunctions.GetDecimalPlaces(value);
            this.nudValue.Value = Convert.ToDecimal(value);
            this.minTol_Up.DecimalPlaces = CommonFunctions.GetDecimalPlaces(minTol);
            this.minTol_Up.Value = Convert.ToDecimal(minTol);
            this.maxTol_Up.DecimalPlaces = CommonFunctions.GetDecimalPlaces(maxTol);
            this.maxTol_Up.Value = Convert.ToDecimal(maxTol);

            this.CheckMinMaxTolrance();
        }

        /// <summary>
        /// This overload leaves the labels and grid headers with their designer text. It also fills
        /// the grid, one row per string in list order.
        /// </summary>
        public NumericReqControl(double value, double minTol, double maxTol, List<string> tolStringList)
        {
            InitializeComponent();

            // Decimal places come from the digits after the last "." in the invariant string form,
            // e.g. "12.345" gives 3 and "12" gives 0. Only the value field is adjusted here; the
            // tolerances keep the designer's 2 places.
            string temp = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            int decimalPlaces = temp.Contains(".") ? temp.Length - (temp.LastIndexOf(".") + 1) : 0;
            this.nudValue.DecimalPlaces = decimalPlaces;
            this.nudValue.Value = Convert.ToDecimal(value);
            this.minTol_Up.Value = Convert.ToDecimal(minTol);
            this.maxTol_Up.Value = Convert.ToDecimal(maxTol);
            // Runs only after both tolerances are set, so the comparison sees the final pair.
            this.CheckMinMaxTolrance();

            // Rows are numbered from 1 in the first column as text. A null list throws in the
            // foreach, and an empty list leaves the grid with no rows.
            int i = 1;

            foreach (string item in tolStringList)
            {
                int row = dgvTolStringList.Rows.Add();
                dgvTolStringList[0, row].Value = i+"";
                dgvTolStringList[1, row].Value = item;
                i++;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// This Event is fired when changing value of Max or Min tolerance.
        /// </summary>
        public event EventHandler RangeChanged;

        /// <summary>
        /// Event trigger method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnRangeChanged(object sender, EventArgs e)
        {
            // With no subscribers nothing is raised.
            if (RangeChanged != null)
                RangeChanged(sender, e);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// MaxValueTolerance Pattern get
        /// </summary>
        public double MaxValueTolerance
        {
            get
            {
                return Convert.ToDouble(this.maxTol_Up.Value);
            }
        }

        /// <summary>
        /// MinValueTolerance Pattern get
        /// </summary>
        public double MinValueTolerance
        {
            get 
            { 
                return Convert.ToDouble(this.minTol_Up.Value); 
            }
        }

        /// <summary>
        /// Value Pattern get
        /// </summary>
        public double Value
        {
            get
            {
                return Convert.ToDouble(this.nudValue.Value);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Equal tolerances count as valid and stay white. Only min greater than max paints both
        /// red, e.g. min 0.5 and max 0.2. The values themselves are never changed, and focus is not
        /// blocked.
        /// </summary>
        private void CheckMinMaxTolrance()
        {
            if (this.minTol_Up.Value <= this.maxTol_Up.Value)
            {
                this.maxTol_Up.BackColor = System.Drawing.Color.White;
                this.minTol_Up.BackColor = System.Drawing.Color.White;
            }
            else
            {
                this.maxTol_Up.BackColor = System.Drawing.Color.Red;
                this.minTol_Up.BackColor = System.Drawing.Color.Red;
            }
        }

        /// <summary>
        /// Validated runs after focus has left the field and validation has passed, so the colour
        /// and the event reflect the committed value.
        /// </summary>
        private void minTol_Up_Validated(object sender, EventArgs e)
        {
            CheckMinMaxTolrance();
            this.OnRangeChanged(this, e);
        }

        /// <summary>
        /// Hooked to Validating, so this runs before validation ends. It never sets Cancel, so
        /// focus always moves on. The CancelEventArgs is forwarded as the RangeChanged argument.
        /// </summary>
        private void maxTol_Up_Validating(object sender, CancelEventArgs e)
        {
            CheckMinMaxTolrance();
            this.OnRangeChanged(this, e);
        }

        /// <summary>
        /// The value field is not part of the tolerance comparison, so only ValueChanged is raised.
        /// </summary>
        private void nudValue_Validated(object sender, EventArgs e)
        {
            this.OnValueChanged(this, e);
        }

        #endregion

        #region Event of Required Value (Other level)

        /// <summary>
        /// This Event is fired when required value changed.
        /// It will call in Value validated event
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Event trigger method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnValueChanged(object sender, EventArgs e)
        {
            // Follows the same null-check pattern as OnRangeChanged.
            if (ValueChanged != null)
                ValueChanged(sender, e);
        }

        #endregion


    }
}
