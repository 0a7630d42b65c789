/*
 * Holds a linear measurement and an angle that belong together, each with its precision, tolerance
 * and fit. It saves these to XML and reads them back, and it can also load them from a drawing
 * dimension or from text. It shows them in a property grid, as display text and as report fields,
 * and builds an edit control for them. Data comes in through ReadXml, LoadFromDrawing,
 * ParseFromText or the control's events, and goes out through the writing, grid, text and report
 * methods. When a half has neither a tolerance nor a fit, GetDefaultTolerance looks up a named
 * default tolerance from ReportProjectManager for the current measurement definition. Every
 * control event writes the edited number back into the fields and raises
 * IGManager.RaiseItemChanged with the ID and 1.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using TelmeNix;
using TelmeNix.Data_objects;
using static TelmeNix.Definitions.TelmeNix_Definitions;
using TelmeNix.Definitions;
using TelmeNix.Forms.InfoControls;
using TelmeNix.Drawing;
using System.Text.RegularExpressions;
using TelmeNix.Settings.Data_objects;
using TelmeNix.Tools;


using System.Globalization;

/// <summary>
/// Defines an object for Required Charmfer within the Technical Requirements  defintion.
/// </summary>
internal sealed class AngularMeasurementValue : ItemBase
{
    /// <summary>
    /// Linear half: the nominal value, the decimal places used when it is turned into text with
    /// GlobalFunctions.GetIntString, an explicit tolerance, and a fit. A tolerance and a fit that
    /// are both empty send every text, report and control method to the default-tolerance lookup.
    /// </summary>
    public double Value;
    public int ValuePrecision;
    public Tolerance2 ValueTolerance;
    public Fit ValueFit;
    /// <summary>
    /// Angle half, kept the same way as the linear half. Text built from it has
    /// CONSTANT.DEGREE_SYMBOL appended after the angle, and the DASH_SEPARATOR between the two
    /// halves.
    /// </summary>
    public double AngleValue;
    public int AnglePrecision;
    public Tolerance2 AngleTolerance;
    public Fit AngleFit;

    /// <summary>
    /// Starts with zero values, zero precision, and both tolerances and both fits empty, so until
    /// data is loaded every display and report path takes the default-tolerance branch.
    /// </summary>
    public AngularMeasurementValue(int new_ID)
        : base(new_ID)
    {
        Value = 0.0D;
        ValuePrecision = 0;
        ValueTolerance = new Tolerance2();
        // Limits are set to zero before the tolerance is marked empty, so an empty tolerance still
        // has defined 0/0 limits for code that reads them without checking IsEmpty first.
        ValueTolerance.SetLimits(0, 0);
        ValueTolerance.SetEmpty(true);
        ValueFit = new Fit();
        ValueFit.isEmpty = true;
        AngleValue = 0.0D;
        AnglePrecision = 0;
        AngleTolerance = new Tolerance2();
        AngleTolerance.SetLimits(0, 0);
        AngleTolerance.SetEmpty(true);
        AngleFit = new Fit();
        AngleFit.isEmpty = true;
    }

    /// <summary>
    /// Builds a new object under the same ID. Of the base state, the ID and the Name are carried
    /// across here.
    /// </summary>
    public override object Clone()
    {
        AngularMeasurementValue newObject = new AngularMeasurementValue(ID);
        newObject.Name = Name;
        newObject.Value = this.Value;
        newObject.AngleValue = this.AngleValue;
        newObject.ValuePrecision = this.ValuePrecision;
        newObject.AnglePrecision = this.AnglePrecision;
        // Each fit is rebuilt field by field in a new Fit instance, so changing a fit on the clone
        // does not touch this object's Fit. Tolerances go through Tolerance2.Copy instead.
        newObject.ValueFit = new Fit();
        newObject.ValueFit.isEmpty = this.ValueFit.isEmpty;
        newObject.ValueFit.holeFit = this.ValueFit.holeFit;
        newObject.ValueFit.shaftFit = this.ValueFit.shaftFit;
        newObject.AngleFit = new Fit();
        newObject.AngleFit.isEmpty = this.AngleFit.isEmpty;
        newObject.AngleFit.holeFit = this.AngleFit.holeFit;
        newObject.AngleFit.shaftFit = this.AngleFit.shaftFit;
        newObject.ValueTolerance = this.ValueTolerance.Copy();
        newObject.AngleTolerance = this.AngleTolerance.Copy();
        return newObject;
    }

    /// <summary>
    /// Returns the object to its constructed state but reuses the existing Tolerance2 and Fit
    /// instances, marking them empty instead of replacing them.
    /// </summary>
    internal override void Reset()
    {
        base.Reset();
        Value = 0.0D;
        AngleValue = 0.0D;
        ValuePrecision = 0;
        AnglePrecision = 0;
        ValueTolerance.MarkEmpty();
        AngleTolerance.MarkEmpty();
        ValueFit.Reset();
        AngleFit.Reset();
    }

    /// <summary>
    /// Appends child elements to the element the base writes: the value, its precision, the angle
    /// and the angle precision as invariant-culture text; then each non-empty fit; and last one
    /// tolerance element that holds the flags and limits of both halves. ReadXml finds each child
    /// by name, so it does not depend on this order.
    /// </summary>
    internal override XmlElement WriteXml(ref XmlDocument xmldoc, ref XmlElement xParent)
    {
        XmlElement reqTechnicalObjectsInfo = base.WriteXml(ref xmldoc, ref xParent);

        XmlElement valueNode = xmldoc.CreateElement(DefinitionStrings.REQ_CHAMFER_VALUE);
        // Invariant culture keeps the decimal point fixed whatever the user's locale is, which
        // matches the invariant parse in ReadXml.
        valueNode.InnerText = Value.ToString(CultureInfo.InvariantCulture);
        reqTechnicalObjectsInfo.AppendChild(valueNode);

        XmlElement valuePrecNode = xmldoc.CreateElement(DefinitionStrings.REQ_CHAMFER_VALUE_PRECISION);
        valuePrecNode.InnerText = ValuePrecision.ToString(CultureInfo.InvariantCulture);
        reqTechnicalObjectsInfo.AppendChild(valuePrecNode);

        XmlElement angleNode = xmldoc.CreateElement(DefinitionStrings.REQ_CHAMFER_ANGLE);
        angleNode.InnerText = AngleValue.ToString(CultureInfo.InvariantCulture);
        reqTechnicalObjectsInfo.AppendChild(angleNode);

        XmlElement anglePrecNode = xmldoc.CreateElement(DefinitionStrings.REQ_CHAMFER_ANGLE_PRECISION);
        anglePrecNode.InnerText = AnglePrecision.ToString(CultureInfo.InvariantCulture);
        reqTechnicalObjectsInfo.AppendChild(anglePrecNode);

        XmlElement valueToleranceNode = xmldoc.CreateElement(DefinitionStrings.VALUE_TOLERANCE);
        XmlElement valueTypeNode = xmldoc.CreateElement(DefinitionStrings.VALUE_TOLERANCE_TYPE);
        // The TYPE element stores the result of IsEmpty as bool text, so an empty tolerance writes
        // "True". The BASIC element records only whether the type is Basic.
        valueTypeNode.InnerText = "" + ValueTolerance.IsEmpty();
        valueToleranceNode.AppendChild(valueTypeNode);
        XmlElement valueBasicNode = xmldoc.CreateElement(DefinitionStrings.VALUE_TOLERANCE_BASIC);
        valueBasicNode.InnerText = "" + (ValueTolerance.GetToleranceType() == MeasurmentFamilies.ToleranceType.Basic);
        valueToleranceNode.AppendChild(valueBasicNode);
        XmlElement lowerLimitNode = xmldoc.CreateElement(DefinitionStrings.LOWER_LIMIT);
        XmlElement upperLimitNode = xmldoc.CreateElement(DefinitionStrings.UPPER_LIMIT);
        // Regular limits are cast to double and written in the invariant culture. For other types,
        // the limits are concatenated through their own ToString, so they are not pinned to the
        // invariant culture.
        if (ValueTolerance.GetToleranceType() == MeasurmentFamilies.ToleranceType.Regular)
        {
            double minValue = (double)ValueTolerance.GetMinValue();
            double maxValue = (double)ValueTolerance.GetMaxValue();
            lowerLimitNode.InnerText = minValue.ToString(CultureInfo.InvariantCulture);
            upperLimitNode.InnerText = maxValue.ToString(CultureInfo.InvariantCulture);
        }
        else
        {
            lowerLimitNode.InnerText = "" + ValueTolerance.GetMinValue();
            upperLimitNode.InnerText = "" + ValueTolerance.GetMaxValue();
        }
        valueToleranceNode.AppendChild(lowerLimitNode);
        valueToleranceNode.AppendChild(upperLimitNode);

        // The angle flags and limits go inside the same VALUE_TOLERANCE element as the value
        // tolerance. ReadXml looks for them there.
        XmlElement angleTypeNode = xmldoc.CreateElement(DefinitionStrings.ANGLE_TOLERANCE_TYPE);
        angleTypeNode.InnerText = "" + AngleTolerance.IsEmpty();
        valueToleranceNode.AppendChild(angleTypeNode);
        XmlElement angleBasicNode = xmldoc.CreateElement(DefinitionStrings.ANGLE_TOLERANCE_BASIC);
        angleBasicNode.InnerText = "" + (AngleTolerance.GetToleranceType() == MeasurmentFamilies.ToleranceType.Basic);
        valueToleranceNode.AppendChild(angleBasicNode);
        XmlElement lowerLimitAngleNode = xmldoc.CreateElement(DefinitionStrings.ANGLE_LOWER_LIMIT);
        XmlElement upperLimitAngleNode = xmldoc.CreateElement(DefinitionStrings.ANGLE_UPPER_LIMIT);
        if (AngleTolerance.GetToleranceType() == MeasurmentFamilies.ToleranceType.Regular)
        {
            double minValue = (double)AngleTolerance.GetMinValue();
            double maxValue = (double)AngleTolerance.GetMaxValue();
            lowerLimitAngleNode.InnerText = minValue.ToString(CultureInfo.InvariantCulture);
            upperLimitAngleNode.InnerText = maxValue.ToString(CultureInfo.InvariantCulture);
        }
        else
        {
            lowerLimitAngleNode.InnerText = "" + AngleTolerance.GetMinValue();
            upperLimitAngleNode.InnerText = "" + AngleTolerance.GetMaxValue();
        }
        valueToleranceNode.AppendChild(lowerLimitAngleNode);
        valueToleranceNode.AppendChild(upperLimitAngleNode);
        // Fits are written directly under the item element, not inside the tolerance element, and
        // only when they are not empty. An empty fit leaves no node, and ReadXml then resets it.
        if (!ValueFit.isEmpty)
        {
            XmlElement valueFitNodeI = xmldoc.CreateElement(DefinitionStrings.VALUE_TOLERANCE_FIT);
            XmlElement valueFitHoleNodeI = xmldoc.CreateElement(DefinitionStrings.FIT_HOLE);
            valueFitHoleNodeI.InnerText = ValueFit.holeFit;
            valueFitNodeI.AppendChild(valueFitHoleNodeI);
            XmlElement valueFitShaftNodeI = xmldoc.CreateElement(DefinitionStrings.FIT_SHAFT);
            valueFitShaftNodeI.InnerText = ValueFit.shaftFit;
            valueFitNodeI.AppendChild(valueFitShaftNodeI);
            reqTechnicalObjectsInfo.AppendChild(valueFitNodeI);
        }
        if (!AngleFit.isEmpty)
        {
            XmlElement angleFitNodeI = xmldoc.CreateElement(DefinitionStrings.ANGLE_TOLERANCE_FIT);
            XmlElement angleFitHoleNodeI = xmldoc.CreateElement(DefinitionStrings.FIT_HOLE);
            angleFitHoleNodeI.InnerText = AngleFit.holeFit;
            angleFitNodeI.AppendChild(angleFitHoleNodeI);
            XmlElement angleFitShafNodeI = xmldoc.CreateElement(DefinitionStrings.FIT_SHAFT);
            angleFitShafNodeI.InnerText = AngleFit.shaftFit;
            angleFitNodeI.AppendChild(angleFitShafNodeI);
            reqTechnicalObjectsInfo.AppendChild(angleFitNodeI);
        }
        // The tolerance element is appended after the fits even though it was built before them.
        reqTechnicalObjectsInfo.AppendChild(valueToleranceNode);
        return reqTechnicalObjectsInfo;

    }

    /// <summary>
    /// The order of steps matters here. Value and AngleValue are read before their precisions,
    /// because a missing or unparsable precision is rebuilt from the value that was just read. A
    /// missing value node leaves the current Value unchanged; only a parse failure sets it to zero.
    /// </summary>
    internal override void ReadXml(ref XmlNode xItems)
    {
        base.ReadXml(ref xItems);
        XmlNode nValue = xItems.SelectSingleNode(DefinitionStrings.REQ_CHAMFER_VALUE);
        if (nValue != null)
        {
            try
            {
                // These styles allow surrounding white space, a leading or trailing sign and a
                // decimal point, but no thousands separator and no exponent. So "1,000" or "1E3"
                // throws and Value falls back to 0, while "5-" parses as -5.
                Value = double.Parse(nValue.InnerText.Trim(), NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                Value = 0.0D;
            }
        }

        nValue = xItems.SelectSingleNode(DefinitionStrings.REQ_CHAMFER_VALUE_PRECISION);
        if (nValue != null)
        {
            try
            {
                // This parse uses the current culture and default integer styles. Any failure, as
                // well as a missing node, derives the precision from Value with
                // GlobalFunctions.GetDecimalPlaces.
                ValuePrecision = int.Parse(nValue.InnerText.Trim());
            }
            catch (Exception)
            {
                ValuePrecision = GlobalFunctions.GetDecimalPlaces(Value);
            }
        }
        else
        {
            ValuePrecision = GlobalFunctions.GetDecimalPlaces(Value);
        }

        // The angle follows the same rules as the value: invariant parse, zero on failure, and
        // left unchanged when the node is missing.
        XmlNode nAngle = xItems.SelectSingleNode(DefinitionStrings.REQ_CHAMFER_ANGLE);
        if (nAngle != null)
        {
            try
            {
                AngleValue = double.Parse(nAngle.InnerText.Trim(), NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                AngleValue = 0.0D;
            }
        }

        // The angle precision must come after AngleValue has been read, because the fallback
        // derives it from AngleValue.
        XmlNode nAngPreci = xItems.SelectSingleNode(DefinitionStrings.REQ_CHAMFER_ANGLE_PRECISION);
        if (nAngPreci != null)
        {
            try
            {
                AnglePrecision = int.Parse(nAngPreci.InnerText.Trim());
            }
            catch (Exception)
            {
                AnglePrecision = GlobalFunctions.GetDecimalPlaces(AngleValue);
            }
        }
        else
        {
            AnglePrecision = GlobalFunctions.GetDecimalPlaces(AngleValue);
        }
        // A missing tolerance element marks both tolerances empty. When the element is present,
        // each half is judged on its own.
        XmlNode nToleranceValue = xItems.SelectSingleNode(DefinitionStrings.VALUE_TOLERANCE);
        if (nToleranceValue != null)
        {
            XmlNode nTD = nToleranceValue.SelectSingleNode(DefinitionStrings.VALUE_TOLERANCE_TYPE);
            XmlNode nTT = nToleranceValue.SelectSingleNode(DefinitionStrings.VALUE_TOLERANCE_BASIC);
            XmlNode nDLL = nToleranceValue.SelectSingleNode(DefinitionStrings.LOWER_LIMIT);
            XmlNode nDLU = nToleranceValue.SelectSingleNode(DefinitionStrings.UPPER_LIMIT);

            // Only the two limit nodes decide whether a tolerance is present. The type and basic
            // nodes may be null and are passed to SetFromXmlFlags as they are.
            if (nDLL == null || nDLU == null)
            {
                ValueTolerance.MarkEmpty();
            }
            else
            {
                ValueTolerance.SetFromXmlFlags(nTD, nTT, nDLL, nDLU);
            }

            // The angle tolerance is read from inside the same element as the value tolerance,
            // mirroring WriteXml.
            XmlNode nATD = nToleranceValue.SelectSingleNode(DefinitionStrings.ANGLE_TOLERANCE_TYPE);
            XmlNode nATT = nToleranceValue.SelectSingleNode(DefinitionStrings.ANGLE_TOLERANCE_BASIC);
            XmlNode nADLL = nToleranceValue.SelectSingleNode(DefinitionStrings.ANGLE_LOWER_LIMIT);
            XmlNode nADLU = nToleranceValue.SelectSingleNode(DefinitionStrings.ANGLE_UPPER_LIMIT);

            if (nADLL == null || nADLU == null)
            {
                AngleTolerance.MarkEmpty();
            }
            else
            {
                AngleTolerance.SetFromXmlFlags(nATD, nATT, nADLL, nADLU);
            }
        }
        else
        {
            ValueTolerance.MarkEmpty();
            AngleTolerance.MarkEmpty();
        }
        // A new Fit replaces the current instance before reading, so nothing from the previous fit
        // survives. A missing fit node resets the new fit.
        ValueFit = new Fit();
        nValue = xItems.SelectSingleNode(DefinitionStrings.VALUE_TOLERANCE_FIT);
        if (nValue == null)
        {
            ValueFit.Reset();
        }
        else
        {
            XmlNode nfitHole = nValue.SelectSingleNode(DefinitionStrings.FIT_HOLE);
            XmlNode nfitShaft = nValue.SelectSingleNode(DefinitionStrings.FIT_SHAFT);
            // A missing hole or shaft child becomes an empty string. The fit counts as empty only
            // when both strings are empty, so a fit with hole text and no shaft node stays
            // non-empty.
            ValueFit.holeFit = nfitHole == null ? string.Empty : nfitHole.InnerText;
            ValueFit.shaftFit = nfitShaft == null ? string.Empty : nfitShaft.InnerText;
            ValueFit.isEmpty = ValueFit.holeFit.Equals(string.Empty) && ValueFit.shaftFit.Equals(string.Empty);
        }

        // The angle fit is rebuilt the same way as the value fit, from the ANGLE_TOLERANCE_FIT
        // node.
        AngleFit = new Fit();
        nAngle = xItems.SelectSingleNode(DefinitionStrings.ANGLE_TOLERANCE_FIT);
        if (nAngle == null)
        {
            AngleFit.Reset();
        }
        else
        {
            XmlNode nfitHole = nAngle.SelectSingleNode(DefinitionStrings.FIT_HOLE);
            XmlNode nfitShaft = nAngle.SelectSingleNode(DefinitionStrings.FIT_SHAFT);
            AngleFit.holeFit = nfitHole == null ? string.Empty : nfitHole.InnerText;
            AngleFit.shaftFit = nfitShaft == null ? string.Empty : nfitShaft.InnerText;
            AngleFit.isEmpty = AngleFit.holeFit.Equals(string.Empty) && AngleFit.shaftFit.Equals(string.Empty);
        }
    }

    /// <summary>
    /// Adds six label and value rows (value, fit, tolerance, angle, angle fit, angle tolerance),
    /// with labels from IGManager.Strings in IGManager.Culture, and then lets the base append its
    /// own rows.
    /// </summary>
    internal override void FillGrid(ref DataGridView grid, string itemReference)
    {
        string nameColumn = IGManager.Strings.GetString(DefinitionStrings.NAME_STRING, IGManager.Culture);
        string fitColumn = IGManager.Strings.GetString(DefinitionStrings.FIT_TOLERANCE_STRING, IGManager.Culture);
        string tolColumn = IGManager.Strings.GetString(DefinitionStrings.VALUE_TOLERANCE_STRING, IGManager.Culture);
        string angleName = IGManager.Strings.GetString(DefinitionStrings.ANGLE_NAME_STRING, IGManager.Culture);
        string anglefitName = IGManager.Strings.GetString(DefinitionStrings.ANGLE_FIT_STRING, IGManager.Culture);
        string angleTolName = IGManager.Strings.GetString(DefinitionStrings.ANGLE_TOLERANCE_STRING, IGManager.Culture);
        string valueString = GlobalFunctions.GetIntString(Value, ValuePrecision);
        string angleString = GlobalFunctions.GetIntString(AngleValue, AnglePrecision);
        string valueTolerance = string.Empty;
        string angleTolerance = string.Empty;
        bool valueDefault = false;
        bool angleDefault = false;
        // For a Regular tolerance, the limits start as the tolerance's own limits. The default
        // lookup replaces them only when it finds a default; otherwise they stay as read.
        if (ValueTolerance.GetToleranceType() == MeasurmentFamilies.ToleranceType.Regular)
        {
            double minVal = (double)ValueTolerance.GetMinValue();
            double maxVal = (double)ValueTolerance.GetMaxValue();
            if (ValueTolerance.IsEmpty() && ValueFit.isEmpty)
            {
                GetDefaultTolerance(ref itemReference, ref minVal, ref maxVal, ref valueDefault, Value, ValuePrecision, false);
            }
            // The tolerance cell is filled when a tolerance is set or no fit exists. An empty
            // tolerance with a fit leaves the cell blank, so the fit row stands alone. For
            // example, limits -0.1 and 0.1 give "+0.1/-0.1" followed by DIMMENTION_SYMBOL.
            if (!ValueTolerance.IsEmpty() || ValueFit.isEmpty)
            {
                valueTolerance = "+" + maxVal + "/" + minVal + CONSTANT.DIMMENTION_SYMBOL;
            }
        }
        else
        {
            // A tolerance that is not Regular is shown through its own string form, with no symbol
            // appended and no default lookup.
            valueTolerance = ValueTolerance + string.Empty;
        }
        if (AngleTolerance.GetToleranceType() == MeasurmentFamilies.ToleranceType.Regular)
        {
            double minVal = (double)AngleTolerance.GetMinValue();
            double maxVal = (double)AngleTolerance.GetMaxValue();
            if (AngleTolerance.IsEmpty())
            {
                GetDefaultTolerance(ref itemReference, ref minVal, ref maxVal, ref angleDefault, AngleValue, AnglePrecision, true);
            }
            // The angle cell follows the same rule as the value cell: it is filled when an angle
            // tolerance is set or there is no angle fit.
            if (!AngleTolerance.IsEmpty() || AngleFit.isEmpty)
            {
                angleTolerance = "+" + maxVal + "/" + minVal + CONSTANT.DIMMENTION_SYMBOL;
            }
        }
        else
        {
            angleTolerance = AngleTolerance + string.Empty;
        }
        // Each inner array becomes one grid row of label and value. Fits are turned into text
        // through their own string form, which an empty fit also supplies.
        string[][] rowArray =
        {
            new string[]
            {
                nameColumn, 
                valueString
            },
            new string[]
            {
                fitColumn,
                ValueFit + string.Empty
            },
            new string[]
            {
                tolColumn, 
                valueTolerance
            },
            new string[]
            {
                angleName, 
                angleString
            },
            new string[]
            {
                anglefitName,
                AngleFit  + string.Empty
            },
            new string[]
            {
                angleTolName, 
                angleTolerance
            }
        };

        // Rows are added in array order, and the base rows follow them.
        foreach (string[] item in rowArray) { grid.Rows.Add(item); }
        base.FillGrid(ref grid, itemReference);
    }

    /// <summary>
    /// Builds the value text, then its fit and tolerance on new lines, then the separator and the
    /// angle with the degree symbol, then the angle's fit and tolerance. Each half carries either
    /// its explicit tolerance, or a default when both its tolerance and its fit are empty.
    /// </summary>
    internal override string BuildDisplayText(string culture)
    {
        string valueString = GlobalFunctions.GetIntString(Value, ValuePrecision);

        if (!ValueFit.isEmpty)
            valueString += "\n" + ValueFit;

        if (!ValueTolerance.IsEmpty())
        {
           // Regular tolerances get DIMMENTION_SYMBOL after their text; other tolerance types are
           // shown as they are.
           valueString += ValueTolerance.GetToleranceType() == MeasurmentFamilies.ToleranceType.Regular ? "\n" + ValueTolerance + CONSTANT.DIMMENTION_SYMBOL : "\n" + ValueTolerance;
        }
        else if(ValueFit.isEmpty)
        {
            double minVal = 0;
            double maxVal = 0;
            bool valueDefault=false;
            // The default is appended only when the lookup finds one. When it does not, the half
            // shows only its nominal value.
            GetDefaultTolerance(ref culture, ref minVal, ref maxVal, ref valueDefault, Value, ValuePrecision, false);
            if (valueDefault)
            {
                // Unlike an explicit tolerance, the default is appended on the same line, framed
                // by LOWER_STRING, UPPER_STRING and TOLERANCE_SUFFIX.
                valueString += CONSTANT.LOWER_STRING + minVal + CONSTANT.UPPER_STRING + maxVal + CONSTANT.TOLERANCE_SUFFIX;
            }

        }
        string angleString = GlobalFunctions.GetIntString(AngleValue, AnglePrecision);
        valueString += CONSTANT.DASH_SEPARATOR + angleString + CONSTANT.DEGREE_SYMBOL;
        if (!AngleFit.isEmpty)
            valueString += "\n" + AngleFit;
        if (!AngleTolerance.IsEmpty())
        {
            valueString += AngleTolerance.GetToleranceType() == MeasurmentFamilies.ToleranceType.Regular ? "\n" + AngleTolerance + CONSTANT.DIMMENTION_SYMBOL : "\n" + AngleTolerance;
        }
        else if (AngleFit.isEmpty)
        {
            double minVal = 0;
            double maxVal = 0;
            bool valueDefault = false;
            GetDefaultTolerance(ref culture, ref minVal, ref maxVal, ref valueDefault, AngleValue, AnglePrecision, true);
            if (valueDefault)
            {
                valueString += CONSTANT.LOWER_STRING + minVal + CONSTANT.UPPER_STRING + maxVal + CONSTANT.TOLERANCE_SUFFIX;
            }
        }
        return valueString;
    }

    /// <summary>
    /// Nominal values only, with no tolerance or fit: the value text, DASH_SEPARATOR, the angle
    /// text and DEGREE_SYMBOL. Report and table output use it as the base text.
    /// </summary>
    internal override string GetRangeText()
    {
        string valueString = GlobalFunctions.GetIntString(Value, ValuePrecision);
        string angleString = GlobalFunctions.GetIntString(AngleValue, AnglePrecision);
        return valueString + CONSTANT.DASH_SEPARATOR + angleString + CONSTANT.DEGREE_SYMBOL;
    }

    /// <summary>
    /// Writes report fields for row i. After the base fields and the range text, GetUsedTolerance
    /// chooses an explicit or a default tolerance for each half, and every derived string is filed
    /// under both a general label and either explicit labels, default labels or both.
    /// </summary>
    internal override void AddReportFields(string culture, ref int i, ref SortedList<string, List<string>> values, ref SortedList<string, string[]> properties)
    {
        base.AddReportFields(culture, ref i, ref values, ref properties);
        ReportTemplate.AddExcelFieldRows(i, GetRangeText(), (DefinitionStrings.REQ_CHAMFER_VALUE), ref properties, ref values);
        bool valueDefault = false;
        bool angleDefault = false;
        Tolerance2 valueToleranceToPopulate = new Tolerance2();
        Tolerance2 angleToleranceToPopulate = new Tolerance2();
        GetUsedTolerance(ref culture, ref valueDefault, ref angleDefault, ref valueToleranceToPopulate, ref angleToleranceToPopulate);
        string fiveTagVal = string.Empty;
        // Combined tolerance text: a default tolerance is wrapped in square brackets and an
        // explicit one in parentheses, value first, then DASH_SEPARATOR, then angle. It stays
        // empty only when neither half has a tolerance in use.
        if (!valueToleranceToPopulate.IsEmpty() || !angleToleranceToPopulate.IsEmpty())
        {
            fiveTagVal = valueDefault ? "[" + valueToleranceToPopulate + "]" : "(" + valueToleranceToPopulate + ")";
            fiveTagVal += CONSTANT.DASH_SEPARATOR;
            fiveTagVal += angleDefault ? "[" + angleToleranceToPopulate + "]" : "(" + angleToleranceToPopulate + ")";
        }
        string valueString = GlobalFunctions.GetIntString(Value, ValuePrecision);
        valueString += ValueFit.isEmpty ? string.Empty : "\n" + ValueFit;
        // The nested conditional leaves an empty tolerance out, brackets a default one and
        // parenthesises an explicit one, right after the value or its fit.
        valueString += valueToleranceToPopulate.IsEmpty() ? string.Empty : valueDefault ? "[" + valueToleranceToPopulate + "]" : "(" + valueToleranceToPopulate + ")";
        string angleString = GlobalFunctions.GetIntString(AngleValue, AnglePrecision);
        valueString = valueString + CONSTANT.DASH_SEPARATOR + angleString + CONSTANT.DEGREE_SYMBOL;
        valueString += AngleFit.isEmpty ? string.Empty : "\n" + AngleFit;
        valueString += angleToleranceToPopulate.IsEmpty() ? string.Empty : angleDefault ? "[" + angleToleranceToPopulate + "]" : "(" + angleToleranceToPopulate + ")";
        // The minimum and maximum texts always carry the separator, even when the value tolerance
        // is empty, so an angle-only tolerance still lines up as the second part. The degree
        // symbol is added to angle limits only for Regular tolerances.
        string valueMin = (valueToleranceToPopulate.IsEmpty() ? string.Empty : valueToleranceToPopulate.GetMinValue() + string.Empty) + CONSTANT.DASH_SEPARATOR;
        string valueMax = (valueToleranceToPopulate.IsEmpty() ? string.Empty : valueToleranceToPopulate.GetMaxValue() + string.Empty) + CONSTANT.DASH_SEPARATOR;
        if (!angleToleranceToPopulate.IsEmpty())
        {
            valueMin += angleToleranceToPopulate.GetMinValue() + (angleToleranceToPopulate.GetToleranceType() == MeasurmentFamilies.ToleranceType.Regular ? CONSTANT.DEGREE_SYMBOL : string.Empty);
            valueMax += angleToleranceToPopulate.GetMaxValue() + (angleToleranceToPopulate.GetToleranceType() == MeasurmentFamilies.ToleranceType.Regular ? CONSTANT.DEGREE_SYMBOL : string.Empty);
        }
        // These are absolute limits, found by adding the Regular offsets to the nominal values;
        // other tolerance types add nothing. For example, Value 2 with limits -0.2 and 0.2 gives
        // 1.8 and 2.2, and an angle of 45 with ±1 gives 44 and 46.
        double valueindependentMin = Value + (valueToleranceToPopulate.GetToleranceType() == MeasurmentFamilies.ToleranceType.Regular ? (double)valueToleranceToPopulate.GetMinValue() : 0);
        double valueindependentMax = Value + (valueToleranceToPopulate.GetToleranceType() == MeasurmentFamilies.ToleranceType.Regular ? (double)valueToleranceToPopulate.GetMaxValue() : 0);
        double angleindependentMin = AngleValue + (angleToleranceToPopulate.GetToleranceType() == MeasurmentFamilies.ToleranceType.Regular ? (double)angleToleranceToPopulate.GetMinValue() : 0);
        double angleindependentMax = AngleValue + (angleToleranceToPopulate.GetToleranceType() == MeasurmentFamilies.ToleranceType.Regular ? (double)angleToleranceToPopulate.GetMaxValue() : 0);
        string indepTableDataMin = valueindependentMin + CONSTANT.DASH_SEPARATOR + angleindependentMin + CONSTANT.DEGREE_SYMBOL;
        string indepTableDataMax = valueindependentMax + CONSTANT.DASH_SEPARATOR + angleindependentMax + CONSTANT.DEGREE_SYMBOL;
        ReportTemplate.AddExcelFieldRows(i, fiveTagVal, (DefinitionStrings.VALUE_TOLERANCE), ref properties, ref values);
        ReportTemplate.AddExcelFieldRows(i, valueString, (COMMON_DEFINITIONS.ALL_COMPLET_VALUE_LABEL), ref properties, ref values);
        ReportTemplate.AddExcelFieldRows(i, valueMin, (COMMON_DEFINITIONS.DIMENSION_MIN_VALUE_LABEL), ref properties, ref values);
        ReportTemplate.AddExcelFieldRows(i, valueMin, (COMMON_DEFINITIONS.DIMENSION_MIN_VALUE_LABEL_SINGLE), ref properties, ref values);
        ReportTemplate.AddExcelFieldRows(i, valueMax, (COMMON_DEFINITIONS.DIMENSION_MAX_VALUE_LABEL), ref properties, ref values);
        ReportTemplate.AddExcelFieldRows(i, valueMax, (COMMON_DEFINITIONS.DIMENSION_MAX_VALUE_LABEL_SINGLE), ref properties, ref values);
        ReportTemplate.AddExcelFieldRows(i, indepTableDataMin, (COMMON_DEFINITIONS.INDEPENDENT_DIMENSION_MIN_VALUE_LABEL), ref properties, ref values);
        ReportTemplate.AddExcelFieldRows(i, indepTableDataMax, (COMMON_DEFINITIONS.INDEPENDENT_DIMENSION_MAX_VALUE_LABEL), ref properties, ref values);
        // Explicit labels are written when at least one half is explicit, and default labels when
        // at least one half is default. When one half is default and the other explicit, both
        // label sets are filled with the same strings.
        if (!valueDefault || !angleDefault)
        {
            ReportTemplate.AddExcelFieldRows(i, fiveTagVal, (COMMON_DEFINITIONS.FULL_TOLERANCE_LABEL), ref properties, ref values);
            ReportTemplate.AddExcelFieldRows(i, valueString, (COMMON_DEFINITIONS.ALL_COMPLET_VALUE_TOLERANCE_LABEL), ref properties, ref values);
            ReportTemplate.AddExcelFieldRows(i, valueMin, (COMMON_DEFINITIONS.DIMENSION_MIN_TOLERANCE_LABEL), ref properties, ref values);
            ReportTemplate.AddExcelFieldRows(i, valueMax, (COMMON_DEFINITIONS.DIMENSION_MAX_TOLERANCE_LABEL), ref properties, ref values);
            ReportTemplate.AddExcelFieldRows(i, indepTableDataMin, (COMMON_DEFINITIONS.INDEPENDENT_DIMENSION_MIN_TOLERANCE_LABEL), ref properties, ref values);
            ReportTemplate.AddExcelFieldRows(i, indepTableDataMax, (COMMON_DEFINITIONS.INDEPENDENT_DIMENSION_MAX_TOLERANCE_LABEL), ref properties, ref values);
        }
        if (valueDefault || angleDefault)
        {
            ReportTemplate.AddExcelFieldRows(i, fiveTagVal, (COMMON_DEFINITIONS.DEFAULT_FULL_TOLERANCE_LABEL), ref properties, ref values);
            ReportTemplate.AddExcelFieldRows(i, valueString, (COMMON_DEFINITIONS.DEFAULT_ALL_COMPLET_VALUE_LABEL), ref properties, ref values);
            ReportTemplate.AddExcelFieldRows(i, valueMin, (COMMON_DEFINITIONS.DEFAULT_DIMENSION_MIN_VALUE_LABEL), ref properties, ref values);
            ReportTemplate.AddExcelFieldRows(i, valueMax, (COMMON_DEFINITIONS.DEFAULT_DIMENSION_MAX_VALUE_LABEL), ref properties, ref values);
            ReportTemplate.AddExcelFieldRows(i, indepTableDataMin, (COMMON_DEFINITIONS.DEFAULT_INDEPENDENT_DIMENSION_MIN_VALUE_LABEL), ref properties, ref values);
            ReportTemplate.AddExcelFieldRows(i, indepTableDataMax, (COMMON_DEFINITIONS.DEFAULT_INDEPENDENT_DIMENSION_MAX_VALUE_LABEL), ref properties, ref values);
        }
    }

    /// <summary>
    /// Chooses for each half the tolerance used in reports. When the half's tolerance and fit are
    /// both empty, it uses a fresh empty Tolerance2 whose limits are set from the default if one
    /// exists, and sets the matching default flag. Otherwise it returns the half's own tolerance
    /// and leaves the flag false. A half with a fit but no tolerance therefore yields an empty
    /// tolerance and no default.
    /// </summary>
    private void GetUsedTolerance(ref string culture, ref bool valueDefault, ref bool angleDefault, ref Tolerance2 valueToleranceToPopulate, ref Tolerance2 angleToleranceToPopulate)
    {
        if (ValueTolerance.IsEmpty() && ValueFit.isEmpty)
        {
            double minVal = 0;
            double maxVal = 0;
            GetDefaultTolerance(ref culture, ref minVal, ref maxVal, ref valueDefault, Value, ValuePrecision, false);
            valueToleranceToPopulate = new Tolerance2();
            valueToleranceToPopulate.MarkEmpty();
            if (valueDefault)
            {
                valueToleranceToPopulate.SetLimits(minVal, maxVal);
            }
        }
        else
        {
            valueToleranceToPopulate = ValueTolerance;
        }
        if (AngleTolerance.IsEmpty() && AngleFit.isEmpty)
        {
            double minVal = 0;
            double maxVal = 0;
            GetDefaultTolerance(ref culture, ref minVal, ref maxVal, ref angleDefault, AngleValue, AnglePrecision, true);
            angleToleranceToPopulate = new Tolerance2();
            angleToleranceToPopulate.MarkEmpty();
            if (angleDefault)
            {
                angleToleranceToPopulate.SetLimits(minVal, maxVal);
            }
        }
        else
        {
            angleToleranceToPopulate = AngleTolerance;
        }
    }

    /// <summary>
    /// Fills the report text slots: the range text, both fit texts and the minimum and maximum
    /// tolerance texts. The default slots are set only when a default was used.
    /// </summary>
    internal override void ReadReportFields(string culture, ref string tableText, ref string minText, ref string maxText, ref string defaultMinText, ref string defaultMaxText, ref string toleranceText, ref string valueFitText, ref string angleFitText)
    {
        base.ReadReportFields(culture, ref tableText, ref minText, ref maxText, ref defaultMinText, ref defaultMaxText, ref toleranceText, ref valueFitText, ref angleFitText);
        tableText = GetRangeText();
        valueFitText = ValueFit + string.Empty;
        angleFitText = AngleFit + string.Empty;
        bool valueDefault = false;
        bool angleDefault = false;
        Tolerance2 valueToleranceToPopulate = new Tolerance2();
        Tolerance2 angleToleranceToPopulate = new Tolerance2();
        GetUsedTolerance(ref culture, ref valueDefault, ref angleDefault, ref valueToleranceToPopulate, ref angleToleranceToPopulate);
        // With no tolerance in use on either half, the minimum, maximum and default slots keep
        // whatever the base put there.
        if (valueToleranceToPopulate.IsEmpty() && angleToleranceToPopulate.IsEmpty())
            return;
        // The format matches AddReportFields: value limit, separator, then angle limit, with a
        // degree symbol on the angle limit only for Regular tolerances.
        minText = (valueToleranceToPopulate.IsEmpty() ? string.Empty : valueToleranceToPopulate.GetMinValue() + string.Empty) + CONSTANT.DASH_SEPARATOR;
        maxText = (valueToleranceToPopulate.IsEmpty() ? string.Empty : valueToleranceToPopulate.GetMaxValue() + string.Empty) + CONSTANT.DASH_SEPARATOR;
        if (!angleToleranceToPopulate.IsEmpty())
        {
            minText += angleToleranceToPopulate.GetMinValue() + (angleToleranceToPopulate.GetToleranceType() == MeasurmentFamilies.ToleranceType.Regular ? CONSTANT.DEGREE_SYMBOL : string.Empty);
            maxText += angleToleranceToPopulate.GetMaxValue() + (angleToleranceToPopulate.GetToleranceType() == MeasurmentFamilies.ToleranceType.Regular ? CONSTANT.DEGREE_SYMBOL : string.Empty);
        }
        if (valueDefault || angleDefault)
        {
            defaultMinText = minText;
            defaultMaxText = maxText;
        }
    }


    /// <summary>
    /// Chooses the limits to put in the control. An explicit Regular tolerance gives its own
    /// limits. When both the tolerance and the fit are empty, the default gives them. In every
    /// other case the limits stay at zero, including a non-Regular tolerance and a fit with no
    /// tolerance.
    /// </summary>
    internal override System.Windows.Forms.Control CreateControl(List<string> list, string culture, List<string> ftScharacteristics, bool editable, bool includeTolerancesForReq)
    {
        double valueMinTol=0, valueMaxTol=0, angleMinTol=0,angleMaxTol=0;
        if (!ValueTolerance.IsEmpty() && ValueTolerance.GetToleranceType()==MeasurmentFamilies.ToleranceType.Regular)
        {
            valueMinTol = (double)ValueTolerance.GetMinValue(); valueMaxTol = (double)ValueTolerance.GetMaxValue();
        } 
        else if(ValueTolerance.IsEmpty() && ValueFit.isEmpty)
        {
            bool valueDefault = false;
            GetDefaultTolerance(ref culture, ref valueMinTol, ref valueMaxTol, ref valueDefault, Value, ValuePrecision, false);
        }
        if (!AngleTolerance.IsEmpty() && AngleTolerance.GetToleranceType() == MeasurmentFamilies.ToleranceType.Regular)
        {
            angleMinTol = (double)AngleTolerance.GetMinValue(); angleMaxTol = (double)AngleTolerance.GetMaxValue();
        }
        else if (AngleTolerance.IsEmpty() && AngleFit.isEmpty)
        {
            bool angleDefault = false;
            GetDefaultTolerance(ref culture, ref angleMinTol, ref angleMaxTol, ref angleDefault, AngleValue, AnglePrecision, true);
        }
        // The single includeTolerancesForReq flag fills all ten change-marker arguments that
        // CreateControlFor computes one by one.
        ChamferReqControl tmpControl = new ChamferReqControl(Value, ValuePrecision, valueMinTol, valueMaxTol, AngleValue, AnglePrecision, angleMinTol, angleMaxTol, ValueFit + string.Empty, AngleFit + string.Empty, ValueTolerance.GetToleranceType(), AngleTolerance.GetToleranceType(), includeTolerancesForReq, includeTolerancesForReq, includeTolerancesForReq, includeTolerancesForReq, includeTolerancesForReq, includeTolerancesForReq, includeTolerancesForReq, includeTolerancesForReq, includeTolerancesForReq, includeTolerancesForReq);
        AssignEvents(ref tmpControl);
        if (editable)
            tmpControl.DisableInputs();
        return tmpControl;
    }

    /// <summary>
    /// Builds the same control as CreateControl, but marks which fields differ from originalState.
    /// When originalState is a different type, every marker is set.
    /// </summary>
    internal override System.Windows.Forms.Control CreateControlFor(List<string> list, string culture, List<string> booleanCharacteristics, ItemBase originalState, bool editable)
    {
        bool valuePrecChanged = false, valueDescChanged = false, valueMinChanged = false, valueMaxChanged = false, angleDescChanged = false;
        bool angleChanged = false, angleMinChanged = false, angleMaxChanged = false, toleranceTypeChanged = false, angleTolChanged = false;
        AngularMeasurementValue tmpObject;
        if (GetType().Equals(originalState.GetType()))
        {
            tmpObject = (AngularMeasurementValue)originalState;
            // A change in either the value or its precision marks the value. When both values are
            // NaN, the pair counts as unchanged, because NaN != NaN would otherwise report a
            // change.
            valuePrecChanged = (tmpObject.Value != Value || tmpObject.ValuePrecision!=ValuePrecision)  && (!(double.IsNaN(Value) && double.IsNaN(tmpObject.Value)));
            angleDescChanged = (tmpObject.AngleValue!=AngleValue || tmpObject.AnglePrecision!=AnglePrecision) && (!(double.IsNaN(AngleValue) && double.IsNaN(tmpObject.AngleValue)));
            valueDescChanged = !ValueFit.holeFit.Equals(tmpObject.ValueFit.holeFit) && !ValueFit.shaftFit.Equals(tmpObject.ValueFit.shaftFit);
            angleChanged = !AngleFit.holeFit.Equals(tmpObject.AngleFit.holeFit) && !AngleFit.shaftFit.Equals(tmpObject.AngleFit.shaftFit);
            // If one tolerance is empty and the other is not, the type and both limits are marked.
            // If both are set, the type is compared, and for a matching Regular type each limit is
            // compared with the same NaN rule. If both are empty, nothing is marked.
            if (tmpObject.ValueTolerance.IsEmpty() != ValueTolerance.IsEmpty())
            {
                valueMinChanged = valueMaxChanged = toleranceTypeChanged = true;
            }
            else if (!(tmpObject.ValueTolerance.IsEmpty()) && !ValueTolerance.IsEmpty())
            {
                toleranceTypeChanged = (ValueTolerance.GetToleranceType() != tmpObject.ValueTolerance.GetToleranceType());
                if (!toleranceTypeChanged && ValueTolerance.GetToleranceType() == MeasurmentFamilies.ToleranceType.Regular)
                {
                    valueMinChanged = (ValueTolerance.GetMinValue() != tmpObject.ValueTolerance.GetMinValue()) && (!(double.IsNaN((double)ValueTolerance.GetMinValue()) && double.IsNaN((double)tmpObject.ValueTolerance.GetMinValue())));
                    valueMaxChanged = (ValueTolerance.GetMaxValue() != tmpObject.ValueTolerance.GetMaxValue()) && (!(double.IsNaN((double)ValueTolerance.GetMaxValue()) && double.IsNaN((double)tmpObject.ValueTolerance.GetMaxValue())));
                }
            }
            // The angle tolerance is compared the same way, filling the angle markers.
            if (tmpObject.AngleTolerance.IsEmpty() != AngleTolerance.IsEmpty())
            {
                angleMinChanged = angleMaxChanged = angleTolChanged = true;
            }
            else if (!(tmpObject.AngleTolerance.IsEmpty()) && !AngleTolerance.IsEmpty())
            {
                angleTolChanged = (tmpObject.AngleTolerance.GetToleranceType() != AngleTolerance.GetToleranceType());
                if (!angleTolChanged && AngleTolerance.GetToleranceType() == MeasurmentFamilies.ToleranceType.Regular)
                {
                    angleMinChanged = (AngleTolerance.GetMinValue() != tmpObject.AngleTolerance.GetMinValue()) && (!(double.IsNaN((double)AngleTolerance.GetMinValue()) && double.IsNaN((double)tmpObject.AngleTolerance.GetMinValue())));
                    angleMaxChanged = (AngleTolerance.GetMaxValue() != tmpObject.AngleTolerance.GetMaxValue()) && (!(double.IsNaN((double)AngleTolerance.GetMaxValue()) && double.IsNaN((double)tmpObject.AngleTolerance.GetMaxValue())));
                }
            }
        }
        else
        {
            valuePrecChanged = angleDescChanged = valueMinChanged = valueMaxChanged = angleMinChanged = true;
            angleMaxChanged = valueDescChanged = angleChanged = toleranceTypeChanged = angleTolChanged = true;
        }
        // The limits are chosen exactly as in CreateControl.
        double minValueTolerance = 0, maxValueTolerance = 0, minAngleTolerance = 0, maxAngleTolerance = 0;
        if (!ValueTolerance.IsEmpty() && ValueTolerance.GetToleranceType() == MeasurmentFamilies.ToleranceType.Regular)
        {
            minValueTolerance = (double)ValueTolerance.GetMinValue();
            maxValueTolerance = (double)ValueTolerance.GetMaxValue();
        }
        else if (ValueTolerance.IsEmpty() && ValueFit.isEmpty)
        {
            bool valueDefault = false;
            GetDefaultTolerance(ref culture, ref minValueTolerance, ref maxValueTolerance, ref valueDefault, Value, ValuePrecision, false);
        }
        if (!AngleTolerance.IsEmpty() && AngleTolerance.GetToleranceType() == MeasurmentFamilies.ToleranceType.Regular)
        {
            minAngleTolerance = (double)AngleTolerance.GetMinValue();
            maxAngleTolerance = (double)AngleTolerance.GetMaxValue();
        }
        else if (AngleTolerance.IsEmpty() && AngleFit.isEmpty)
        {
            bool angleDefault = false;
            GetDefaultTolerance(ref culture, ref minAngleTolerance, ref maxAngleTolerance, ref angleDefault, AngleValue, AnglePrecision, true);
        }
        ChamferReqControl tmpControl;
        tmpControl = new ChamferReqControl(Value, ValuePrecision, minValueTolerance, maxValueTolerance, AngleValue, AnglePrecision, minAngleTolerance, maxAngleTolerance, ValueFit + string.Empty, AngleFit+string.Empty, ValueTolerance.GetToleranceType(), AngleTolerance.GetToleranceType(), valuePrecChanged, valueMinChanged, valueMaxChanged, angleDescChanged, angleMinChanged, angleMaxChanged, valueDescChanged, angleChanged, toleranceTypeChanged, angleTolChanged);
        AssignEvents(ref tmpControl);
        if (editable)
            tmpControl.DisableInputs();
        return tmpControl;
    }
    /// <summary>
    /// Connects the control's four events to this object. Each control created through
    /// CreateControl or CreateControlFor writes its edits straight back into these fields.
    /// </summary>
    private void AssignEvents(ref ChamferReqControl comp)
    {
        comp.ValueChanged += new EventHandler(comp_ValueChanged);
        comp.RangeValueChanged += new EventHandler(comp_RangeValueChanged);
        comp.AngleChanged += new EventHandler(comp_AngleChanged);
        comp.RangeAngleChanged += new EventHandler(comp_RangeAngleChanged);
    }
    /// <summary>
    /// Takes the edited angle, derives the precision from the number instead of keeping a separate
    /// precision, and reports the change for this ID.
    /// </summary>
    private void comp_AngleChanged(object sender, EventArgs e)
    {
        AngleValue = ((ChamferReqControl)sender).Angle;
        AnglePrecision = GlobalFunctions.GetDecimalPlaces(AngleValue);
        IGManager.RaiseItemChanged(this, new KeyValuePair<int, int>(ID, 1));
        
    }

    /// <summary>
    /// Any range edit sets both limits and marks the angle tolerance non-empty. From then on, the
    /// explicit limits are used instead of the default, even if they equal the default. The
    /// tolerance type is not changed here.
    /// </summary>
    private void comp_RangeAngleChanged(object sender, EventArgs e)
    {
        double MinAngleTolernace = ((ChamferReqControl)sender).MinAngleTolernace;
        double MaxAngleTolernace = ((ChamferReqControl)sender).MaxAngleTolernace;
        AngleTolerance.SetLimits(MinAngleTolernace, MaxAngleTolernace);
        AngleTolerance.SetEmpty(false);
        IGManager.RaiseItemChanged(this, new KeyValuePair<int, int>(ID, 1));
    }

    /// <summary>
    /// The same as the angle range handler, but for the value tolerance. Once edited, the value no
    /// longer falls back to a default.
    /// </summary>
    private void comp_RangeValueChanged(object sender, EventArgs e)
    {
        double MinValueTolernace = ((ChamferReqControl)sender).MinValueTolernace;
        double MaxValueTolernace = ((ChamferReqControl)sender).MaxValueTolernace;
        ValueTolerance.SetLimits(MinValueTolernace, MaxValueTolernace);
        ValueTolerance.SetEmpty(false);
        IGManager.RaiseItemChanged(this, new KeyValuePair<int, int>(ID, 1));
    }

    /// <summary>
    /// Takes the edited value and derives the precision from it, so the precision always reflects
    /// the number that was received.
    /// </summary>
    private void comp_ValueChanged(object sender, EventArgs e)
    {
        Value = ((ChamferReqControl)sender).Value;
        ValuePrecision = GlobalFunctions.GetDecimalPlaces(Value);
        IGManager.RaiseItemChanged(this, new KeyValuePair<int, int>(ID, 1));
    }

    /// <summary>
    /// Requires a ChamferDimension; any other DrawingObject fails the cast. When the dimension has
    /// usable numbers, its fields are copied directly. When the value or the angle is NaN, the
    /// dimension's text is parsed instead.
    /// </summary>
    internal override void LoadFromDrawing(DrawingObject newObject)
    {
        ChamferDimension chamferDimension = (ChamferDimension)newObject;
        double value = chamferDimension.Value;
        // double.Equals treats NaN as equal to NaN, unlike ==, so this test does detect a missing
        // number.
        if (value.Equals(double.NaN) || chamferDimension.Angle.Equals(double.NaN))
        {
            // The prefix symbol is removed and CHAMFER_PREFIX is replaced by the degree symbol
            // before the pattern check. Text that still fails CHAMFER_PATTERN raises
            // InvalidValueException instead of leaving partial data.
            string textToEvaluate = chamferDimension.Text.ToString().Replace(DefinitionStrings.CHAMFER_PREFIX_SYMBOL, string.Empty);
            textToEvaluate = textToEvaluate.Replace(DefinitionStrings.CHAMFER_PREFIX, CONSTANT.DEGREE_SYMBOL);
            string ChamferPattern = DefinitionStrings.CHAMFER_PATTERN;
            Regex tmpRegex = new Regex(ChamferPattern);
            if (!tmpRegex.IsMatch(textToEvaluate))
                throw new InvalidValueException();
            ParseFromText(textToEvaluate, string.Empty);
            return;
        }

        // Each tolerance is rebuilt empty and filled only from a non-empty source tolerance, so no
        // earlier limits remain. Fits are copied field by field into new Fit instances.
        Value = chamferDimension.Value;
        ValuePrecision = chamferDimension.ValuePrecision;
        ValueTolerance = new Tolerance2();
        ValueTolerance.MarkEmpty();
        if (!chamferDimension.Value_Tolerance.isEmpty)
        {
            ValueTolerance.SetFromTolerance(chamferDimension.Value_Tolerance);
        }
        ValueFit = new Fit();
        ValueFit.isEmpty = chamferDimension.ValueFit.isEmpty;
        ValueFit.holeFit = chamferDimension.ValueFit.holeFit;
        ValueFit.shaftFit = chamferDimension.ValueFit.shaftFit;
        AngleValue = chamferDimension.Angle;
        AnglePrecision = chamferDimension.AnglePrecision;
        AngleTolerance = new Tolerance2();
        AngleTolerance.MarkEmpty();
        if (!chamferDimension.Angle_Tolerance.isEmpty)
        {
            AngleTolerance.SetFromTolerance(chamferDimension.Angle_Tolerance);
        }
        AngleFit = new Fit();
        AngleFit.isEmpty = chamferDimension.AngleFit.isEmpty;
        AngleFit.holeFit = chamferDimension.AngleFit.holeFit;
        AngleFit.shaftFit = chamferDimension.AngleFit.shaftFit;

    }

    /// <summary>
    /// After the base parse, nothing changes unless the text matches CHAMFER_PATTERN. If it
    /// matches, the first REQ_CHAMFER_PATTERN_VALUE match fills the value fields by reference, and
    /// the first REQ_CHAMFER_PATTERN_ANGLE match, with degree symbols removed, fills the angle
    /// fields.
    /// </summary>
    internal override void ParseFromText(string itemText, string plainText)
    {
        base.ParseFromText(itemText, plainText);
        Regex tmpRegex = new Regex(DefinitionStrings.CHAMFER_PATTERN);
        if (tmpRegex.IsMatch(itemText))
        {
            Regex sLRegex = new Regex(DefinitionStrings.REQ_CHAMFER_PATTERN_VALUE);
            Match tmpMatch = sLRegex.Match(itemText);
            MatchCollection tmpMatches = sLRegex.Matches(itemText);
            GetMeasurementFromText(tmpMatch.Value, ref Value, ref ValueTolerance, ref ValuePrecision, ref ValueFit);
            Regex angRegEx = new Regex(DefinitionStrings.REQ_CHAMFER_PATTERN_ANGLE);
            Match angleMth = angRegEx.Match(itemText);
            GetMeasurementFromText(angleMth.Value.Replace(CONSTANT.DEGREE_SYMBOL,string.Empty), ref AngleValue, ref AngleTolerance, ref AnglePrecision, ref AngleFit);
        }
    }

    /// <summary>
    /// Returns the value tolerance as decimals together with its type. Non-Regular types return
    /// zero limits. A Regular tolerance returns its own limits when a tolerance or a fit is set,
    /// and otherwise the default limits when one exists, or zeros when none does.
    /// </summary>
    internal void GetValueTolerance(string culture, out decimal minTolerance, out decimal maxTolerance, out MeasurmentFamilies.ToleranceType toleranceType)
    {
        toleranceType = ValueTolerance.GetToleranceType();
        minTolerance = new decimal(0);
        maxTolerance = new decimal(0);
        if (ValueTolerance.GetToleranceType() != MeasurmentFamilies.ToleranceType.Regular)
            return;
        if (!ValueTolerance.IsEmpty() || !ValueFit.isEmpty)
        {
            minTolerance = Convert.ToDecimal(ValueTolerance.GetMinValue());
            maxTolerance = Convert.ToDecimal(ValueTolerance.GetMaxValue());
        }
        else
        {
            bool valueDefault = false;
            double minVal = 0;
            double maxVal = 0;
            GetDefaultTolerance(ref culture, ref minVal, ref maxVal, ref valueDefault, Value, ValuePrecision, false);
            if (valueDefault)
            {
                minTolerance = Convert.ToDecimal(minVal);
                maxTolerance = Convert.ToDecimal(maxVal);
            }
        }
    }

    /// <summary>
    /// The same rules as GetValueTolerance, applied to the angle tolerance, angle fit and the angle
    /// default.
    /// </summary>
    internal void GetAngleTolerance(string culture, out decimal minTolerance, out decimal maxTolerance, out MeasurmentFamilies.ToleranceType toleranceType)
    {
        toleranceType = AngleTolerance.GetToleranceType();
        minTolerance = new decimal(0);
        maxTolerance = new decimal(0);
        if (AngleTolerance.GetToleranceType() != MeasurmentFamilies.ToleranceType.Regular)
            return;
        if (!AngleTolerance.IsEmpty() || !AngleFit.isEmpty)
        {
            minTolerance = Convert.ToDecimal(AngleTolerance.GetMinValue());
            maxTolerance = Convert.ToDecimal(AngleTolerance.GetMaxValue());
        }
        else
        {
            bool valueDefault = false;
            double minVal = 0;
            double maxVal = 0;
            GetDefaultTolerance(ref culture, ref minVal, ref maxVal, ref valueDefault, AngleValue, AnglePrecision, true);
            if (valueDefault)
            {
                minTolerance = Convert.ToDecimal(minVal);
                maxTolerance = Convert.ToDecimal(maxVal);
            }
        }
    }

    /// <summary>
    /// Finds the measurement definition for the culture and takes its angle or linear default
    /// tolerance name. The first DefaultToleranceType whose Name equals that name, compared
    /// case-sensitively, computes the limits from the value and precision, in range mode when its
    /// key type is Range, and sets valueDefault. When no name matches, valueDefault becomes false
    /// and minVal and maxVal keep the caller's values.
    /// </summary>
    private static void GetDefaultTolerance(ref string culture, ref double minVal, ref double maxVal, ref bool valueDefault, double value, int precision, bool angle)
    {
        MeasurmentDefinitionObject tmpMeasurmentDefinition = RtfHelpers.FindMeasurementDefinition(ref ReportProjectManager.MeasurementDefinitions, ref culture);
        string tol = angle ? tmpMeasurmentDefinition.AngleDefaultToleranceName : tmpMeasurmentDefinition.DefaultToleranceName;
        DefaultToleranceType tmpTolerance = null;
        foreach (DefaultToleranceType item in ReportProjectManager.DefaultToleranceTypes)
        {
            if (item.Name.Equals(tol))
            {
                tmpTolerance = item;
                break;
            }
        }
        if (tmpTolerance != null)
        {
            bool isRangeTolerance = tmpTolerance.DefaultKeyType == DefaultToleranceType.KeyType.Range;
            tmpTolerance.GetTolerance(value, precision, out minVal, out maxVal, isRangeTolerance);
            valueDefault = true;
        }
        else
        {
            valueDefault = false;
        }
    }

    /// <summary>
    /// Reports whether a default tolerance applies: true only when the value has neither a
    /// tolerance nor a fit and a default is found. An explicit tolerance or fit returns false.
    /// </summary>
    internal bool HasValueTolerance(string culture)
    {
        if (ValueTolerance.IsEmpty() && ValueFit.isEmpty)
        {
            bool valueDefault = false;
            double minVal = 0;
            double maxVal = 0;
            GetDefaultTolerance(ref culture, ref minVal, ref maxVal, ref valueDefault, Value, ValuePrecision, false);
            if (valueDefault)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The angle counterpart of HasValueTolerance: true only when the angle has neither a tolerance
    /// nor a fit and an angle default is found.
    /// </summary>
    internal bool HasAngleTolerance(string culture)
    {
        if (AngleTolerance.IsEmpty() && AngleFit.isEmpty)
        {
            bool valueDefault = false;
            double minVal = 0;
            double maxVal = 0;
            GetDefaultTolerance(ref culture, ref minVal, ref maxVal, ref valueDefault, AngleValue, AnglePrecision, true);
            if (valueDefault)
            {
                return true;
            }
        }
        return false;
    }

}
