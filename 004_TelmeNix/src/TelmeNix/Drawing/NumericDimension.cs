/*
 * Reads a numeric dimension from XML (value, rounding precision, tolerance, hole and shaft fit,
 * and angular flag) and exposes it as grid rows, RTF text and a comparison key. When the precision
 * is -1 and a value was parsed, the precision is replaced by the value's own decimal places. That
 * same precision then drives both ToDataGridView and GetRtfString. A NaN value means no value: the
 * grid still shows a row for it, but GetRtfString passes an empty string to Text.GetStringWithVal.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Xml;

using TelmeNix.Tools;
using TelmeNix.Definitions;

namespace TelmeNix.Drawing
{
    public class NumericDimension : DrawingObject
    {
        #region Private Fields

        private bool IsAngularDimension;

        private Tolerance valueTolerance;

        private TelmeNix_Definitions.Fit FitSpilt;

        private double DimensionValue;

        private int valuePrecision;

        #endregion

        #region Constructor

        public NumericDimension(XmlNode xnode)
            : base(xnode)
        {
            FillField(ref xnode, out this.DimensionValue, "Rozm-value");
            FillField(ref xnode, out this.valuePrecision, "Precision-round");

            // -1 is taken to mean that no precision was given. It is replaced only when a value
            // exists, so a missing value keeps -1.
            if (this.valuePrecision == -1 && !double.IsNaN(this.DimensionValue))
                this.valuePrecision = GlobalFunctions.GetDecimalPlaces(this.DimensionValue);

            XmlNode toleranceNode = xnode.SelectSingleNode("Tolerance");
            XmlNode toleranceValueNode = xnode.SelectSingleNode("Tolerance-value-");

            this.valueTolerance = new Tolerance();
            this.valueTolerance.InitFromXmlNode(toleranceNode, toleranceValueNode);

            XmlNode fitHoleNode = xnode.SelectSingleNode("Fit-hole");
            XmlNode fitShaftNode = xnode.SelectSingleNode("Fit-shaft");
            // The fit counts as empty when both nodes are missing or both hold empty text. One
            // non-empty side is enough to keep the fit.
            if (fitHoleNode != null || fitShaftNode != null)
            {
                FitSpilt.holeFit = fitHoleNode != null ? fitHoleNode.InnerText : string.Empty;
                FitSpilt.shaftFit = fitShaftNode != null ? fitShaftNode.InnerText : string.Empty;
                FitSpilt.isEmpty = FitSpilt.holeFit.Equals(string.Empty) && FitSpilt.shaftFit.Equals(string.Empty);
            }
            else
                FitSpilt.isEmpty = true;


            // The value flag on Text is only ever set here and never cleared, so a missing value
            // leaves the flag as the base constructor left it.
            if (!double.IsNaN(this.DimensionValue))
                Text.includeValue = true;

            FillField(ref xnode, out this.IsAngularDimension, "Ugol");
        }

        #endregion

        #region Public Properties

        public bool IsAngular
        {
            get { return this.IsAngularDimension; }
        }

        public double Value
        {
            get { return this.DimensionValue; }
        }

        public Tolerance Value_Tolerance
        {
            get { return this.valueTolerance; }
        }

        public int ValuePrecision
        {
            get { return this.valuePrecision; }
        }

        public TelmeNix_Definitions.Fit Fit
        {
            get { return FitSpilt; }
        }

        #endregion

        #region Public Methods

        internal override DataGridView ToDataGridView()
        {
            DataGridView dataGridView = base.ToDataGridView();

            DataGridViewRowCollection rows = dataGridView.Rows;

            rows.Add(new string[2]
                {
                    IGManager.Strings.GetString("IS_ANGULAR", IGManager.Culture),
                    IsAngularDimension + string.Empty
                });

            // The culture's format is cloned so that changing NumberDecimalDigits does not affect
            // the shared CurrentCulture object. The setter rejects values outside 0 to 99, and the
            // NaN guard keeps an unreplaced -1 from reaching it.
            NumberFormatInfo numberFormatInfo = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
            if (!double.IsNaN(this.DimensionValue))
                numberFormatInfo.NumberDecimalDigits = this.valuePrecision;

            string roundedValue = this.DimensionValue.ToString(IGManager.DOUBLE_FORMAT, numberFormatInfo);

            rows.Add(new string[2]
                {
                    IGManager.Strings.GetString("ROUNDED_VALUE", IGManager.Culture),
                    roundedValue
                });

            valueTolerance.AddRowsToDGV(ref dataGridView);

            return dataGridView;
        }

        public override string GetRtfString()
        {
            string m1 = string.Empty;

            // The lines are joined with "\r\n": first the rounded value, then the fit and the
            // tolerance when they are present, so with both the text has three lines. With a NaN
            // value none of these lines is added.
            if (!double.IsNaN(this.DimensionValue))
            {
                NumberFormatInfo numberFormatInfo = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
                numberFormatInfo.NumberDecimalDigits = this.valuePrecision;

                string roundedValue = this.DimensionValue.ToString(IGManager.DOUBLE_FORMAT, numberFormatInfo);

                m1 += roundedValue;

                if (!FitSpilt.isEmpty)
                    m1 += "\r\n" + FitSpilt.ToString();

                if (!valueTolerance.isEmpty)
                    m1 += "\r\n" + valueTolerance.ToString();
            }

            string value = Text.GetStringWithVal(m1);
            value = TelmeNix_Definitions.SW_IG_TagsConvertor.ConvertToRtf(value);

            return value;
        }

        #region Comparison

        internal override bool MatchesKey(DrawingObject obj)
        {
            Type curType = obj.GetType();
            if (!curType.Equals(typeof(NumericDimension)))
                return false;

            NumericDimension numericDimension = (NumericDimension)obj;

            // Value and precision must both agree, unless both values are NaN, in which case
            // precision is ignored. The exact type is required, so a subclass instance never
            // matches.
            return base.MatchesKey(obj) &&
                   (this.DimensionValue == numericDimension.DimensionValue && this.valuePrecision == numericDimension.valuePrecision || double.IsNaN(this.DimensionValue) && double.IsNaN(numericDimension.DimensionValue)) &&
                   this.IsAngularDimension == numericDimension.IsAngularDimension &&
                   this.valueTolerance.Equals(numericDimension.valueTolerance) &&
                   this.FitSpilt.Equals(numericDimension.FitSpilt);
        }

        #endregion

        #endregion
    }
}
