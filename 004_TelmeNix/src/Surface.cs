using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using static TelmeNix.Definitions.MeasurmentFamilies;
using TelmeNix.Drawing;

#region drawing tolerance
/// <summary>
/// Tolerance value. When empty it holds limits of 0 and the Regular type, so ToString returns an
/// empty string.
/// </summary>
internal struct Tolerance2
{
    #region For Object uses
    private bool _empty;
    private ToleranceType _type;
    private double _min;
    private double _max;
    #endregion

    #region An Object implementation
    /// <summary>
    /// Check if data is enmpty
    /// </summary>
    /// <returns>Status true if empty</returns>
    public bool IsEmpty()
    {
        return _empty;
    }

    /// <summary>
    /// Set data to be empty 
    /// </summary>
    /// <param name="set">Status</param>
    public void SetEmpty(bool set)
    {
        // Emptying resets the limits to 0 and the type to Regular. Clearing the flag keeps the
        // current values.
        if (set)
            SetLimits(0, 0);
        // SetLimits clears _empty, so the flag must be set after it.
        _empty = set;
    }

    /// <summary>
    /// Get min tolerance
    /// </summary>
    /// <returns>Object representing min tolerance.
    /// In case type is basic - string.empty</returns>
    public object GetMinValue()
    {
        switch (_type)
        {
            case ToleranceType.Regular:
                return _min;

            case ToleranceType.Min:
                return "MIN";
        }
        return string.Empty;
    }

    /// <summary>
    /// Get Max tolerance
    /// </summary>
    /// <returns>Object representing max tolerance.
    /// In case type is basic - string.empty</returns>
    public object GetMaxValue()
    {
        switch (_type)
        {
            case ToleranceType.Regular:
                return _max;
            case ToleranceType.Max:
                return "MAX";
        }
        return string.Empty;
    }

    /// <summary>
    /// Get Tolerance Type
    /// </summary>
    /// <returns>Tolerance type</returns>
    public ToleranceType GetToleranceType()
    {
        return _type;
    }

    /// <summary>
    /// Set regular tolerances
    /// </summary>
    /// <param name="min">Min tolerance</param>
    /// <param name="max">Max tolerance</param>
    public void SetLimits(double min, double max)
    {
        _empty = false;
        _type = ToleranceType.Regular;
        _min = min;
        _max = max;
    }

    /// <summary>
    /// Set type tolerance
    /// </summary>
    /// <param name="type"></param>
    public void SetToleranceType(ToleranceType type)
    {
        _empty = false;
        _type = type;
        // Only the Regular type uses the limits, so other types keep them at 0.
        _min = _max = 0;
    }

    /// <summary>
    /// Get a string represents tolerance
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
        if (_empty)
            return string.Empty;

        switch (_type)
        {
            case ToleranceType.Regular:
                // Equal opposite limits are printed in symmetric form, for example min -0.1 and
                // max 0.1 give "+/- 0.1". Other limits print max over min, for example max 0.2 and
                // min -0.1 give "+0.2/-0.1".
                if ((_min == _max) && (_max == 0))
                    return "+/- 0";
                if (_min == -_max)
                    return "+/- " + Math.Abs(_min);
                return (_max > 0 ? "+" + _max : "" + _max) + "/" + (_min > 0 ? "+" + _min : "" + _min);
            case ToleranceType.Basic:
                return string.Empty;
            case ToleranceType.Min:
                return "MIN";
            // Any type not listed above, including Max, prints "MAX".
            default:
                return "MAX";
        }
    }

    internal void MarkEmpty()
    {
        _empty = true;
        _min = _max = 0;
        _type = ToleranceType.Regular;
    }

    internal Tolerance2 Copy()
    {
        Tolerance2 t = new Tolerance2();
        t._empty = _empty;
        t._max = _max;
        t._min = _min;
        t._type = _type;
        return t;
    }

    internal void SetFromTolerance(DrawingObject.Tolerance tolerance)
    {
        this._empty = tolerance.isEmpty;
        this._type = tolerance.type;
        // For the Min and Max types the current limits are kept unchanged.
        if (tolerance.type == ToleranceType.Regular)
        {
            this._min = (double)tolerance.min;
            this._max = (double)tolerance.max;
        }
        else
        {
            if (tolerance.type == ToleranceType.Basic)
            {
                this._min = 0;
                this._max = 0;
            }
        }
    }

    internal void SetFromXmlFlags(XmlNode Empty, XmlNode isBasicType, XmlNode tMax, XmlNode tMin)
    {
        // The value starts as empty, so any early return leaves an empty tolerance.
        MarkEmpty();

        if (Empty != null && Empty.InnerText.Equals(bool.TrueString))
            return;

        if (isBasicType != null && isBasicType.InnerText.Equals(bool.TrueString))
        {
            SetToleranceType(ToleranceType.Basic);
            return;
        }

        SetFromXml(tMax, tMin);
    }

    internal void SetFromXml(XmlNode tMax, XmlNode tMin)
    {
        if (tMax != null && tMin != null)
        {

            // "MIN" is expected in the tMax node and "MAX" in the tMin node, and the numbers are
            // read with the tMax text as min and the tMin text as max. This crossing is part of
            // the stored format.
            if (tMax.InnerText.Equals("MIN"))
            {
                SetToleranceType(ToleranceType.Min);
            }
            else
                if (tMin.InnerText.Equals("MAX"))
                {
                    SetToleranceType(ToleranceType.Max);
                }
                else
                {
                    try
                    {
                        // Invariant culture keeps "." as the decimal point whatever the machine's
                        // culture. Exponents and thousands separators are not accepted.
                        double min = double.Parse(tMax.InnerText.Trim(),
                                                    NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint,
                                                    System.Globalization.CultureInfo.InvariantCulture);
                        double max = double.Parse(tMin.InnerText.Trim(),
                                                       NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint,
                                                       System.Globalization.CultureInfo.InvariantCulture);
                        SetLimits(min, max);
                    }
                    catch (Exception Ex)
                    {
                        // Any number that fails to parse makes the whole tolerance empty.
                        MarkEmpty();
                    }
                }
        }
    }
    #endregion
}
#endregion
#region drawing RTF_Text
/// <summary>
/// Rich text box that renders a character range of its content onto a Graphics device through the
/// Win32 rich edit control.
/// </summary>
internal sealed class FormatRangeRichTextBox : RichTextBox
{
    /// <summary>
    /// The structure defines the range of the text in the box the user try to reach
    /// </summary>
    private struct CharRange
    {
        public int cpMin;         //First character of range (0 for start of doc)
        public int cpMax;         //Last character of range (-1 for end of doc)
    };

