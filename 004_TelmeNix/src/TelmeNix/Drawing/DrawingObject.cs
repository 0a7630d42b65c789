/*
 * Builds a drawing annotation from one element of extracted XML. GetDrawingObject reads the
 * element name through ParseObjectKind and constructs the matching derived type; Structure and
 * unrecognised names fall back to the base class. The constructor reads child elements through the
 * FillField overloads. All of them go through the string overload and substitute a default (empty,
 * -1, NaN or false) when an element is missing or unparsable. The loaded fields then drive
 * equality by full name, the key arrays used for matching and filtering, and display as a grid,
 * plain text or RTF, while the nested Tolerance struct parses and renders tolerance bounds.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Globalization;
using AlbIO;
using static TelmeNix.Definitions.MeasurmentFamilies;
using TelmeNix.Filters;
using System.ComponentModel;

namespace TelmeNix.Drawing
{
    /// <summary>
    /// Represents a class that wraps a Drawing Object.
    /// </summary>
    public class DrawingObject
    {
        /// <summary>
        /// Gets the ballon of the object.
        /// </summary>
        public int Ballon { get { return this.ballon; } }
        /// <summary>
        /// Parsed as an int, and -1 when the element is missing or not an integer.
        /// </summary>
        private int ballon;
        /// <summary>
        /// Gets the position of the object on the sheet.
        /// </summary>
        public double[] Position { get { return this.position; } }
        /// <summary>
        /// Holds X at index 0 and Y at index 1; it stays 0,0 without a position element, and a
        /// coordinate is NaN when its text does not parse.
        /// </summary>
        private double[] position;
        /// <summary>
        /// Gets an array containing the values associated to the unique keys.
        /// </summary>
        public object[] ComplexKey
        {
            get
            {
                // A new array is built on each call, with the kind as its enum int and the balloon
                // widened to double, e.g. balloon 3 becomes 3.0; GetFilteredKeys starts with these
                // same five entries.
                return new object[] { (int)this.objectType, this.Sheet, this.View, this.Name, (double)ballon };
            }
        }
        private string FullName_;
        /// <summary>
        /// Gets the full name of the object.
        /// </summary>
        public virtual string FullName { get { return this.FullName_; } }
        private string Name_;
        /// <summary>
        /// Gets the name of the object.
        /// </summary>
        public string Name { get { return this.Name_; } }
        private string Sheet_;
        /// <summary>
        /// Gets the sheet (of the drawing) to which this object belongs to.
        /// </summary>
        public string Sheet { get { return this.Sheet_; } }
        private bool isToBeInspected;
        /// <summary>
        /// Gets true is this object is to be inspected otherwise false.
        /// </summary>
        public bool IsInspection { get { return this.isToBeInspected; } }
        private DrawingObjectText oText;
        /// <summary>
        /// Gets the text object.
        /// </summary>
        public DrawingObjectText Text { get { return this.oText; } }
        internal ObjectKind GetObjectKind() { return this.objectType; }
        private ObjectKind objectType;
        /// <summary>
        /// Gets the view to which this object belongs to in the drawing.
        /// </summary>
        public string View { get { return this.View_; } }
        private string View_;

        /// <summary>
        /// DrawingObject constructor.
        /// </summary>
        /// <param name="xnode">The XML node that defines this object from the extracted values in XML format from the drawing.</param>
        public DrawingObject(XmlNode xnode)
        {
            // The kind comes from the node's own element name, not from a child element.
            this.objectType = ParseObjectKind(xnode);
            // Each missing child element leaves its field as an empty string rather than null.
            FillField(ref xnode, out this.FullName_, SW_IGExtractedConstantNames.FULL_NAME);
            FillField(ref xnode, out this.Name_, SW_IGExtractedConstantNames.NAME);
            FillField(ref xnode, out this.Sheet_, SW_IGExtractedConstantNames.SHEET);
            FillField(ref xnode, out this.View_, SW_IGExtractedConstantNames.VIEW);
            FillField(ref xnode, out this.ballon, SW_IGExtractedConstantNames.BALLON);
            // Only text that bool.TryParse accepts as true, such as "True" in any case, gives
            // true; anything else gives false.
            FillField(ref xnode, out this.isToBeInspected, SW_IGExtractedConstantNames.TO_BE_INSPECTED);
            // The text object always exists and its parts are never null, because ResetText or
            // LoadText fills every part; MatchesKey, ToString and Equals on the text depend on
            // that.
            this.oText = new DrawingObjectText();
            XmlNode pnode = xnode.SelectSingleNode(SW_IGExtractedConstantNames.TEXT);
            if (pnode != null)
                this.oText.LoadText(pnode);
            else
                this.oText.ResetText();
            // Allocated before the lookup so Position is never null, even without a position
            // element.
            this.position = new double[2];
            pnode = xnode.SelectSingleNode(SW_IGExtractedConstantNames.POSITION);
            if(pnode != null)
            {
                FillField(ref pnode, out this.position[0], SW_IGExtractedConstantNames.X);
                FillField(ref pnode, out this.position[1], SW_IGExtractedConstantNames.Y);
            }
        }

        /// <summary>
        /// Spot to if the current DrawingObject equals the given object obj.
        /// </summary>
        /// <param name="obj">The object to compare with the current DrawingObject.</param>
        /// <returns>True if the objects are equals otherwise false.</returns>
        public override bool Equals(object obj)
        {
            Type t = obj.GetType();
            // Only an object whose runtime type is exactly DrawingObject can compare equal here,
            // and then only by full name.
            if (!t.Equals(typeof(DrawingObject))) return false;
            return ((DrawingObject)obj).FullName_.Equals(this.FullName_);
        }

        /// <summary>
        /// Compares balloon, all text parts and the kind; sheet, view and name do not take part.
        /// </summary>
        internal virtual bool MatchesKey(DrawingObject obj)
        {
            return this.ballon == obj.ballon && this.oText.Equals(obj.oText) && this.objectType == obj.objectType;
        }

        public static void FillField(ref XmlNode xNode, out bool field, string fieldName)
        {
            string temp = string.Empty;
            FillField(ref xNode, out temp, fieldName);
            if (!bool.TryParse(temp, out field))
                field = false;
        }

        /// <summary>
        /// The invariant culture makes "1.5" parse the same on every locale, and
        /// NumberStyles.Number allows a sign, group separators and a decimal point but no exponent.
        /// For example, "1,234.5" gives 1234.5, while "abc" or a missing element gives NaN.
        /// </summary>
        public static void FillField(ref XmlNode xNode, out double field, string fieldName)
        {
            string temp = string.Empty;
            FillField(ref xNode, out temp, fieldName);
            if (!double.TryParse(temp, NumberStyles.Number, CultureInfo.InvariantCulture, out field))
                field = double.NaN;
        }

        /// <summary>
        /// Uses the current culture with integer style, so "3" gives 3 but "3.0" falls through to
        /// -1.
        /// </summary>
        public static void FillField(ref XmlNode xNode, out int field, string fieldName)
        {
            string temp = string.Empty;
            FillField(ref xNode, out temp, fieldName);
            if (!int.TryParse(temp, out field))
                field = -1;
        }

        /// <summary>
        /// fieldName is evaluated as XPath relative to xNode, and the first match's InnerText is
        /// taken; the node reference itself is never reassigned.
        /// </summary>
        public static void FillField(ref XmlNode xNode, out string field, string fieldName)
        {
            XmlNode pnode = xNode.SelectSingleNode(fieldName);
            field = pnode != null ? pnode.InnerText : string.Empty;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Produces a read-only two-column grid with localized Field and Value headers. It is
        /// virtual, so a derived type can supply its own grid.
        /// </summary>
        internal virtual DataGridView ToDataGridView()
        {
            string[] dgvColHeader = new string[] { IGManager.Strings.GetString("Field", IGManager.Culture), IGManager.Strings.GetString("Value", IGManager.Culture) };
            DataGridView dgv = new DataGridView
            {
                ScrollBars = ScrollBars.Both,
                ReadOnly = true,
                RowHeadersVisible = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false
            };
            foreach (string dgvField in dgvColHeader)
            {
                DataGridViewColumn dgvColumn = new DataGridViewColumn
                {
                    HeaderText = dgvField,
                    Name = dgvField,
                    SortMode = DataGridViewColumnSortMode.Automatic,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                    CellTemplate = new DataGridViewTextBoxCell(),
                    ValueType = typeof(string)
                };
                dgv.Columns.Add(dgvColumn);
            }
            string fn = IGManager.Strings.GetString("FullName", IGManager.Culture),
                sh = IGManager.Strings.GetString("Sheet", IGManager.Culture),
                vi = IGManager.Strings.GetString("View", IGManager.Culture),
                na = IGManager.Strings.GetString("Name", IGManager.Culture),
                te = IGManager.Strings.GetString("Text", IGManager.Culture),
                toBI = IGManager.Strings.GetString("ToBeInspected", IGManager.Culture);
            // Adds six rows in a fixed order; the text row uses ToString, which puts the "dim"
            // placeholder in the value slot.
            foreach (string[] row in new string[][] { new string[] { fn, FullName }, new string[] { sh, Sheet }, new string[] { vi, View }, new string[] { na, Name }, new string[] { te, oText.ToString() }, new string[] { toBI , isToBeInspected.ToString() } }) 
                dgv.Rows.Add(row);
            return dgv;
        }
        /// <summary>
        /// Relies on exact element-name matches; any other name yields Unknown.
        /// </summary>
        internal static ObjectKind ParseObjectKind(XmlNode node)
        {
            switch (node.Name)
            {
                case SW_IGExtractedConstantNames.DIMENSION: return ObjectKind.Dimension;
                case SW_IGExtractedConstantNames.STRUCTURE: return ObjectKind.Structure;
                case SW_IGExtractedConstantNames.CHAMFER_DIMENSION: return ObjectKind.Chamfer;
                case SW_IGExtractedConstantNames.GTOL: return ObjectKind.Geometric;
                case SW_IGExtractedConstantNames.DATUM: return ObjectKind.Datum;
                case SW_IGExtractedConstantNames.SURFACE: return ObjectKind.Surface;
                case SW_IGExtractedConstantNames.SURFACE_JIS2013: return ObjectKind.JisSurface;
            }
            return ObjectKind.Unknown;
        }

        /// <summary>
        /// Structure and Unknown both reach the default branch and yield a plain DrawingObject.
        /// </summary>
        public static DrawingObject GetDrawingObject(XmlNode drawingObjectNode)
        {
            DrawingObject drawingObject;
            switch (ParseObjectKind(drawingObjectNode))
            {
                case ObjectKind.Dimension:
                    drawingObject = new NumericDimension(drawingObjectNode);
                    break;
                case ObjectKind.Chamfer:
                    drawingObject = new ChamferDimension(drawingObjectNode);
                    break;
                case ObjectKind.Geometric:
                    drawingObject = new GeometricDimension(drawingObjectNode);
                    break;
                case ObjectKind.Datum:
                    drawingObject = new DatumObject(drawingObjectNode);
                    break;
                case ObjectKind.Surface:
                    drawingObject = new DrawingObjectState(drawingObjectNode);
                    break;
                case ObjectKind.JisSurface:
                    drawingObject = new JisSurfaceObject(drawingObjectNode);
                    break;
                default:
                    drawingObject = new DrawingObject(drawingObjectNode);
                    break;
            }
            return drawingObject;
        }
        /// <summary>
        /// ComplexKey and GetFilteredKeys cast this enum to int (Structure 0 through Unknown 7), so
        /// reordering the members changes every key.
        /// </summary>
        internal enum ObjectKind { Structure, Dimension, Chamfer, Geometric, Datum, Surface, JisSurface, Unknown };
        public override string ToString()
        {
            return FullName_ + "\nsheet: " + Sheet_ + "\nview: " + View_ + "\nname:" + Name_ + "\n";
        }
        /// <summary>
        /// Gets the rtf string.
        /// </summary>
        /// <returns>The rtf string representing the drawing object.</returns>
        public virtual string GetRtfString()
        {
            // Passes an empty value, so an included value slot contributes nothing before the tag
            // text is converted to RTF.
            return TelmeNix.Definitions.TelmeNix_Definitions.SW_IG_TagsConvertor.ConvertToRtf(this.oText.GetStringWithVal(string.Empty));
        }
        internal object[] GetFilteredKeys(ObjectFilter filter)
        {
            // Holds the same first five entries as ComplexKey, followed by the filter's verdict on
            // this object as the sixth; filter must not be null.
            return new object[] { (int)this.objectType, this.Sheet, this.View, this.Name, (double)ballon, filter.PassFilter(this) };
        }

        /// <summary>
        /// Represents tolerance annotated on the drawing.
        /// </summary>
        public struct Tolerance
        {
            /// <summary>
            /// Gets if a tolerance object is empty (no tolerance annotated).
            /// </summary>
            public bool isEmpty;
            /// <summary>
            /// Gets the tolerance type.
            /// </summary>
            public ToleranceType type;
            /// <summary>
            /// Gets the min.
            /// </summary>
            public object min;
            /// <summary>
            /// Gets the max.
            /// </summary>
            public object max;

            /// <summary>
            /// Returns a string value representing the object.
            /// </summary>
            public override string ToString()
            {
                // An empty tolerance renders as nothing, whatever its type.
                if (isEmpty) return string.Empty;
                switch (type)
                {
                    case ToleranceType.Regular:
                        // Requires min and max to be boxed doubles. A positive bound gets a "+"
                        // prefix and zero prints as "0", e.g. max 0.1 and min -0.05 give "+0.1 /
                        // -0.05", and max 0.1 with min 0 gives "+0.1 / 0".
                        string u = ((double)this.max > 0 ? "+" : string.Empty) + this.max, l = ((double)this.min > 0 ? "+" : string.Empty) + this.min;
                        return (((double)this.max == 0 ? "0" : u) + " / " + ((double)this.min == 0 ? "0" : l));
                    case ToleranceType.Basic: return string.Empty;
                    case ToleranceType.Min: return "+";
                    // Max, and any other type, renders as "-".
                    default: return "-";
                }
            }

            /// <summary>
            /// Spot to if the current Tolerance equals the given object obj.
            /// </summary>
            /// <param name="obj">The object to compare with the current Tolerance.</param>
            /// <returns>True if the objects are equals otherwise false.</returns>
            public override bool Equals(object obj)
            {
                Type t = obj.GetType();
                if (!t.Equals(typeof(Tolerance))) return false;
                Tolerance other = (Tolerance)obj;
                if (this.isEmpty != other.isEmpty) return false;
                // Two empty tolerances are equal regardless of their other fields.
                if (this.isEmpty) return true;
                if (this.type != other.type) return false;
                // Boxed doubles compare by value here, and double.Equals treats NaN as equal to
                // NaN, so two unparsed bounds still match.
                if (this.type == ToleranceType.Regular)
                    return this.min.Equals(other.min) && this.max.Equals(other.max);
                // Basic, Min and Max tolerances are equal by type alone.
                return true;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            /// <summary>
            /// Precedence: the use-default flag on tolNode wins, then the bounds in
            /// tolNodeFromTextNode, otherwise the tolerance is marked empty.
            /// </summary>
            public void InitFromXmlNode(XmlNode tolNodeFromTextNode, XmlNode tolNode)
            {
                if (tolNode != null)
                {
                    XmlNode pnode = tolNode.SelectSingleNode(SW_IGExtractedConstantNames.TOLERANCE_USE_DEFAULT);
                    // The text must equal bool.TrueString exactly, case included. Basic stores
                    // boxed int zeros and leaves isEmpty unchanged.
                    if (pnode != null && pnode.InnerText.Equals(bool.TrueString))
                    {
                        this.type = ToleranceType.Basic;
                        this.min = 0;
                        this.max = 0;
                        return;
                    }
                }
                if (tolNodeFromTextNode != null)
                {
                    isEmpty = false;
                    XmlNode rnode = tolNodeFromTextNode.SelectSingleNode(SW_IGExtractedConstantNames.TOLERANCE_LOWER_VALUE);
                    XmlNode snode = tolNodeFromTextNode.SelectSingleNode(SW_IGExtractedConstantNames.TOLERANCE_UPPER_VALUE);
                    // Both the lower and upper elements are read without null checks, so the text
                    // node must contain both.
                    if (rnode.InnerText.Equals("-") || snode.InnerText.Equals("+"))
                    {
                        // A "-" lower bound selects Min even when the upper bound is "+";
                        // otherwise a "+" upper bound selects Max.
                        this.type = rnode.InnerText.Equals("-") ? ToleranceType.Min : ToleranceType.Max;
                        this.min = rnode.InnerText.Equals("-") ? "-" : string.Empty;
                        this.max = rnode.InnerText.Equals("-") ? string.Empty : "+";
                        return;
                    }
                    double rval;
                    // Each bound falls back to NaN independently, e.g. lower "-0.05" and upper
                    // "abc" give min -0.05 and max NaN; AddRowsToDGV later skips NaN bounds.
                    if (!double.TryParse(rnode.InnerText, NumberStyles.Number, CultureInfo.InvariantCulture, out rval))
                        rval = double.NaN;
                    double sval;
                    if (!double.TryParse(snode.InnerText, NumberStyles.Number, CultureInfo.InvariantCulture, out sval))
                        sval = double.NaN;
                    this.type = ToleranceType.Regular;
                    this.min = rval;
                    this.max = sval;
                    return;
                }
                // Regular is set with no bounds, which is harmless because ToString, Equals and
                // AddRowsToDGV all check isEmpty first.
                isEmpty = true;
                this.type = ToleranceType.Regular;
            }

            /// <summary>
            /// Appends rows to the caller's grid. The grid needs two columns such as the ones
            /// ToDataGridView builds, since each row is a label/value pair.
            /// </summary>
            public void AddRowsToDGV(ref DataGridView dgv)
            {
                if (isEmpty) return;
                if (type == ToleranceType.Regular)
                {
                    // The casts require the boxed doubles that InitFromXmlNode stores for Regular;
                    // a NaN bound adds no row.
                    if (!double.IsNaN((double)this.max))
                        dgv.Rows.Add(new string[] { IGManager.Strings.GetString("Max", IGManager.Culture), max.ToString() + string.Empty });
                    if (!double.IsNaN((double)this.min))
                        dgv.Rows.Add(new string[] { IGManager.Strings.GetString("Min", IGManager.Culture), min.ToString() + string.Empty });
                }
                else if (type == ToleranceType.Basic)
                    dgv.Rows.Add(new string[] { IGManager.Strings.GetString("STolMinMax", IGManager.Culture), "±" });
                else if (type == ToleranceType.Max)
                    dgv.Rows.Add(new string[] { IGManager.Strings.GetString("Max", IGManager.Culture), "-" });
                else dgv.Rows.Add(new string[] { IGManager.Strings.GetString("Min", IGManager.Culture), "+" });
            }

        }

    }
}
