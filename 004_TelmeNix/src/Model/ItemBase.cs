using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using TelmeNix.Definitions;
using TelmeNix.Drawing;

/// <summary>
/// The behaviour of a measurement: what was required of it (value, tolerance, symbol...), how it
/// is written to the template XML, shown in grids and reports, and edited. The plain ItemBase is
/// the behaviour of a measurement type with no requirement of its own.
/// </summary>
internal class ItemBase
{
    public ItemBase(int new_ID)
    {
        ID = new_ID;
        Name = string.Empty;
    }

    public int ID { get; set; }

    public string Name { get; set; }

    public virtual object Clone()
    {
        ItemBase clone = (ItemBase)MemberwiseClone();
        return clone;
    }

    internal virtual void Reset()
    {
        Name = string.Empty;
    }

    /// <summary>
    /// Adds the element the behaviour's options are written into (read back by ReadXml) and
    /// returns it.
    /// </summary>
    internal virtual XmlElement WriteXml(ref XmlDocument xmldoc, ref XmlElement xParent)
    {
        XmlElement options = xmldoc.CreateElement("TypeOptions");
        xParent.AppendChild(options);
        return options;
    }

    internal virtual void ReadXml(ref XmlNode xItems)
    {
    }

    internal virtual void FillGrid(ref DataGridView grid, string typeName)
    {
    }

    /// <summary>
    /// The requirement as shown in the template and the report, empty when there is none.
    /// </summary>
    internal virtual string BuildDisplayText(string typeName)
    {
        return string.Empty;
    }

    internal virtual string GetRangeText()
    {
        return string.Empty;
    }

    internal virtual string GetAdditionalText()
    {
        return string.Empty;
    }

    internal virtual void AddReportFields(string typeName, ref int row, ref SortedList<string, List<string>> values, ref SortedList<string, string[]> properties)
    {
    }

    internal virtual void ReadReportFields(string typeName, ref string tableText, ref string minText, ref string maxText,
        ref string defaultMinText, ref string defaultMaxText, ref string toleranceText, ref string valueFitText, ref string angleFitText)
    {
    }

    internal virtual Control CreateControl(List<string> list, string typeName, List<string> extra, bool readOnly, bool isChanged)
    {
        return null;
    }

    internal virtual Control CreateControlFor(List<string> list, string typeName, List<string> extra, ItemBase original, bool readOnly)
    {
        return null;
    }

    internal virtual void LoadFromDrawing(DrawingObject newObject)
    {
    }

    internal virtual void ParseFromText(string itemText, string plainText)
    {
    }

    /// <summary>
    /// Reads a requirement written as text: the first number is the value (its decimals give the
    /// precision), a fit such as "H7" or "H7/g6" follows it, and the tolerance is "+/- t",
    /// "+a/-b", "MIN" or "MAX" (the forms Tolerance2 prints). Parts that are missing are left as
    /// they were.
    /// </summary>
    internal void GetMeasurementFromText(string text, ref double value, ref Tolerance2 tolerance, ref int precision, ref TelmeNix_Definitions.Fit fit)
    {
        const string number = @"\d+(?:[.,]\d+)?";
        Match valueMatch = Regex.Match(text, @"[-+]?" + number);
        if (!valueMatch.Success)
        {
            return;
        }
        string valueText = valueMatch.Value.Replace(',', '.');
        value = double.Parse(valueText, CultureInfo.InvariantCulture);
        int dot = valueText.IndexOf('.');
        precision = dot < 0 ? 0 : valueText.Length - dot - 1;
        string rest = text.Substring(valueMatch.Index + valueMatch.Length);

        Match fitMatch = Regex.Match(rest, @"^\s*([A-Z]{1,2}\d{1,2})?(?:\s*/\s*([a-z]{1,2}\d{1,2}))?");
        if (fitMatch.Success && fitMatch.Value.Trim().Length > 0)
        {
            fit.isEmpty = false;
            fit.holeFit = fitMatch.Groups[1].Value;
            fit.shaftFit = fitMatch.Groups[2].Value;
            rest = rest.Substring(fitMatch.Length);
        }

        Match symmetric = Regex.Match(rest, @"(?:\+/-|±)\s*(" + number + ")");
        Match limits = Regex.Match(rest, @"([-+]" + number + @")\s*/\s*([-+]?" + number + ")");
        if (symmetric.Success)
        {
            double t = ParseNumber(symmetric.Groups[1].Value);
            tolerance.SetLimits(-t, t);
        }
        else if (limits.Success)
        {
            double a = ParseNumber(limits.Groups[1].Value);
            double b = ParseNumber(limits.Groups[2].Value);
            tolerance.SetLimits(Math.Min(a, b), Math.Max(a, b));
        }
        else if (rest.Contains("MIN"))
        {
            tolerance.SetToleranceType(MeasurmentFamilies.ToleranceType.Min);
        }
        else if (rest.Contains("MAX"))
        {
            tolerance.SetToleranceType(MeasurmentFamilies.ToleranceType.Max);
        }
    }

