/*
 * Holds a numeric measurement with its decimal precision, an optional tolerance and an optional
 * hole/shaft fit, and carries them through XML storage, grid rows, display text, report fields and
 * editing controls. Several paths check whether neither a tolerance nor a fit is set, and if so
 * ask GetDefaultTolerance for limits from the unit's configured default tolerance; those limits
 * depend on the current Value and Precision. Controls built by CreateControl, CreateControlFor and
 * BuildControl are wired back through AttachHandlers. Edits in them then update Value, Precision
 * or Tolerance and raise an item-changed notice. Many overrides call the base implementation
 * first; FillGrid calls it last.
 */
using System.Xml;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Configuration;
using System.Text;
using System;
using System.Runtime.CompilerServices;
using System.Drawing.Design;
using System.Collections;
using System.Linq;
using System.Collections.Concurrent;
using System.Globalization;
using TelmeNix;
using TelmeNix.Data_objects;
using TelmeNix.Definitions;
using TelmeNix.Drawing;
using TelmeNix.Forms.InfoControls;
using TelmeNix.Tools;
using TelmeNix.Settings.Data_objects;
using ToleranceType = TelmeNix.Definitions.MeasurmentFamilies.ToleranceType;

sealed class DimensionBehavior : ItemBase
{
	/// <summary>
	/// Nominal value of the measurement. The constructor starts it at 0 and Reset sets it to -1.
	/// ReadXml leaves it unchanged when the value element is absent.
	/// </summary>
	public double Value;
	/// <summary>
	/// Number of decimals that GlobalFunctions.GetIntString uses for every value string shown or
	/// reported. Editing through a control recomputes it from Value.
	/// </summary>
	public int Precision;
    /// <summary>
    /// Read-only alias of Precision.
    /// </summary>
    public int ValuePrecision { get { return Precision; } }
	/// <summary>
	/// Starts marked empty. Its IsEmpty, together with Fit.isEmpty, decides whether the unit's
	/// default tolerance is looked up instead. LoadFromDrawing replaces this instance rather than
	/// updating it.
	/// </summary>
	public Tolerance2 Tolerance;
	/// <summary>
	/// Hole and shaft fit texts. While isEmpty is set, the fit is left out of display text, XML and
	/// grid rows.
	/// </summary>
	public TelmeNix_Definitions.Fit Fit;

    /// <summary>
    /// A new item starts with value 0, precision 0, and both tolerance and fit marked empty, so it
    /// carries no explicit tolerance until one is set.
    /// </summary>
    public DimensionBehavior(int id)
        : base(id)
    {
        Value = 0;
        Precision = 0;
        Tolerance = new Tolerance2();
        Tolerance.MarkEmpty();

        Fit.isEmpty = true;
    }

    public override object Clone()
    {
        // The ID goes through the constructor; of the base item's state, only the ID and Name are
        // set here.
        DimensionBehavior newMeasurment = new DimensionBehavior(ID);

        newMeasurment.Name = Name;
        newMeasurment.Value = Value;
        newMeasurment.Precision = Precision;
		
		// Fit is copied member by member, and the tolerance is copied through its Copy method.
		newMeasurment.Fit.isEmpty    = Fit.isEmpty;
		newMeasurment.Fit.holeFit    = Fit.holeFit;
		newMeasurment.Fit.shaftFit   = Fit.shaftFit;

        newMeasurment.Tolerance       = Tolerance.Copy();
        return newMeasurment;
    }

    internal override void Reset()
    {
        // Base state is reset first. Value then becomes -1, unlike the 0 set by the constructor,
        // and both tolerance and fit are cleared.
        base.Reset();
        Value = -1;
        Precision = 0;
        Tolerance.MarkEmpty();
        Fit.Reset();
    }