    /// <summary>
    /// The structure describes the field data and the drawing objects 
    /// </summary>
    private struct FormatRangeData
    {
        public IntPtr hdc;            //HDC to render to
        public IntPtr hdcTarget;      //Target Device HDC for wysiwyg
        public TwipsRect rcPage;
        public TwipsRect rc;
        public CharRange chrg;        //Range of text
    };

    /// <summary>
    /// The structure defines the dimentions of the current chosen text
    /// </summary>
    private struct TwipsRect
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    };

    /// <summary>
    /// Transfer data to the text box control
    /// </summary>
    /// <param name="hWnd">Text box handle</param>
    /// <param name="Msg"></param>
    /// <param name="wParam">Number of box to refresh</param>
    /// <param name="lParam">Data</param>
    /// <returns>Pointer to result data</returns>
    /// <remarks>RTF Definitions can be found at www.microsoft.com </remarks>
    [DllImport("USER32.dll", EntryPoint = "SendMessage")]
    private static extern IntPtr SendMessage(IntPtr hWnd, Int32 Msg, IntPtr wParam, IntPtr lParam);

    public FormatRangeRichTextBox()
    {
    }

    /// <summary>
    /// Transfers a string containing test to rich text data gathering the format and controlors within.
    /// </summary>
    /// <param name="START_INDEX">Text sequanial start index</param>
    /// <param name="END_INDEX">Text sequanial end index</param>
    /// <param name="textBox">Target rich text box</param>
    /// <param name="cliptBoundary">Testing boundery</param>
    /// <param name="graphix">The graphics to measure the string extents</param>
    /// <returns>Pointer to result data</returns>
    /// <remarks>Rich text format definitions can be found at www.microsoft.com </remarks>
    public int PrintRange(int START_INDEX, int END_INDEX, Rectangle textBox, Rectangle cliptBoundary, Graphics graphix)
    {
        TwipsRect recPage;
        // Pixels are converted to twips at 1440 twips per inch and 100 pixels per inch, so 14.4
        // twips per pixel: a left of 100 gives 1440.
        recPage.left = (int)(textBox.Left * 14.4);
        recPage.right = (int)(textBox.Right * 14.4);
        recPage.top = (int)(textBox.Top * 14.4);
        recPage.bottom = (int)(textBox.Bottom * 14.4);
        TwipsRect rec;
        rec.left = (int)(cliptBoundary.Left * 14.4);
        rec.right = (int)(cliptBoundary.Right * 14.4);
        rec.top = (int)(cliptBoundary.Top * 14.4);
        rec.bottom = (int)(cliptBoundary.Bottom * 14.4);
        FormatRangeData objectFormat = new FormatRangeData();
        // The device context stays taken until ReleaseHdc below. The Graphics object must not be
        // drawn on while it is held.
        IntPtr ptr = graphix.GetHdc();
        objectFormat.chrg.cpMax = END_INDEX;
        objectFormat.chrg.cpMin = START_INDEX;
        objectFormat.hdc = ptr;
        objectFormat.hdcTarget = ptr;
        objectFormat.rcPage = recPage;
        objectFormat.rc = rec;
        IntPtr returnVal = IntPtr.Zero;
        IntPtr wpar = IntPtr.Zero;
        // A wParam of 1 asks the control to render the range, not only measure it.
        wpar = new IntPtr(1);
        IntPtr lpar = IntPtr.Zero;
        lpar = Marshal.AllocCoTaskMem(Marshal.SizeOf(objectFormat));
        Marshal.StructureToPtr(objectFormat, lpar, false);
        // The return value is the index of the first character that did not fit, so a caller can
        // continue from there.
        returnVal = SendMessage(this.Handle, 1081, wpar, lpar);
        // The unmanaged buffer is freed right after the synchronous SendMessage call, because the
        // control no longer uses it by then.
        Marshal.FreeCoTaskMem(lpar);
        graphix.ReleaseHdc(ptr);
        return returnVal.ToInt32();

    }
}
#endregion