    private static double ParseNumber(string text)
    {
        return double.Parse(text.Replace(',', '.'), CultureInfo.InvariantCulture);
    }
}

/// <summary>
/// Behaviour of the default measurement type: a requirement with no value of its own.
/// </summary>
internal sealed class DefaultBehavior : ItemBase
{
    public DefaultBehavior(int mId)
        : base(mId)
    {
    }
}

/// <summary>
/// Behaviour of a datum: the datum letter taken from the drawing.
/// </summary>
internal sealed class DatumBehavior : ItemBase
{
    public DatumBehavior(int mId)
        : base(mId)
    {
        Datum = string.Empty;
    }

    public string Datum { get; set; }

    internal override void Reset()
    {
        base.Reset();
        Datum = string.Empty;
    }

    internal override XmlElement WriteXml(ref XmlDocument xmldoc, ref XmlElement xParent)
    {
        XmlElement options = base.WriteXml(ref xmldoc, ref xParent);
        XmlElement datum = xmldoc.CreateElement("Datum");
        datum.InnerText = Datum;
        options.AppendChild(datum);
        return options;
    }

    internal override void ReadXml(ref XmlNode xItems)
    {
        base.ReadXml(ref xItems);
        XmlNode datum = xItems == null ? null : xItems.SelectSingleNode("Datum");
        if (datum != null)
        {
            Datum = datum.InnerText;
        }
    }

    internal override void LoadFromDrawing(DrawingObject newObject)
    {
        DatumObject datum = newObject as DatumObject;
        Datum = datum == null ? newObject.Text.GetStringWithVal(string.Empty).Trim() : datum.GetDatum();
    }

    internal override string BuildDisplayText(string typeName)
    {
        return Datum;
    }

    internal override string GetRangeText()
    {
        return Datum;
    }

    internal override void FillGrid(ref DataGridView grid, string typeName)
    {
        grid.Rows.Add(new string[] { typeName, Datum });
        base.FillGrid(ref grid, typeName);
    }
}

/// <summary>
/// Behaviour of a geometric tolerance (feature control frame): its symbol, tolerance values and
/// datums, taken from the drawing.
/// </summary>
internal sealed class GeometricBehavior : ItemBase
{
    public GeometricBehavior(int mId)
        : base(mId)
    {
        Symbol = string.Empty;
        ToleranceValues = new double[0];
        Datums = new string[0];
    }

    public string Symbol { get; set; }

    public double[] ToleranceValues { get; set; }

    public string[] Datums { get; set; }

    /// <summary>
    /// True when the info control only shows the values (no pick buttons).
    /// </summary>
    public bool ValuesOnly { get; set; }

    /// <summary>
    /// Type rows of the info control: 0 the symbol, 1 the datums.
    /// </summary>
    public string GetTypeRow(int row)
    {
        return row == 0 ? Symbol : string.Join(" | ", Datums);
    }

    /// <summary>
    /// Value rows of the info control: the tolerance values in order, empty past the last and for
    /// a value the drawing does not give (NaN).
    /// </summary>
    public string GetValueRow(int row)
    {
        return row < ToleranceValues.Length && !double.IsNaN(ToleranceValues[row]) ? ToleranceValues[row].ToString(CultureInfo.InvariantCulture) : string.Empty;
    }

    public override object Clone()
    {
        GeometricBehavior clone = (GeometricBehavior)base.Clone();
        clone.ToleranceValues = (double[])ToleranceValues.Clone();
        clone.Datums = (string[])Datums.Clone();
        return clone;
    }

    internal override void Reset()
    {
        base.Reset();
        Symbol = string.Empty;
        ToleranceValues = new double[0];
        Datums = new string[0];
    }