    internal override XmlElement WriteXml(ref XmlDocument document, ref XmlElement parentElement)
    {
        // The base writes the common item element and returns it. This item's children are
        // appended to it in the order value, precision, tolerance, fit; ReadXml finds each of them
        // with SelectSingleNode.
        XmlElement measurmentTag = base.WriteXml(ref document, ref parentElement);

        // Value

        XmlElement valueTag = document.CreateElement(StringResolver.DecodeString(-1831823562));
        // Invariant culture keeps the decimal point independent of the user's locale, matching the
        // invariant parse in ReadXml.
        valueTag.InnerText = Value.ToString(CultureInfo.InvariantCulture);
        measurmentTag.AppendChild(valueTag);

        // Precision
        XmlElement precisionTag = document.CreateElement(StringResolver.DecodeString(-1831807041));
        precisionTag.InnerText = Precision.ToString(CultureInfo.InvariantCulture);
        measurmentTag.AppendChild(precisionTag);

		// Tolerance
		if (!Tolerance.IsEmpty())
        {
            // The tolerance element is written only for a non-empty tolerance; when reading, its
            // absence marks the tolerance empty.
            XmlElement toleranceValue = document.CreateElement(StringResolver.DecodeString(-1831807062));

            XmlElement missingValue = document.CreateElement(StringResolver.DecodeString(-1831824570));
            // The flag child holds "True" or "False" from bool.ToString and is true only for a
            // Basic tolerance. ReadXml compares it with Boolean.TrueString.
            missingValue.InnerText = (Tolerance.GetToleranceType() == ToleranceType.Basic).ToString() + "";
            toleranceValue.AppendChild(missingValue);

            XmlElement min = document.CreateElement(StringResolver.DecodeString(-1831807398));
            // Regular limits are written as invariant-culture doubles. Other non-Basic types are
            // written through string concatenation instead. A Basic tolerance leaves the min
            // element with no text.
            if (Tolerance.GetToleranceType() == ToleranceType.Regular)
                min.InnerText = Convert.ToDouble(Tolerance.GetMinValue()).ToString(CultureInfo.InvariantCulture);
				else if (Tolerance.GetToleranceType() != ToleranceType.Basic)
				min.InnerText = Tolerance.GetMinValue() + "";
            toleranceValue.AppendChild(min);

            XmlElement max = document.CreateElement(StringResolver.DecodeString(-1831807415));
            // The max element follows the same rule as the min element.
            if (Tolerance.GetToleranceType() == ToleranceType.Regular)
                max.InnerText = Convert.ToDouble(Tolerance.GetMaxValue()).ToString(CultureInfo.InvariantCulture);
				else if (Tolerance.GetToleranceType() != ToleranceType.Basic)
				max.InnerText = Tolerance.GetMaxValue() + "";
            toleranceValue.AppendChild(max);

            measurmentTag.AppendChild(toleranceValue);
        }
        // Fit is written only when set, with hole and shaft as two children of one fit element.
        if (!Fit.isEmpty)
        {
            // Fit
            XmlElement fitTag           = document.CreateElement(StringResolver.DecodeString(-1831807364));
            XmlElement holeFit          = document.CreateElement(StringResolver.DecodeString(-1831807370));
            holeFit.InnerText           = Fit.holeFit;
            fitTag.AppendChild(holeFit);
            XmlElement shaftFit         = document.CreateElement(StringResolver.DecodeString(-1831807388));
            shaftFit.InnerText          = Fit.shaftFit;
            fitTag.AppendChild(shaftFit);

            measurmentTag.AppendChild(fitTag);
        }

        return (measurmentTag);

    }


