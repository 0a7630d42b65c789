/*
 * Represents a chamfer dimension read from an XML node: a length value and an angle, each with a
 * display precision, a tolerance and a hole/shaft fit. The constructor fills every field, and the
 * properties only read them. ToDataGridView and GetRtfString format both numbers with the stored
 * precisions, and MatchesKey compares two dimensions field by field. NaN is treated as having no
 * number, and each method checks for it before applying a precision.
 */
using System;
using System.Globalization;
using TelmeNix.Tools;
using System.Linq.Expressions;
using System.Security;
using System.Deployment.Internal;
using System.Security.Policy;
using System.Xml;
using System.Windows.Forms;
using TelmeNix.Definitions;


namespace TelmeNix.Drawing
{
    public class ChamferDimension : DrawingObject
    {
            public ChamferDimension(XmlNode xnode)
                : base(xnode)
            {
                // A precision of -1 is replaced by the decimal places of the value, but only when
                // the value is a number, so -1 survives construction only alongside a NaN value.
                DrawingObject.FillField(ref xnode, out this.chamferValue, StringResolver.DecodeString(-1831823562));
                DrawingObject.FillField(ref xnode, out this.valuePrecision, StringResolver.DecodeString(-1831807041));
                if (this.valuePrecision == -1 && !double.IsNaN(this.chamferValue))
                    this.valuePrecision = (int)GlobalFunctions.GetDecimalPlaces(this.chamferValue);
                XmlNode node = xnode.SelectSingleNode(StringResolver.DecodeString(-1831860506));
                this.valueTolerance = default(DrawingObject.Tolerance);
                this.valueTolerance.InitFromXmlNode(node, null);
                node = xnode.SelectSingleNode(StringResolver.DecodeString(-1831860595));
                // A missing hole or shaft node becomes an empty string, never null, which keeps
                // Fit's rule that its strings are non-null when isEmpty is false. isEmpty is set
                // only when both are empty.
                this.valueFit.holeFit = node == null ? string.Empty : node.InnerText;
                node = xnode.SelectSingleNode(StringResolver.DecodeString(-1831860551));
                this.valueFit.shaftFit = node == null ? string.Empty : node.InnerText;
                this.valueFit.isEmpty = (this.valueFit.holeFit.Equals(string.Empty) && this.valueFit.shaftFit.Equals(string.Empty));
                // The angle goes through the same steps as the value: precision fallback,
                // tolerance from a child node, then the fit pair.
                DrawingObject.FillField(ref xnode, out this.angle, StringResolver.DecodeString(-1831816363));
                DrawingObject.FillField(ref xnode, out this.anglePrecision, StringResolver.DecodeString(-1831860572));
                if (this.anglePrecision == -1 && !double.IsNaN(this.angle))
                    this.anglePrecision = (int)GlobalFunctions.GetDecimalPlaces(this.angle);
                node = xnode.SelectSingleNode(StringResolver.DecodeString(-1831861933));
                this.angleTolerance = default(DrawingObject.Tolerance);
                this.angleTolerance.InitFromXmlNode(node, null);
                node = xnode.SelectSingleNode(StringResolver.DecodeString(-1831861890));
                this.angleFit.holeFit = node == null ? string.Empty : node.InnerText;
                node = xnode.SelectSingleNode(StringResolver.DecodeString(-1831861910));
                this.angleFit.shaftFit = node == null ? string.Empty : node.InnerText;
                this.angleFit.isEmpty = (this.angleFit.holeFit.Equals(string.Empty) && this.angleFit.shaftFit.Equals(string.Empty));
                // The inherited Text is set to include the value only when both the value and the
                // angle are numbers.
                if (!double.IsNaN(this.chamferValue) && !double.IsNaN(this.angle))
                    Text.includeValue = true;
            }

            public double Angle
            {
                get { return this.angle; }
            }

            public DrawingObject.Tolerance Angle_Tolerance
            {
                get { return this.angleTolerance; }
            }

            public double Value
            {
                get { return this.chamferValue; }
            }

            public DrawingObject.Tolerance Value_Tolerance
            {
                get { return this.valueTolerance; }
            }

            public int ValuePrecision
            {
                get { return this.valuePrecision; }
            }

            public int AnglePrecision
            {
                get { return this.anglePrecision; }
            }

            public TelmeNix_Definitions.Fit ValueFit
            {
                get { return this.valueFit; }
            }

            public TelmeNix_Definitions.Fit AngleFit
            {
                get { return this.angleFit; }
            }