    internal override XmlElement WriteXml(ref XmlDocument xmldoc, ref XmlElement xParent)
    {
        XmlElement options = base.WriteXml(ref xmldoc, ref xParent);
        XmlElement symbol = xmldoc.CreateElement("Symbol");
        symbol.InnerText = Symbol;
        options.AppendChild(symbol);
        foreach (double t in ToleranceValues)
        {
            XmlElement tol = xmldoc.CreateElement("Tolerance");
            tol.InnerText = t.ToString("R", CultureInfo.InvariantCulture);
            options.AppendChild(tol);
        }
        foreach (string d in Datums)
        {
            XmlElement datum = xmldoc.CreateElement("Datum");
            datum.InnerText = d;
            options.AppendChild(datum);
        }
        return options;
    }

    internal override void ReadXml(ref XmlNode xItems)
    {
        base.ReadXml(ref xItems);
        if (xItems == null)
        {
            return;
        }
        XmlNode symbol = xItems.SelectSingleNode("Symbol");
        Symbol = symbol == null ? string.Empty : symbol.InnerText;
        List<double> tolerances = new List<double>();
        foreach (XmlNode tol in xItems.SelectNodes("Tolerance"))
        {
            tolerances.Add(double.Parse(tol.InnerText, CultureInfo.InvariantCulture));
        }
        ToleranceValues = tolerances.ToArray();
        List<string> datums = new List<string>();
        foreach (XmlNode datum in xItems.SelectNodes("Datum"))
        {
            datums.Add(datum.InnerText);
        }
        Datums = datums.ToArray();
    }

    internal override void LoadFromDrawing(DrawingObject newObject)
    {
        GeometricDimension geometric = (GeometricDimension)newObject;
        Symbol = geometric.Symbol ?? string.Empty;
        ToleranceValues = geometric.ToleranceValues ?? new double[0];
        Datums = geometric.Datums ?? new string[0];
    }

    internal override string BuildDisplayText(string typeName)
    {
        List<string> parts = new List<string> { Symbol };
        foreach (double t in ToleranceValues)
        {
            if (!double.IsNaN(t))
                parts.Add(t.ToString(CultureInfo.InvariantCulture));
        }
        parts.AddRange(Datums);
        return string.Join(" | ", parts.FindAll(p => !string.IsNullOrEmpty(p)));
    }

    internal override string GetRangeText()
    {
        return BuildDisplayText(string.Empty);
    }

    internal override Control CreateControl(List<string> list, string typeName, List<string> extra, bool readOnly, bool isChanged)
    {
        ValuesOnly = readOnly;
        GeometricBehavior self = this;
        return new TelmeNix.Forms.InfoControls.GeometricInfoUserControl(ref self, isChanged, isChanged, isChanged, isChanged, isChanged);
    }
}

/// <summary>
/// Behaviour of a surface finish symbol: its code, taken from the drawing.
/// </summary>
internal sealed class SurfaceBehavior : ItemBase
{
    public SurfaceBehavior(int mId)
        : base(mId)
    {
        Code = string.Empty;
    }

    public string Code { get; set; }

    internal override void Reset()
    {
        base.Reset();
        Code = string.Empty;
    }

    internal override XmlElement WriteXml(ref XmlDocument xmldoc, ref XmlElement xParent)
    {
        XmlElement options = base.WriteXml(ref xmldoc, ref xParent);
        XmlElement code = xmldoc.CreateElement("Code");
        code.InnerText = Code;
        options.AppendChild(code);
        return options;
    }

    internal override void ReadXml(ref XmlNode xItems)
    {
        base.ReadXml(ref xItems);
        XmlNode code = xItems == null ? null : xItems.SelectSingleNode("Code");
        if (code != null)
        {
            Code = code.InnerText;
        }
    }

    internal override void LoadFromDrawing(DrawingObject newObject)
    {
        DrawingSurface surface = newObject as DrawingSurface;
        Code = surface == null ? string.Empty : surface.GetSurfaceCode();
    }

    /// <summary>
    /// The code behind the surface prefix that the report and change lists cut off; empty when
    /// the symbol has no code.
    /// </summary>
    internal override string BuildDisplayText(string typeName)
    {
        return Code.Length == 0 ? string.Empty : StringResolver.DecodeString(-1831799621) + Code;
    }

    internal override string GetRangeText()
    {
        return Code;
    }
}