    /// <summary>
    /// read the content of the given xml node and fill the measurment object
    /// </summary>
    /// <param name="xmlNode">xmlnode to read from</param>
    internal override void ReadXml(ref XmlNode xmlNode)
    {
        // General Tags

        base.ReadXml(ref xmlNode);

        // Value
        XmlNode valueNode = xmlNode.SelectSingleNode(StringResolver.DecodeString(-1831823562));

        // With no value element, Value keeps what it held, and text that fails to parse gives 0.
        // The styles allow signs, surrounding spaces and a decimal point, but not thousands
        // separators or an exponent, so such text also ends up as 0.
        if (valueNode != null)
        {
            try
            {
                Value                   = Double.Parse(valueNode.InnerText.Trim(),
                    NumberStyles.AllowLeadingWhite
                    | NumberStyles.AllowTrailingWhite
                    | NumberStyles.AllowLeadingSign
                    | NumberStyles.AllowTrailingSign
                    | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                Value                   = 0;
            }
        }

        // Precision
        XmlNode precisionNode = xmlNode.SelectSingleNode(StringResolver.DecodeString(-1831807041));
        
		// Precision is read after Value because a missing or unparsable precision falls back to
		// the decimal places of the Value just read. Int32.Parse here uses the current culture.
		if (precisionNode != null)
		{
			try 
			{ 
				Precision               = Int32.Parse(precisionNode.InnerText.Trim());
			}
			catch (Exception) 
			{
				Precision               = GlobalFunctions.GetDecimalPlaces(Value); 
			}
		}
		else
        Precision                       = GlobalFunctions.GetDecimalPlaces(Value);

      XmlNode toleranceValue            = xmlNode.SelectSingleNode(StringResolver.DecodeString(-1831807062));

        if (toleranceValue != null)
        {
            XmlNode mvNode                  = toleranceValue.SelectSingleNode(StringResolver.DecodeString(-1831824570));
            bool missing                    = false;
            if (mvNode != null)
            {
                // The comparison is exact and case-sensitive, so only "True", as bool.ToString
                // writes it, selects Basic; anything else goes on to read the limits.
                missing                     = mvNode.InnerText.Equals(Boolean.TrueString);
            }
            if (missing)
            {
							// A Basic tolerance carries no limits, so the min and max elements are
							// not read.
							Tolerance.SetToleranceType(ToleranceType.Basic);
            }
            else
            {
                XmlNode minNode             = toleranceValue.SelectSingleNode(StringResolver.DecodeString(-1831807398));
                XmlNode maxNode             = toleranceValue.SelectSingleNode(StringResolver.DecodeString(-1831807415));
                // Both limits are needed; if either one is missing, the tolerance is cleared.
                if (maxNode == null || minNode == null)
                {
                    Tolerance.MarkEmpty();
                }
                else
                {
                    Tolerance.SetFromXml(minNode, maxNode);
                }
            }
        }
        else
        {
            Tolerance.MarkEmpty();
        }

        // Fit
        XmlNode fitTag                = xmlNode.SelectSingleNode(StringResolver.DecodeString(-1831807364));
        
		// A fit element takes effect only when it has both children. If one child is missing, Fit
		// keeps whatever it held before this call; an absent fit element clears it.
		if (fitTag != null)
        {
            XmlNode holeTag             = fitTag.SelectSingleNode(StringResolver.DecodeString(-1831807370));
            XmlNode shaftTag            = fitTag.SelectSingleNode(StringResolver.DecodeString(-1831807388));

            if (holeTag != null && shaftTag != null)
            {
                Fit.holeFit             = holeTag.InnerText;
                Fit.shaftFit            = shaftTag.InnerText;

                Fit.isEmpty             = false;
            }
        }
        else
        {
            Fit.isEmpty                 = true;
        }
    }

    /// <summary>
    /// Adds this item's rows to the grid: the value first, then the fit when set, then the
    /// tolerance, and finally the base rows.
    /// </summary>
    internal override void FillGrid(ref System.Windows.Forms.DataGridView dataGridView, string measurmentUnitSymbol)
    {
        // formatting values
        double valueTolMin;
        double valueTolMax;
        bool custom                     = false;
        int numberOfLines;
        string[][] values;
        string toleranceString;
        int index;
        // Getting Parameter Object
        if (Tolerance.GetToleranceType() == ToleranceType.Regular)
        {
            // For a Regular tolerance, the limits come from the tolerance itself. When neither
            // tolerance nor fit is set, they come from the unit's default tolerance if one
            // matches, and custom records that a default was found.
            valueTolMin                 = (double)Tolerance.GetMinValue();
            valueTolMax                 = (double)Tolerance.GetMaxValue();

            if (Tolerance.IsEmpty() && Fit.isEmpty)
            {
                GetDefaultTolerance(ref measurmentUnitSymbol, ref valueTolMin, ref valueTolMax, ref custom);
            }

            // Sizing example: tolerance set and fit set gives 2 + 1 = 3 rows, while no tolerance,
            // no fit and no matching default gives 1 row. The array length must match the rows
            // filled below.
            numberOfLines           = !Tolerance.IsEmpty() || custom ? 2 : 1;

            // In this grid text the upper limit is placed before the lower one.
            toleranceString         = StringResolver.DecodeString(-1831807467) + valueTolMax
                                      + StringResolver.DecodeString(-1831825781) + valueTolMin + StringResolver.DecodeString(-1831818725);
        }
        else
        {
            // A non-Regular tolerance uses its own string form and always counts a tolerance row.
            numberOfLines           = 2;
            toleranceString         = Tolerance + "";
        }
        numberOfLines               += Fit.isEmpty ? 0 : 1;

        // Filling Grid
        values                      = new string[numberOfLines][];
        string valueString          = GlobalFunctions.GetIntString(Value, Precision);
        index                       = 0;
        values[index] = new[] { IGManager.Strings.GetString(StringResolver.DecodeString(-1831796938), IGManager.Culture), valueString };
        index++;
        if (!Fit.isEmpty)
        {
            values[index] = new[] { IGManager.Strings.GetString(StringResolver.DecodeString(-1831807475), IGManager.Culture), Fit + "" };
            index++;
        }
        // custom lets a default tolerance fill the tolerance row even though Tolerance itself is
        // empty.
        if (!Tolerance.IsEmpty() || custom) // Tolerance is used
        {
            values[index] = new[] { IGManager.Strings.GetString(StringResolver.DecodeString(-1831807436), IGManager.Culture), toleranceString };
            index++;
        }


        foreach (string[] row in values)
        {
            dataGridView.Rows.Add(row);
        }

        // Base rows are added after this item's rows.
        base.FillGrid(ref dataGridView, measurmentUnitSymbol);
    }

    /// <summary>
    /// Builds a one-line text: the value string, then the fit when set, then the tolerance part.
    /// </summary>
    internal override string BuildDisplayText(string measurmentUnitSymbol)
    {
        // formatting values
        string toleranceString      = "";
        if (Tolerance.GetToleranceType() == ToleranceType.Regular)
        {
            double valueTolMin      = (double)Tolerance.GetMinValue();
            double valueTolMax      = (double)Tolerance.GetMaxValue();
            bool custom             = false;

            // Getting Parameter Object
            if (Tolerance.IsEmpty() && Fit.isEmpty)
            {
                // The default lookup happens only when neither a tolerance nor a fit is set. When
                // a fit is present, an empty Regular tolerance adds no text.
                GetDefaultTolerance(ref measurmentUnitSymbol, ref valueTolMin, ref valueTolMax, ref custom);
            }

            if (!Tolerance.IsEmpty() || custom)
            {
                // The prefix and suffix texts are chosen by custom, one pair for a default
                // tolerance and another for an explicit one. Here the lower limit comes before the
                // upper one.
                toleranceString     += custom ? StringResolver.DecodeString(-1831807265) : StringResolver.DecodeString(-1831818656);

                toleranceString     = toleranceString
                                       + valueTolMin
                                       + StringResolver.DecodeString(-1831807274)
                                       + valueTolMax;

                toleranceString     += custom ? StringResolver.DecodeString(-1831807293) : StringResolver.DecodeString(-1831807288);
            }
        }
        else if (Tolerance.GetToleranceType() != ToleranceType.Basic)
        {
            // Types other than Regular and Basic append their own string form after the separator;
            // Basic adds no tolerance text.
            toleranceString             = StringResolver.DecodeString(-1831813608) + Tolerance;
        }

        string valueString              = GlobalFunctions.GetIntString(Value, Precision);
        if (!Fit.isEmpty)
        {
            // The fit uses the same separator as the tolerance, and the report's combined texts
            // reuse it too.
            valueString                 = valueString + StringResolver.DecodeString(-1831813608) + Fit;
        }

        valueString                     += toleranceString;
        return valueString;
    }

    /// <summary>
    /// Adds the base report fields first, then the value string. After that it adds either the
    /// tolerance fields for a given tolerance or fit, or fields filled from the unit's default
    /// tolerance.
    /// </summary>
    internal override void AddReportFields(string measurmentUnitSymbol, ref int order, ref SortedList<string, List<string>> calculations, ref SortedList<string, string[]> values)
    {
        base.AddReportFields(measurmentUnitSymbol, ref order, ref calculations, ref values);
        string numbersInString      = GlobalFunctions.GetIntString(Value, Precision);

        // filling general
        ReportTemplate.AddExcelFieldRows(order, numbersInString, StringResolver.DecodeString(-1831823562), ref values, ref calculations);
        
        // tolerance or fit is given
        if (!Tolerance.IsEmpty() || !Fit.isEmpty)
        {
            string tolerance        = "";
            string tolMin           = "";
            string tolMax           = "";
            string tolMinAbs        = "";
            string tolMaxAbs        = "";
            string toleranceString  = "";
            // Regular gives min, max and range strings only for a non-empty tolerance, so an item
            // with just a fit reports them as empty.
            if (Tolerance.GetToleranceType() == ToleranceType.Regular)
            {
                tolerance           = Tolerance.IsEmpty() ? "" : Tolerance.GetMinValue() + StringResolver.DecodeString(-1831807274) + Tolerance.GetMaxValue();
                tolMin              = Tolerance.IsEmpty() ? "" : Tolerance.GetMinValue() + "";
                tolMax              = Tolerance.IsEmpty() ? "" : Tolerance.GetMaxValue() + "";

                toleranceString     = Tolerance.IsEmpty() ? "" : (StringResolver.DecodeString(-1831807238) + tolerance + StringResolver.DecodeString(-1831807288));
                tolMinAbs           = Tolerance.IsEmpty() ? "" : (StringResolver.DecodeString(-1831807238) + tolMin + StringResolver.DecodeString(-1831807288));
                tolMaxAbs           = Tolerance.IsEmpty() ? "" : (StringResolver.DecodeString(-1831807238) + tolMax + StringResolver.DecodeString(-1831807288));
            }
            else if (Tolerance.GetToleranceType() == ToleranceType.Min)
            {
                // Min and Max types fill only their own side; the other side stays empty.
                tolerance           += Tolerance.GetMinValue();
                tolMin              += Tolerance.GetMinValue();
                toleranceString     = tolerance;
                tolMinAbs           = tolMin;
            }
            else if (Tolerance.GetToleranceType() == ToleranceType.Max)
            {
                tolerance           += Tolerance.GetMaxValue();
                tolMax              += Tolerance.GetMaxValue();
                toleranceString     = tolerance;
                tolMaxAbs           = tolMax;
            }
            else
            {
                // Any remaining type reports a fixed text and no limits.
                tolerance           += StringResolver.DecodeString(-1831824604);
                toleranceString     = tolerance;
            }

            string fitString        = Fit.isEmpty ? "" : StringResolver.DecodeString(-1831813608) + Fit;

            ReportTemplate.AddExcelFieldRows(order, tolMin, StringResolver.DecodeString(-1831807251), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, tolMax, StringResolver.DecodeString(-1831807333), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, tolMinAbs, StringResolver.DecodeString(-1831828725), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, tolMaxAbs, StringResolver.DecodeString(-1831828679), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, tolMin, StringResolver.DecodeString(-1831807359), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, tolMax, StringResolver.DecodeString(-1831807322), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, toleranceString, StringResolver.DecodeString(-1831807062), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, tolerance, StringResolver.DecodeString(-1831808697), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, numbersInString + fitString + StringResolver.DecodeString(-1831813608) + toleranceString, StringResolver.DecodeString(-1831799640), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, numbersInString + fitString + StringResolver.DecodeString(-1831813608) + tolerance + StringResolver.DecodeString(-1831813608), StringResolver.DecodeString(-1831798960), ref values, ref calculations);

            // Absolute limits are Value plus the Regular offsets: Value 10 with limits -0.1 and
            // 0.2 gives 9.9 and 10.2. Other types report Value itself for both limits.
            double tolMinValue      = Value + (Tolerance.GetToleranceType() == ToleranceType.Regular ? (double)Tolerance.GetMinValue() : 0);
            double tolMaxValue      = Value + (Tolerance.GetToleranceType() == ToleranceType.Regular ? (double)Tolerance.GetMaxValue() : 0);
            ReportTemplate.AddExcelFieldRows(order, tolMinValue + "", StringResolver.DecodeString(-1831799023), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, tolMaxValue + "", StringResolver.DecodeString(-1831799039), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, tolMinValue + "", StringResolver.DecodeString(-1831798991), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, tolMaxValue + "", StringResolver.DecodeString(-1831798821), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, numbersInString ?? "", StringResolver.DecodeString(-1831798787), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, numbersInString ?? "", StringResolver.DecodeString(-1831798812), ref values, ref calculations);
        }
        else // default tolerance is used
        {
            // With neither tolerance nor fit, the default tolerance is looked up. If none matches,
            // both limits stay 0 and are still written.
            bool custom             = false;

            double valueTolMin      = 0;
            double valueTolMax      = 0;

            // Getting Parameter Object
            GetDefaultTolerance(ref measurmentUnitSymbol, ref valueTolMin, ref valueTolMax, ref custom);

            string fitString        = Fit.isEmpty ? "" : StringResolver.DecodeString(-1831813608) + Fit;

            ReportTemplate.AddExcelFieldRows(order, valueTolMin + "", StringResolver.DecodeString(-1831828689), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, valueTolMax + "", StringResolver.DecodeString(-1831828518), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, StringResolver.DecodeString(-1831808657) + valueTolMin + StringResolver.DecodeString(-1831807293), StringResolver.DecodeString(-1831828725), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, StringResolver.DecodeString(-1831808657) + valueTolMax + StringResolver.DecodeString(-1831807293), StringResolver.DecodeString(-1831828679), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, valueTolMin + "", StringResolver.DecodeString(-1831807359), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, valueTolMax + "", StringResolver.DecodeString(-1831807322), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, StringResolver.DecodeString(-1831808657) + valueTolMin + StringResolver.DecodeString(-1831807274) + valueTolMax + StringResolver.DecodeString(-1831807293), StringResolver.DecodeString(-1831807062), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, valueTolMin + StringResolver.DecodeString(-1831807274) + valueTolMax, StringResolver.DecodeString(-1831808666), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, numbersInString + fitString + StringResolver.DecodeString(-1831808753) + valueTolMin + StringResolver.DecodeString(-1831807274) + valueTolMax + StringResolver.DecodeString(-1831807293), StringResolver.DecodeString(-1831799640), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, numbersInString + fitString + StringResolver.DecodeString(-1831813608) + valueTolMin + StringResolver.DecodeString(-1831807274) + valueTolMax + StringResolver.DecodeString(-1831813608), StringResolver.DecodeString(-1831798928), ref values, ref calculations);

            // Same absolute-limit rule as above, using the default offsets: Value 10 with a
            // default of -0.1 and 0.2 gives 9.9 and 10.2.
            double tolMinValue      = Value + valueTolMin;
            double tolMaxValue      = Value + valueTolMax;
            ReportTemplate.AddExcelFieldRows(order, tolMinValue + "", StringResolver.DecodeString(-1831799023), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, tolMaxValue + "", StringResolver.DecodeString(-1831799039), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, numbersInString ?? "", StringResolver.DecodeString(-1831798991), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, numbersInString ?? "", StringResolver.DecodeString(-1831798821), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, tolMinValue + "", StringResolver.DecodeString(-1831798787), ref values, ref calculations);
            ReportTemplate.AddExcelFieldRows(order, tolMaxValue + "", StringResolver.DecodeString(-1831798812), ref values, ref calculations);
        }
    }

    /// <summary>
    /// Fills the ref strings used for reading reports. general and fit are always set. min and max
    /// come from an explicit non-Basic tolerance. The absolute-limit strings come from the default
    /// tolerance when neither tolerance nor fit is set.
    /// </summary>
    internal override void ReadReportFields(string measurmentUnitIdentification, ref string general, ref string min, ref string max, ref string tolMinAbs, ref string tolMaxAbs, ref string toleranceType, ref string fit, ref string custom)
    {
        base.ReadReportFields(measurmentUnitIdentification, ref general, ref min, ref max, ref tolMinAbs, ref tolMaxAbs, ref toleranceType, ref fit, ref custom);

        general     = GlobalFunctions.GetIntString(Value, Precision);
        fit         = Fit + "";

        if (!Tolerance.IsEmpty() || !Fit.isEmpty)
        {
            if (Tolerance.GetToleranceType() != ToleranceType.Basic)
            {
                min     = Tolerance.GetMinValue() + "";
                max     = Tolerance.GetMaxValue() + "";
            }
        }
        else
        {
            // custom1 is a local flag because the parameter name custom is already taken;
            // toleranceType and custom are not set by this override.
            bool custom1 = false;
            double valueTolMin = 0;
            double valueTolMax = 0;

            // Getting Parameter Object
            GetDefaultTolerance(ref measurmentUnitIdentification, ref valueTolMin, ref valueTolMax, ref custom1);
            // When no default tolerance matches, both strings are "0".
            tolMinAbs   = valueTolMin + "";
            tolMaxAbs   = valueTolMax + "";
        }
    }

    internal override string GetRangeText()
    {
        // Only the value string, at the stored precision.
        return GlobalFunctions.GetIntString(Value, Precision);
    }

    internal override Control CreateControl(List<string> toleranceMeasurmentNames, string measurmentUnitSymbol, List<string> decimalNumers, bool readOnly, bool autoCompleteAvailable)
    {
        // A non-null decimalNumers list switches to BuildControl, which skips the
        // default-tolerance lookup and has no item to compare with.
        if (decimalNumers != null)
        {
            return BuildControl(decimalNumers, null, readOnly);
        }

        // Getting Parameter Object
        double valueTolMin = 0;
        double valueTolMax = 0;

        // With neither tolerance nor fit, the control starts from the default limits, or from 0
        // and 0 when no default matches. A set non-Regular tolerance also starts at 0 and 0.
        if (Tolerance.IsEmpty() && Fit.isEmpty)
        {
            bool custom             = false;
            GetDefaultTolerance(ref measurmentUnitSymbol, ref valueTolMin, ref valueTolMax, ref custom);
            if (!custom)
            {
                valueTolMin = 0;
                valueTolMax = 0;
            }
        }
        else if (Tolerance.GetToleranceType() == ToleranceType.Regular)
        {
            valueTolMin         = (double)Tolerance.GetMinValue();
            valueTolMax         = (double)Tolerance.GetMaxValue();
        }

        // With no item to compare, all five flags take autoCompleteAvailable.
        NumericReqControl textBox = new NumericReqControl(Value, Precision, valueTolMin, valueTolMax, Fit + "", Tolerance.GetToleranceType(), autoCompleteAvailable, autoCompleteAvailable, autoCompleteAvailable, autoCompleteAvailable, autoCompleteAvailable);
        // Handlers tie the control back to this item, so its edits update this instance; locking
        // for read-only happens afterwards.
        AttachHandlers(ref textBox);
        if (readOnly)
            textBox.LockInputs();

        return textBox;
    }

    /// <summary>
    /// Computes the same limits as CreateControl, but the flags come from comparing with
    /// measurmentToDuplicate. CompareWith calls GetType on that argument, so it must not be null on
    /// this path.
    /// </summary>
    internal override Control CreateControlFor(List<string> toleranceMeasurmentNames, string measurmentUnitSymbol, List<string> decimalNumers, ItemBase measurmentToDuplicate, bool readOnly)
    {
        if (decimalNumers != null)
        {
            return BuildControl(decimalNumers, measurmentToDuplicate, readOnly);
        }

        // Getting Parameter Object
        double valueTolMin = 0;
        double valueTolMax = 0;

        if (Tolerance.IsEmpty() && Fit.isEmpty)
        {
            bool custom = false;
            GetDefaultTolerance(ref measurmentUnitSymbol, ref valueTolMin, ref valueTolMax, ref custom);
            if (!custom)
            {
                valueTolMin = 0;
                valueTolMax = 0;
            }
        }
        else if (Tolerance.GetToleranceType() == ToleranceType.Regular)
        {
            valueTolMin = (double)Tolerance.GetMinValue();
            valueTolMax = (double)Tolerance.GetMaxValue();
        }

        // Setting parameter object if measurment to copy is given 
        bool decDif;
        bool minDif;
        bool maxDif;
        bool toleDif;
        bool fitDif;

        CompareWith(measurmentToDuplicate, out decDif, out minDif, out maxDif, out toleDif, out fitDif);

        NumericReqControl textBox = new NumericReqControl(Value, Precision, valueTolMin, valueTolMax, Fit + "", Tolerance.GetToleranceType(), decDif, minDif, maxDif, toleDif, fitDif);
        AttachHandlers(ref textBox);
        if (readOnly)
            textBox.LockInputs();

        return textBox;
    }

    /// <summary>
    /// Limits come only from a Regular tolerance, with no default lookup. The difference flags stay
    /// false unless an item to compare with is given.
    /// </summary>
    internal Control BuildControl(List<string> decimalNumers,
        ItemBase measurmentToDuplicate,
        bool readOnly)
    {
        double valueTolMin          = Tolerance.GetToleranceType() != ToleranceType.Regular ? 0 : (double)Tolerance.GetMinValue();
        double valueTolMax          = Tolerance.GetToleranceType() != ToleranceType.Regular ? 0 : (double)Tolerance.GetMaxValue();

        bool valuePrecisionDif      = false;
        bool minDif                 = false;
        bool maxDif                 = false;
        bool toleranceDif           = false;
        bool fitDif                 = false;

        if (measurmentToDuplicate != null)
        {
            CompareWith(measurmentToDuplicate, out valuePrecisionDif, out minDif, out maxDif, out toleranceDif, out fitDif);
        }


        NumericReqControl textBox = new NumericReqControl(
            Value, Precision,
            valueTolMin, valueTolMax,
            decimalNumers,
            Fit + "",
            Tolerance.GetToleranceType(),
            valuePrecisionDif,
            minDif, maxDif , toleranceDif,
            fitDif);
        AttachHandlers(ref textBox);
        if (readOnly)
            textBox.LockInputs();

        return textBox;
    }

    /// <summary>
    /// Sets each flag true where this item differs from measurmentToDuplicate, and an item of
    /// another type differs in everything. The outs are positional: the fourth reports the fit
    /// comparison and the fifth the tolerance comparison.
    /// </summary>
    private void CompareWith(ItemBase measurmentToDuplicate, out bool decDif, out bool minDif, out bool maxDif, out bool fitDif, out bool toleDif)
    {
        if (!this.GetType().Equals(measurmentToDuplicate.GetType()))
        {
            decDif          = true;
            minDif          = true;
            maxDif          = true;
            fitDif          = true;
            toleDif         = true;

            return;
        }

        DimensionBehavior other    = (DimensionBehavior)measurmentToDuplicate;

        // Value and precision share one flag. Two NaN values count as equal even though NaN != NaN
        // is true. For example, 5.0 at precision 1 against 5.0 at precision 2 differs.
        decDif = (other.Value != Value || other.Precision != Precision) && !(double.IsNaN(other.Value) && double.IsNaN(Value));
        // Fit differs when only one side has a fit, or when the hole or shaft text differs.
        if ((Fit.isEmpty && other.Fit.isEmpty))
        {
            fitDif  = false;
        }
        else if ((!Fit.isEmpty && !other.Fit.isEmpty))
        {
            fitDif  = !Fit.holeFit.Equals(other.Fit.holeFit) || !Fit.shaftFit.Equals(other.Fit.shaftFit);
        }
        else
        {
            fitDif = true;
        }
        // When both tolerances are empty, no tolerance flag is set.
        if (other.Tolerance.IsEmpty() && Tolerance.IsEmpty())
        {
            minDif  = false;
            maxDif  = false;
            toleDif = false;
            return;
        }
        
        else if (!other.Tolerance.IsEmpty() && !Tolerance.IsEmpty())
        {
            toleDif = false;
            // Different tolerance types flag min, max and tolerance together.
            if (other.Tolerance.GetToleranceType() != Tolerance.GetToleranceType())
            {
                minDif  = true;
                maxDif  = true;
                toleDif = true;
                return;
            }
            
            else if (Tolerance.GetToleranceType() == ToleranceType.Regular)
            {
                // Regular limits are compared with Equals, again treating two NaN limits as equal.
                minDif  = !other.Tolerance.GetMinValue().Equals(Tolerance.GetMinValue()) && !(double.IsNaN((double)other.Tolerance.GetMinValue()) && double.IsNaN((double)Tolerance.GetMinValue()));
                maxDif  = !other.Tolerance.GetMaxValue().Equals(Tolerance.GetMaxValue()) && !(double.IsNaN((double)other.Tolerance.GetMaxValue()) && double.IsNaN((double)Tolerance.GetMaxValue()));
            }
            else
            {
                // For the same non-Regular type, the limits are not compared and nothing is
                // flagged.
                minDif  = false;
                maxDif  = false;
                return;
            }
        }
        
        else
        {
            // Only one side has a tolerance, so every tolerance flag is set.
            minDif  = true;
            maxDif  = true;
            toleDif = true;
            return;
        }
       
    }

    private void GetDefaultTolerance(ref string measurmentUnitSymbol, ref double minTolerance, ref double maxTolerance, ref bool custom)
    {
        // Finds the unit's definition by its symbol, then the first default tolerance type whose
        // name exactly equals the definition's default tolerance name.
        MeasurmentDefinitionObject measurmentDefinition     = RtfHelpers.FindMeasurementDefinition(ref ReportProjectManager.MeasurementDefinitions, ref measurmentUnitSymbol);

        string defaultToleranceName             = measurmentDefinition.DefaultToleranceName;
        DefaultToleranceType customTolerance    = null;


        foreach (DefaultToleranceType defaultTolerance in ReportProjectManager.DefaultToleranceTypes)
        {
            if (defaultTolerance.Name.Equals(defaultToleranceName))
            {
                customTolerance = defaultTolerance;
                break;
            }
            
        }

        // When a match is found, the limits are computed from the current Value and Precision, as
        // a range when its key type is Range, and custom becomes true. Otherwise minTolerance and
        // maxTolerance keep the caller's values, which is why callers preset them.
        if (customTolerance != null)
        {
            bool range = customTolerance.DefaultKeyType == DefaultToleranceType.KeyType.Range;
            customTolerance.GetTolerance(Value, Precision, out minTolerance, out maxTolerance, range);
            custom = true;
        }
        else
            custom = false;

    }

    private void AttachHandlers(ref NumericReqControl numericReqControl)
    {
        numericReqControl.ValueChanged += new EventHandler(OnValueChanged);
        numericReqControl.RangeChanged += new EventHandler(OnRangeChanged);
    }

    /// <summary>
    /// A range edit stores the control's limits and marks the tolerance non-empty. From then on,
    /// the paths that check IsEmpty no longer use the default tolerance for this item.
    /// </summary>
    private void OnRangeChanged(object sender, EventArgs e)
    {
        double valueTolMax = ((NumericReqControl)sender).MaxValueTolerance;
        double valueTolMin = ((NumericReqControl)sender).MinValueTolerance;

        Tolerance.SetLimits(valueTolMin, valueTolMax);
        Tolerance.SetEmpty(false);

        IGManager.RaiseItemChanged(this, new KeyValuePair<int, int>(ID, 1));
    }

    private void OnValueChanged(object sender, EventArgs e)
    {
       
        // Precision is recomputed from the new Value's decimal places, replacing any precision
        // read or loaded earlier.
        Value                = ((NumericReqControl)sender).Value;
        Precision            = GlobalFunctions.GetDecimalPlaces(Value);
        IGManager.RaiseItemChanged(this, new KeyValuePair<int, int>(ID, 1));
    }

	internal override void LoadFromDrawing(DrawingObject drawingObject)
	{
		// The drawing object is cast to NumericDimension, so any other kind of object throws
		// InvalidCastException.
		NumericDimension numericDimension = (NumericDimension)drawingObject; 
		
		// Double.Equals, unlike ==, treats NaN as equal to NaN, so a NaN value is caught here.
		if (numericDimension.Value.Equals(Double.NaN))
			throw new InvalidValueException();

		Value 							= numericDimension.Value;
		Precision 						= numericDimension.ValuePrecision;
		// A fresh Tolerance2 replaces the old instance and starts empty; it is filled only when
		// the drawing's tolerance is set.
		Tolerance						= new Tolerance2();
		Tolerance.MarkEmpty();
		
		if (!numericDimension.Value_Tolerance.isEmpty)
		{
			Tolerance.SetFromTolerance(numericDimension.Value_Tolerance);
		}

		// Fit is rebuilt from the drawing's fit, including its empty flag.
		Fit = new TelmeNix_Definitions.Fit() 
		{
			isEmpty = numericDimension.Fit.isEmpty, 
			holeFit = numericDimension.Fit.holeFit, 
			shaftFit = numericDimension.Fit.shaftFit
		};
	}

    internal override void ParseFromText(string dataFileName, string reportPath)
    {
        base.ParseFromText(dataFileName, reportPath);

        // After the base parse, the value, tolerance, precision and fit fields are filled by
        // reference from the same data file.
        GetMeasurementFromText(dataFileName, ref Value, ref Tolerance, ref Precision, ref Fit);
    }

    /// <summary>
    /// With neither tolerance nor fit, returns the default limits as decimals with type Regular, or
    /// 0 and 0 when no default matches. Otherwise returns the tolerance's own type, with limits
    /// only for Regular and 0 and 0 for the rest.
    /// </summary>
    internal void GetValueTolerance(string measurmentUnitSymbol, out decimal TolMin, out decimal TolMax, out ToleranceType type)
    {
        type        = ToleranceType.Regular;
        TolMin      = 0;
        TolMax      = 0;
        // Getting Parameter Object
        if (Tolerance.IsEmpty() && Fit.isEmpty)
        {
            bool custom                 = false;
            double valueTolMin          = 0;
            double valueTolMax          = 0;
            GetDefaultTolerance(ref measurmentUnitSymbol, ref valueTolMin, ref valueTolMax, ref custom);
            if (custom)
            {
                TolMin                  = Convert.ToDecimal(valueTolMin);
                TolMax                  = Convert.ToDecimal(valueTolMax);
            }

            return;
        }
        
        type                        = Tolerance.GetToleranceType();
        if (Tolerance.GetToleranceType() == ToleranceType.Regular)
        {
            TolMin                  = Convert.ToDecimal((double)Tolerance.GetMinValue());
            TolMax                  = Convert.ToDecimal((double)Tolerance.GetMaxValue());
        }
    }

    /// <summary>
    /// True only when there is no tolerance, no fit, and a matching default tolerance, so an
    /// explicit tolerance gives false. The argument is handed to the lookup as the unit symbol.
    /// </summary>
    internal bool HasValueTolerance(string measurmentName)
    {
        if (Tolerance.IsEmpty() && Fit.isEmpty)
        {
            bool custom                 = false;
            double valueTolMin          = 0;
            double valueTolMax          = 0;
            GetDefaultTolerance(ref measurmentName, ref valueTolMin, ref valueTolMax, ref custom);
            if (custom)
            {
                return true;
            }

        }
        return false;
    }
}