            /// <summary>
            /// Rows are added after the base rows in this order: value, value tolerance rows,
            /// angle, angle tolerance rows. Labels come from IGManager.Strings in
            /// IGManager.Culture.
            /// </summary>
            internal override DataGridView ToDataGridView()
            {
                DataGridView grid = base.ToDataGridView();
                // The culture's NumberFormatInfo is cloned so that setting NumberDecimalDigits
                // leaves the culture itself untouched; the current culture's format can be
                // read-only.
                NumberFormatInfo format = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
                if (!double.IsNaN(this.chamferValue))
                    format.NumberDecimalDigits = this.valuePrecision;
                string valueText = this.chamferValue.ToString(StringResolver.DecodeString(-1831799860), format);
                grid.Rows.Add(new object[]
                {
                IGManager.Strings.GetString(StringResolver.DecodeString(-1831861999), IGManager.Culture),
                valueText
                });
                this.valueTolerance.AddRowsToDGV(ref grid);
                // The format object is shared. With value 1.5 at precision 2 and a NaN angle, the
                // angle is formatted with the 2 decimal digits left over from the value.
                if (!double.IsNaN(this.angle))
                    format.NumberDecimalDigits = this.anglePrecision;
                string angleText = this.angle.ToString(StringResolver.DecodeString(-1831799860), format);
                grid.Rows.Add(new object[]
                {
                IGManager.Strings.GetString(StringResolver.DecodeString(-1831862016), IGManager.Culture),
                angleText
                });
                this.angleTolerance.AddRowsToDGV(ref grid);
                return grid;
            }

            /// <summary>
            /// Joins the value with its optional fit and tolerance using a resolved separator, then
            /// the angle between two resolved affixes with its own optional fit and tolerance. The
            /// text passes through Text.GetStringWithVal and ConvertToRtf, so the result is plain
            /// text when no tag is found and RTF otherwise.
            /// </summary>
            public override string GetRtfString()
            {
                NumberFormatInfo format = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
                if (!double.IsNaN(this.chamferValue))
                {
                    format.NumberDecimalDigits = this.valuePrecision;
                }
                string text = this.chamferValue.ToString(StringResolver.DecodeString(-1831799860), format);
                if (!this.valueFit.isEmpty)
                {
                    text = text + StringResolver.DecodeString(-1831813608) + this.valueFit.ToString();
                }
                if (!this.valueTolerance.isEmpty)
                {
                    text = text + StringResolver.DecodeString(-1831813608) + this.valueTolerance.ToString();
                }
                if (!double.IsNaN(this.angle))
                {
                    // As in ToDataGridView, a NaN angle keeps the digit count set for the value.
                    format.NumberDecimalDigits = this.anglePrecision;
                }
                string text2 = this.angle.ToString(StringResolver.DecodeString(-1831799860), format);
                text = text + StringResolver.DecodeString(-1831861971) + text2 + StringResolver.DecodeString(-1831861977);
                if (!this.angleFit.isEmpty)
                {
                    text = text + StringResolver.DecodeString(-1831813608) + this.angleFit.ToString();
                }
                if (!this.angleTolerance.isEmpty)
                {
                    text = text + StringResolver.DecodeString(-1831813608) + this.angleTolerance.ToString();
                }
                string result = Text.GetStringWithVal(text);
                result = TelmeNix_Definitions.SW_IG_TagsConvertor.ConvertToRtf(result);
                return result;
            }

            internal override bool MatchesKey(DrawingObject other)
            {
                // The runtime type must be exactly ChamferDimension, so a subclass never matches,
                // and && ensures the casts run only after that check. NaN never equals NaN, so the
                // explicit NaN branches let two missing values match with precision ignored. For
                // example, NaN at precision -1 matches NaN at precision 3.
                return other.GetType().Equals(typeof(ChamferDimension)) &&
                    base.MatchesKey(other) &&
                    ((this.chamferValue == ((ChamferDimension)other).chamferValue && this.valuePrecision == ((ChamferDimension)other).valuePrecision) 
                    || (double.IsNaN(this.chamferValue) && double.IsNaN(((ChamferDimension)other).chamferValue))) &&
                    ((this.angle == ((ChamferDimension)other).angle && this.anglePrecision == ((ChamferDimension)other).anglePrecision) 
                    || (double.IsNaN(this.angle) && double.IsNaN(((ChamferDimension)other).angle))) &&
                    this.valueTolerance.Equals(((ChamferDimension)other).valueTolerance) &&
                    this.valueFit.Equals(((ChamferDimension)other).valueFit) &&
                    this.angleTolerance.Equals(((ChamferDimension)other).angleTolerance) &&
                    this.angleFit.Equals(((ChamferDimension)other).angleFit);
            }

            /// <summary>
            /// NaN here is treated as having no chamfer value.
            /// </summary>
            private double chamferValue;

            private double angle;

            private DrawingObject.Tolerance angleTolerance;

            private DrawingObject.Tolerance valueTolerance;

            private TelmeNix_Definitions.Fit angleFit;

            private TelmeNix_Definitions.Fit valueFit;

            /// <summary>
            /// Decimal digits used when formatting chamferValue.
            /// </summary>
            private int valuePrecision;

            private int anglePrecision;
    }
}
