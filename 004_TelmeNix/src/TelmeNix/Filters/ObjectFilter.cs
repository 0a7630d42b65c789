/*
 * Decides whether a measurement object or a drawing object meets a set of criteria: sheet, view,
 * type, inspection and approval flags, value and angle ranges, display precision, tolerance
 * origin, tolerance type or size, and datum letters. Callers set the criteria through the writable
 * properties and the internal Set methods, each of which switches its criterion on, then call one
 * of the two PassFilter overloads for each object. Each overload returns true at once when IsEmpty
 * reports default settings; otherwise it runs its checks in a fixed order and returns false at the
 * first one that fails. The DimentionObject overload dispatches on the exact runtime type to a
 * measurement, structure or unanalyzed-structure check. The DrawingObject overload works on the
 * object's kind and reads chamfer or numeric-dimension fields directly.
 */
using TelmeNix.Data_objects;
using TelmeNix.Definitions;
using TelmeNix.Drawing;
using System;
using System.Text;
using MeasurmentToleranceType = TelmeNix.Definitions.MeasurmentFamilies.ToleranceType;

namespace TelmeNix.Filters
{
    /// <summary>
    /// Holds the criteria as plain fields whose defaults disable every criterion; a stored bound or
    /// type is read by PassFilter only while its flag or mode is on, yet IsEmpty and Equals look at
    /// every field.
    /// </summary>
    public class ObjectFilter
    {
        #region Enums
        /// <summary>
        /// Where a tolerance must come from when CheckToleranceOrigin is on; All imposes no
        /// restriction, and for measurement objects Global and Drawing are decided from
        /// HasValueTolerance, plus HasAngleTolerance for angular values.
        /// </summary>
        public enum TolOrigin
        {
            All,
            Drawing,
            Global
        }
        /// <summary>
        /// Mode of the linear or angular tolerance criterion: MinMax requires both tolerance bounds
        /// inside a closed interval, Range caps the absolute width between the bounds, and TolType
        /// compares only the tolerance type.
        /// </summary>
        public enum AccuracyFilterUse
        {
            NoUse,
            MinMax,
            Range,
            TolType
        }
        /// <summary>
        /// Tolerance type demanded in TolType mode; All accepts every type because none of the type
        /// comparisons in PassFilter tests for it.
        /// </summary>
        public enum TolTypeOption
        {
            All,
            Basic,
            Min,
            Max,
            Regular
        }
        /// <summary>
        /// Shared vocabulary for comparing the DimType string with a drawing object's kind; Unknown
        /// is produced both for unrecognised strings and for unmapped kinds, so the two can match
        /// each other.
        /// </summary>
        private enum ObjectKind
        {
            Structure,
            Dimension,
            Chamfer,
            Geometric,
            Datum,
            Surface,
            Unknown
        }
        #endregion

        #region Members
        /// <summary>
        /// Type text to match; empty disables the type check, and so does a value equal to the
        /// culture-specific resource string looked up in each type check.
        /// </summary>
        string dimType;
        /// <summary>
        /// When non-empty, sheet and view must equal the object's Sheet and View by exact,
        /// case-sensitive string comparison.
        /// </summary>
        string sheet;
        string view;
        /// <summary>
        /// When on, only objects whose IsInspection is true pass.
        /// </summary>
        bool checkIfInspectionDimension;
        /// <summary>
        /// When on, objects whose CheckValid returns true are rejected; the measurement and
        /// unanalyzed-structure checks read it, the DrawingObject overload does not.
        /// </summary>
        bool checkIfDimensionNeedToApproved;
        /// <summary>
        /// The origin check runs only when this flag is on and toleranceOrigin is not All.
        /// </summary>
        bool checkToleranceOrigin;
        TolOrigin toleranceOrigin;
        /// <summary>
        /// Each range and precision criterion pairs a flag with inclusive bounds; the Set methods
        /// store the bounds ordered so that Min never exceeds Max.
        /// </summary>
        bool useValueRng;
        decimal valRngMax;
        decimal valRngMin;

        bool useValuePrecision;
        int valuePrecisionMax;
        int valuePrecisionMin;

        bool useAngleRng;
        decimal angRngMax;
        decimal angRngMin;

        bool useAnglePrecision;
        int anglePrecisionMax;
        int anglePrecisionMin;

        /// <summary>
        /// Linear tolerance criterion: the mode decides which of minTol/maxTol, toleranceRange or
        /// toleranceType is read, and the others are kept but ignored.
        /// </summary>
        AccuracyFilterUse useAccuracyFilter;
        decimal minTol;
        decimal maxTol;
        decimal toleranceRange;
        TolTypeOption toleranceType;

        /// <summary>
        /// Angular counterpart; once enabled, only AngularMeasurementValue data or chamfer drawing
        /// objects can pass it.
        /// </summary>
        AccuracyFilterUse useAngleAccuracyFilter;
        decimal minAngleTol;
        decimal maxAngleTol;
        decimal angleToleranceRange;
        TolTypeOption angleToleranceType;

        /// <summary>
        /// Datum letters; an empty letter is skipped for geometric objects but still compared for
        /// datum objects.
        /// </summary>
        bool useDatumFilter;
        string primaryDatum;
        string secondaryDatum;
        string tertiaryDatum;
        #endregion

        #region Constructor
        /// <summary>
        /// Starts with every criterion off and every value at its default, which is exactly the
        /// state IsEmpty recognises.
        /// </summary>
        public ObjectFilter()
        {
            dimType = string.Empty;
            sheet = string.Empty;
            view = string.Empty;
            checkIfInspectionDimension = false;
            checkIfDimensionNeedToApproved = false;
            checkToleranceOrigin = false;
            toleranceOrigin = TolOrigin.All;
            useValueRng = false;
            valRngMax = 0;
            valRngMin = 0;
            useValuePrecision = false;
            valuePrecisionMax = 0;
            valuePrecisionMin = 0;
            useAngleRng = false;
            angRngMax = 0;
            angRngMin = 0;
            useAnglePrecision = false;
            anglePrecisionMax = 0;
            anglePrecisionMin = 0;
            useAccuracyFilter = AccuracyFilterUse.NoUse;
            minTol = 0;
            maxTol = 0;
            toleranceRange = 0;
            toleranceType = TolTypeOption.All;
            useAngleAccuracyFilter = AccuracyFilterUse.NoUse;
            minAngleTol = 0;
            maxAngleTol = 0;
            angleToleranceRange = 0;
            angleToleranceType = TolTypeOption.All;
            useDatumFilter = false;
            primaryDatum = string.Empty;
            secondaryDatum = string.Empty;
            tertiaryDatum = string.Empty;
        }
        #endregion

        #region Properities
        /// <summary>
        /// Type, sheet and view are assigned directly; a null assigned here makes the Equals calls
        /// on these fields in PassFilter and IsEmpty throw NullReferenceException.
        /// </summary>
        public string DimType { get { return dimType; } set { dimType = value; } }
        public string Sheet { get { return sheet; } set { sheet = value; } }
        public string View { get { return view; } set { view = value; } }
        /// <summary>
        /// These flags and the origin are writable from outside, unlike the criteria further down,
        /// which only the internal Set methods change.
        /// </summary>
        public bool CheckIfInspectionDimension
        {
            get { return checkIfInspectionDimension; }
            set
            {
                checkIfInspectionDimension = value;
            }
        }
        public bool CheckIfDimensionNeedToApproved
        {
            get { return checkIfDimensionNeedToApproved; }
            set
            {
                checkIfDimensionNeedToApproved = value;
            }
        }
        public bool CheckToleranceOrigin
        {
            get { return checkToleranceOrigin; }
            set
            {
                checkToleranceOrigin = value;
            }
        }
        public TolOrigin ToleranceOrigin
        {
            get { return toleranceOrigin; }
            set
            {
                toleranceOrigin = value;
            }
        }
        /// <summary>
        /// Read-only views of the criteria; StructureObject.HasMatch receives this filter and so
        /// has access to them.
        /// </summary>
        public bool UseValueRng { get { return useValueRng; } }
        public decimal ValRngMax { get { return valRngMax; } }
        public decimal ValRngMin { get { return valRngMin; } }
        public bool UseValuePrecision { get { return useValuePrecision; } }
        public int ValuePrecisionMax { get { return valuePrecisionMax; } }
        public int ValuePrecisionMin { get { return valuePrecisionMin; } }
        public bool UseAngleRng { get { return useAngleRng; } }
        public decimal AngRngMax { get { return angRngMax; } }
        public decimal AngRngMin { get { return angRngMin; } }
        public bool UseAnglePrecision { get { return useAnglePrecision; } }
        public int AnglePrecisionMax { get { return anglePrecisionMax; } }
        public int AnglePrecisionMin { get { return anglePrecisionMin; } }
        public AccuracyFilterUse UseAccuracyFilter { get { return useAccuracyFilter; } }
        public decimal MinTol { get { return minTol; } }
        public decimal MaxTol { get { return maxTol; } }
        public decimal ToleranceRange { get { return toleranceRange; } }
        public TolTypeOption ToleranceType { get { return toleranceType; } }
        public AccuracyFilterUse UseAngleAccuracyFilter { get { return useAngleAccuracyFilter; } }
        public decimal MinAngleTol { get { return minAngleTol; } }
        public decimal MaxAngleTol { get { return maxAngleTol; } }
        public decimal AngleToleranceRange { get { return angleToleranceRange; } }
        public TolTypeOption AngleToleranceType { get { return angleToleranceType; } }
        public bool UseDatumFilter { get { return useDatumFilter; } }
        public string PrimaryDatum { get { return primaryDatum; } }
        public string SecondaryDatum { get { return secondaryDatum; } }
        public string TertiaryDatum { get { return tertiaryDatum; } }
        #endregion

        #region Methods
        /// <summary>
        /// Checks if the <see cref="TelmeNix.Data_objects.DimentionObject"/> passes the filter settings.
        /// </summary>
        /// <param name="dobj"> The <see cref="TelmeNix.Data_objects.DimentionObject"/> to examine </param>
        public bool PassFilter(DimentionObject dobj)
        {
            // Default settings accept every object before any of its members is read.
            if (IsEmpty())
                return true;
            // Sheet, view and inspection checks are common to every object type and run before the
            // type-specific checks.
            if (!sheet.Equals(string.Empty) && !sheet.Equals(dobj.Sheet))
                return false;
            if (!view.Equals(string.Empty) && !view.Equals(dobj.View))
                return false;
            // After this check the object is routed by exact runtime type: MeasurmentData goes to
            // the measurement checks, ShapeData or LocationData to the structure check, and
            // anything else is cast to UnanalyzeStructureObject, which throws InvalidCastException
            // for any other type; subclasses are not caught by these exact-type comparisons.
            if (checkIfInspectionDimension && !dobj.IsInspection)
                return false;

            //MeasurmentData casting
            if (dobj.GetType().Equals(typeof(MeasurmentData)))
                return PassMeasurmentFilter((MeasurmentData)dobj);
            //StructureObject casting
            if (dobj.GetType().Equals(typeof(ShapeData)) || dobj.GetType().Equals(typeof(LocationData)))
                return PassStructureFilter((StructureObject)dobj);
            //UnanalyzeStructureObject casting
            return PassUnanalyzeStructureFilter((UnanalyzeStructureObject)dobj);
        }

        /// <summary>
        /// Checks if the <see cref="TelmeNix.Data_objects.UnanalyzeStructureObject"/> passes the filter settings.
        /// </summary>
        /// <param name="dobj"> The <see cref="TelmeNix.Data_objects.UnanalyzeStructureObject"/> to examine </param>
        private bool PassUnanalyzeStructureFilter(UnanalyzeStructureObject dobj)
        {
            // Culture-specific resource string; a dimType equal to it disables the type check,
            // while any other non-empty dimType rejects every unanalyzed object.
            string objType = IGManager.Strings.GetString(StringResolver.DecodeString(-1831857841), IGManager.Culture);
            if (!dimType.Equals(string.Empty) && !objType.Equals(dimType))
                return false;
            // With the approval flag on, an object whose CheckValid returns true is filtered out.
            if (checkIfDimensionNeedToApproved && dobj.CheckValid())
                return false;
            // Enabling the origin, value range, angle range, either accuracy or the datum
            // criterion rejects every unanalyzed object; the two precision criteria are not part
            // of this test and leave it passing.
            if (checkToleranceOrigin || useValueRng || useAngleRng
                || useAccuracyFilter != AccuracyFilterUse.NoUse || useAngleAccuracyFilter != AccuracyFilterUse.NoUse
                || useDatumFilter)
                return false;
            return true;
        }

        /// <summary>
        /// Checks if the <see cref="TelmeNix.Data_objects.MeasurmentData"/> passes the filter settings.
        /// </summary>
        /// <param name="dobj"> The <see cref="TelmeNix.Data_objects.MeasurmentData"/> to examine </param>
        private bool PassMeasurmentFilter(MeasurmentData dobj)
        {
            // Besides equality with the resource string, the type check also passes when
            // RtfHelpers.SameTextAndFormatting reports that dimType and dobj.Type have the same
            // text and formatting.
            string objType = IGManager.Strings.GetString(StringResolver.DecodeString(-1831857841), IGManager.Culture);
            if (!dimType.Equals(string.Empty) && !objType.Equals(dimType) && !RtfHelpers.SameTextAndFormatting(dimType, dobj.Type))
                return false;
            // Same approval rule as for unanalyzed objects.
            if (checkIfDimensionNeedToApproved && dobj.CheckValid())
                return false;
            // Every later criterion reads this behavior object; an object without one fails even
            // when no later criterion is enabled.
            ItemBase data = dobj.GetBehavior();
            if (data == null)
                return false;
            // The value range reads Value from DimensionBehavior or AngularMeasurementValue only,
            // matched by exact type; bounds are inclusive, so with 10 to 20 a value of 20 passes
            // and 20.01 fails.
            if (useValueRng)
            {
                decimal val;
                if (data.GetType().Equals(typeof(DimensionBehavior)))
                    val = Convert.ToDecimal(((DimensionBehavior)data).Value);
                else if (data.GetType().Equals(typeof(AngularMeasurementValue)))
                    val = Convert.ToDecimal(((AngularMeasurementValue)data).Value);
                else
                    return false;
                if (valRngMax < val || val < valRngMin)
                    return false;
            }
            // Precision uses the same two behavior types and the same inclusive comparison; for
            // example a 2 to 4 range accepts a ValuePrecision of 3 and rejects 5.
            if (useValuePrecision)
            {
                int precision;
                if (data.GetType().Equals(typeof(DimensionBehavior)))
                    precision = ((DimensionBehavior)data).ValuePrecision;
                else if (data.GetType().Equals(typeof(AngularMeasurementValue)))
                    precision = ((AngularMeasurementValue)data).ValuePrecision;
                else
                    return false;
                if (valuePrecisionMax < precision || precision < valuePrecisionMin)
                    return false;
            }
            // Angle range and angle precision apply only to AngularMeasurementValue, through
            // AngleValue and AnglePrecision; any other behavior fails once either is enabled.
            if (useAngleRng)
            {
                if (!data.GetType().Equals(typeof(AngularMeasurementValue)))
                    return false;
                decimal val = Convert.ToDecimal(((AngularMeasurementValue)data).AngleValue);
                if (angRngMax < val || val < angRngMin)
                    return false;
            }
            if (useAnglePrecision)
            {
                int precision;
                if (data.GetType().Equals(typeof(AngularMeasurementValue)))
                    precision = ((AngularMeasurementValue)data).AnglePrecision;
                else
                    return false;
                if (anglePrecisionMax < precision || precision < anglePrecisionMin)
                    return false;
            }
            // The origin test is skipped when the origin is All even with the flag on; otherwise
            // only DimensionBehavior and AngularMeasurementValue data can pass it.
            if (checkToleranceOrigin && toleranceOrigin != TolOrigin.All)
            {
                if (data.GetType().Equals(typeof(DimensionBehavior)))
                {
                    // For a plain dimension, Global requires HasValueTolerance to be true and
                    // Drawing requires it to be false.
                    bool toleranceFromGlobal = ((DimensionBehavior)data).HasValueTolerance(dobj.Type);
                    if (toleranceOrigin == TolOrigin.Global && !toleranceFromGlobal
                        || toleranceOrigin == TolOrigin.Drawing && toleranceFromGlobal)
                        return false;
                }
                else if (data.GetType().Equals(typeof(AngularMeasurementValue)))
                {
                    // For angular values both flags are read: Global rejects only when neither is
                    // true and Drawing rejects only when both are true, so a value with just one
                    // of the two passes either setting.
                    bool tolHasUpper = ((AngularMeasurementValue)data).HasValueTolerance(dobj.Type);
                    bool tolHasLower = ((AngularMeasurementValue)data).HasAngleTolerance(dobj.Type);
                    if (toleranceOrigin == TolOrigin.Global && !tolHasLower && !tolHasUpper
                        || toleranceOrigin == TolOrigin.Drawing && tolHasLower != false && tolHasUpper != false)
                        return false;
                }
                else
                {
                    // Any other behavior cannot be classified and fails the origin check.
                    return false;
                }
            }
            // GetValueTolerance fills in both bounds and the tolerance type for either behavior,
            // taking dobj.Type as its argument.
            if (useAccuracyFilter != AccuracyFilterUse.NoUse)
            {
                decimal diameterMax, diameterMin;
                MeasurmentToleranceType tolType;
                if (data.GetType().Equals(typeof(DimensionBehavior)))
                    ((DimensionBehavior)data).GetValueTolerance(dobj.Type, out diameterMax, out diameterMin, out tolType);
                else if (data.GetType().Equals(typeof(AngularMeasurementValue)))
                    ((AngularMeasurementValue)data).GetValueTolerance(dobj.Type, out diameterMax, out diameterMin, out tolType);
                else
                    return false;
                // TolType mode compares only the type, and the option All passes everything;
                // MinMax and Range instead demand a Regular tolerance before they look at the
                // bounds.
                if (useAccuracyFilter == AccuracyFilterUse.TolType)
                {
                    if (toleranceType == TolTypeOption.Basic && tolType != MeasurmentToleranceType.Basic)
                        return false;
                    if (toleranceType == TolTypeOption.Max && tolType != MeasurmentToleranceType.Max)
                        return false;
                    if (toleranceType == TolTypeOption.Min && tolType != MeasurmentToleranceType.Min)
                        return false;
                    if (toleranceType == TolTypeOption.Regular && tolType != MeasurmentToleranceType.Regular)
                        return false;
                }
                else if (tolType != MeasurmentToleranceType.Regular)
                {
                    return false;
                }
                // Both bounds must lie in the closed interval minTol to maxTol; with 0.01 to 0.05,
                // bounds of 0.02 and 0.04 pass, while 0.02 and 0.06 fail on the second test.
                if (useAccuracyFilter == AccuracyFilterUse.MinMax)
                {
                    if (minTol > diameterMin || diameterMin > maxTol)
                        return false;
                    if (minTol > diameterMax || diameterMax > maxTol)
                        return false;
                }
                // Range compares the absolute width of the band: bounds 0.10 and -0.05 give 0.15,
                // which fails a range of 0.10 and passes a range of 0.15.
                if (useAccuracyFilter == AccuracyFilterUse.Range && toleranceRange < Math.Abs(diameterMax - diameterMin))
                    return false;
            }
            // Angular accuracy repeats the same three modes on the bounds and type from
            // GetAngleTolerance, and needs AngularMeasurementValue data.
            if (useAngleAccuracyFilter != AccuracyFilterUse.NoUse)
            {
                if (!data.GetType().Equals(typeof(AngularMeasurementValue)))
                    return false;
                decimal diameterMax, diameterMin;
                MeasurmentToleranceType tolType;
                ((AngularMeasurementValue)data).GetAngleTolerance(dobj.Type, out diameterMax, out diameterMin, out tolType);
                if (useAngleAccuracyFilter == AccuracyFilterUse.TolType)
                {
                    if (angleToleranceType == TolTypeOption.Basic && tolType != MeasurmentToleranceType.Basic)
                        return false;
                    if (angleToleranceType == TolTypeOption.Max && tolType != MeasurmentToleranceType.Max)
                        return false;
                    if (angleToleranceType == TolTypeOption.Min && tolType != MeasurmentToleranceType.Min)
                        return false;
                    if (angleToleranceType == TolTypeOption.Regular && tolType != MeasurmentToleranceType.Regular)
                        return false;
                }
                else if (tolType != MeasurmentToleranceType.Regular)
                {
                    return false;
                }
                if (useAngleAccuracyFilter == AccuracyFilterUse.MinMax)
                {
                    if (minAngleTol > diameterMin || diameterMin > maxAngleTol)
                        return false;
                    if (minAngleTol > diameterMax || diameterMax > maxAngleTol)
                        return false;
                }
                if (useAngleAccuracyFilter == AccuracyFilterUse.Range && angleToleranceRange < Math.Abs(diameterMax - diameterMin))
                    return false;

            }
            // The datum criterion accepts DatumBehavior or GeometricBehavior data; any other
            // behavior fails.
            if (useDatumFilter)
            {
                // A datum behavior passes when its letter exactly equals any of the three
                // configured letters, so an empty configured letter matches an empty datum.
                if (data.GetType().Equals(typeof(DatumBehavior)))
                {
                    string datum = ((DatumBehavior)data).Datum;
                    if (!datum.Equals(primaryDatum) && !datum.Equals(secondaryDatum) && !datum.Equals(tertiaryDatum))
                        return false;
                }
                else if (data.GetType().Equals(typeof(GeometricBehavior)))
                {
                    // For geometric data each non-empty letter becomes a pattern through
                    // GetDatumStringAsRE and must match the entry at the same position, primary at
                    // index 0; Datums needs an entry for the highest non-empty position, otherwise
                    // indexing throws IndexOutOfRangeException.
                    string datum1Exp = GetDatumStringAsRE(primaryDatum);
                    string datum2Exp = GetDatumStringAsRE(secondaryDatum);
                    string datum3Exp = GetDatumStringAsRE(tertiaryDatum);
                    System.Text.RegularExpressions.Regex reg1 = new System.Text.RegularExpressions.Regex(datum1Exp);
                    System.Text.RegularExpressions.Regex reg2 = new System.Text.RegularExpressions.Regex(datum2Exp);
                    System.Text.RegularExpressions.Regex reg3 = new System.Text.RegularExpressions.Regex(datum3Exp);
                    string[] datums = ((GeometricBehavior)data).Datums;
                    // The first match must be as long as the whole entry, so a pattern matching
                    // only part of the text fails; no match gives length 0 and fails unless the
                    // entry is empty.
                    if (!primaryDatum.Equals(string.Empty) && reg1.Match(datums[0]).Length != datums[0].Length)
                        return false;
                    if (!secondaryDatum.Equals(string.Empty) && reg2.Match(datums[1]).Length != datums[1].Length)
                        return false;
                    if (!tertiaryDatum.Equals(string.Empty) && reg3.Match(datums[2]).Length != datums[2].Length)
                        return false;
                }
                else
                {
                    // Any other behavior fails while the datum criterion is on.
                    return false;
                }
            }
            // Reached only when every enabled criterion passed.
            return true;
        }

        /// <summary>
        /// Checks if the <see cref="TelmeNix.Data_objects.StructureObject"/> passes the filter settings.
        /// </summary>
        /// <param name="dobj"> The <see cref="TelmeNix.Data_objects.StructureObject"/> to examine </param>
        private bool PassStructureFilter(StructureObject dobj)
        {
            // The decision belongs to the structure object, which receives this whole filter.
            return dobj.HasMatch(this);
        }

        /// <summary>
        /// Checks if the <see cref="TelmeNix.Drawing.DrawingObject"/> passes
        /// the filter settings.
        /// </summary>
        /// <param name="dobj"> The <see cref="TelmeNix.Drawing.DrawingObject"/> 
        /// to examine </param>
        public bool PassFilter(DrawingObject dobj)
        {
            // Unlike the DimentionObject overload, the type check here runs before the sheet, view
            // and inspection checks and compares kinds rather than text.
            if (IsEmpty())
                return true;
            // A non-empty dimType other than this resource string goes through GetChangeEnumValue,
            // and so does the object's kind; for example a JisSurface drawing object maps to
            // Surface and so matches the type string that maps to Surface.
            string drawstr = IGManager.Strings.GetString(StringResolver.DecodeString(-1831857841), IGManager.Culture);
            if (!dimType.Equals(string.Empty) && !drawstr.Equals(dimType))
            {
                ObjectKind filterObj = GetChangeEnumValue(dimType);
                ObjectKind objType = GetChangeEnumValue(dobj);
                if (!filterObj.Equals(objType))
                    return false;
            }
            if (!sheet.Equals(string.Empty) && !sheet.Equals(dobj.Sheet))
                return false;
            if (!view.Equals(string.Empty) && !view.Equals(dobj.View))
                return false;
            if (checkIfInspectionDimension && !dobj.IsInspection)
                return false;
            // The value range reads Value from chamfers or numeric dimensions; the casts and the
            // conversion sit inside a try, so any exception rejects the object, and other kinds
            // fail.
            if (useValueRng)
            {
                decimal dim;
                try
                {
                    switch (dobj.GetObjectKind())
                    {
                        case DrawingObject.ObjectKind.Chamfer:
                            dim = Convert.ToDecimal(((ChamferDimension)dobj).Value);
                            break;
                        case DrawingObject.ObjectKind.Dimension:
                            dim = Convert.ToDecimal(((NumericDimension)dobj).Value);
                            break;
                        default:
                            return false;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
                if (valRngMax < dim || dim < valRngMin)
                    return false;
            }
            // Precision reads ValuePrecision from the same two kinds with the same inclusive
            // comparison.
            if (useValuePrecision)
            {
                int dimPrecision;
                DrawingObject.ObjectKind type = dobj.GetObjectKind();
                switch (type)
                {
                    case DrawingObject.ObjectKind.Chamfer:
                        dimPrecision = ((ChamferDimension)dobj).ValuePrecision;
                        break;
                    case DrawingObject.ObjectKind.Dimension:
                        dimPrecision = ((NumericDimension)dobj).ValuePrecision;
                        break;
                    default:
                        return false;
                }
                if (valuePrecisionMax < dimPrecision || dimPrecision < valuePrecisionMin)
                    return false;
            }
            // Angle range and angle precision exist only on chamfers, read from Angle and
            // AnglePrecision.
            if (useAngleRng)
            {
                if (dobj.GetObjectKind() != DrawingObject.ObjectKind.Chamfer)
                    return false;
                decimal ang = Convert.ToDecimal(((ChamferDimension)dobj).Angle);
                if (angRngMax < ang || ang < angRngMin)
                    return false;
            }
            if (useAnglePrecision)
            {
                if (dobj.GetObjectKind() != DrawingObject.ObjectKind.Chamfer)
                    return false;
                int angPrecision = ((ChamferDimension)dobj).AnglePrecision;
                if (anglePrecisionMax < angPrecision || angPrecision < anglePrecisionMin)
                    return false;
            }
            // Bounds start at zero and are read from Value_Tolerance only when its type is
            // Regular, so every other type keeps 0 and 0.
            if (useAccuracyFilter != AccuracyFilterUse.NoUse)
            {
                decimal diameterMax = 0;
                decimal diameterMin = 0;
                MeasurmentToleranceType tolType;
                try
                {
                    switch (dobj.GetObjectKind())
                    {
                        case DrawingObject.ObjectKind.Chamfer:
                            tolType = ((ChamferDimension)dobj).Value_Tolerance.type;
                            if (tolType == MeasurmentToleranceType.Regular)
                            {
                                diameterMax = Convert.ToDecimal(((ChamferDimension)dobj).Value_Tolerance.max);
                                diameterMin = Convert.ToDecimal(((ChamferDimension)dobj).Value_Tolerance.min);
                            }
                            break;
                        case DrawingObject.ObjectKind.Dimension:
                            tolType = ((NumericDimension)dobj).Value_Tolerance.type;
                            if (tolType == MeasurmentToleranceType.Regular)
                            {
                                diameterMax = Convert.ToDecimal(((NumericDimension)dobj).Value_Tolerance.max);
                                diameterMin = Convert.ToDecimal(((NumericDimension)dobj).Value_Tolerance.min);
                            }
                            break;
                        default:
                            return false;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
                // TolType mode checks only the type, as in the measurement path, but here MinMax
                // and Range do not require Regular: a non-Regular tolerance is tested with bounds
                // 0 and 0, so it passes MinMax only when minTol ≤ 0 ≤ maxTol and passes Range
                // whenever the range is not negative.
                if (useAccuracyFilter == AccuracyFilterUse.TolType)
                {
                    if (toleranceType == TolTypeOption.Basic && tolType != MeasurmentToleranceType.Basic)
                        return false;
                    if (toleranceType == TolTypeOption.Max && tolType != MeasurmentToleranceType.Max)
                        return false;
                    if (toleranceType == TolTypeOption.Min && tolType != MeasurmentToleranceType.Min)
                        return false;
                    if (toleranceType == TolTypeOption.Regular && tolType != MeasurmentToleranceType.Regular)
                        return false;
                }
                else
                {
                    // The maximum bound is tested before the minimum here; either order gives the
                    // same result.
                    if (useAccuracyFilter == AccuracyFilterUse.MinMax)
                    {
                        if (minTol > diameterMax || diameterMax > maxTol)
                            return false;
                        if (minTol > diameterMin || diameterMin > maxTol)
                            return false;
                    }
                }
                // The width is |min - max|, the same absolute value the measurement path computes.
                if (useAccuracyFilter == AccuracyFilterUse.Range && toleranceRange < Math.Abs(diameterMin - diameterMax))
                    return false;
            }
            // Angular accuracy needs a chamfer and reads Angle_Tolerance; a non-Regular type again
            // yields bounds 0 and 0 rather than a rejection.
            if (useAngleAccuracyFilter != AccuracyFilterUse.NoUse)
            {
                if (dobj.GetObjectKind() != DrawingObject.ObjectKind.Chamfer)
                    return false;
                MeasurmentToleranceType tolType = ((ChamferDimension)dobj).Angle_Tolerance.type;
                decimal diameterMax = tolType == MeasurmentToleranceType.Regular ? Convert.ToDecimal(((ChamferDimension)dobj).Angle_Tolerance.max) : 0;
                decimal diameterMin = tolType == MeasurmentToleranceType.Regular ? Convert.ToDecimal(((ChamferDimension)dobj).Angle_Tolerance.min) : 0;
                // TolType and MinMax are exclusive branches here, while Range is tested separately
                // below.
                if (useAngleAccuracyFilter == AccuracyFilterUse.TolType)
                {
                    if (angleToleranceType == TolTypeOption.Basic && tolType != MeasurmentToleranceType.Basic)
                        return false;
                    if (angleToleranceType == TolTypeOption.Max && tolType != MeasurmentToleranceType.Max)
                        return false;
                    if (angleToleranceType == TolTypeOption.Min && tolType != MeasurmentToleranceType.Min)
                        return false;
                    if (angleToleranceType == TolTypeOption.Regular && tolType != MeasurmentToleranceType.Regular)
                        return false;
                }
                else if (useAngleAccuracyFilter == AccuracyFilterUse.MinMax)
                {
                    if (minAngleTol > diameterMax || diameterMax > maxAngleTol)
                        return false;
                    if (minAngleTol > diameterMin || diameterMin > maxAngleTol)
                        return false;
                }
                if (useAngleAccuracyFilter == AccuracyFilterUse.Range && angleToleranceRange < Math.Abs(diameterMin - diameterMax))
                    return false;
            }
            // The datum criterion accepts Datum or Geometric kinds only; others fail.
            if (useDatumFilter)
            {
                if (dobj.GetObjectKind() == DrawingObject.ObjectKind.Datum)
                {
                    // Datum objects compare GetDatum() with the three letters exactly, as for
                    // DatumBehavior.
                    string datum = ((DatumObject)dobj).GetDatum();
                    if (!datum.Equals(primaryDatum) && !datum.Equals(secondaryDatum) && !datum.Equals(tertiaryDatum))
                        return false;
                }
                else if (dobj.GetObjectKind() == DrawingObject.ObjectKind.Geometric)
                {
                    // Geometric dimensions use the same whole-entry pattern test as the
                    // measurement path.
                    string datum1Exp = GetDatumStringAsRE(primaryDatum);
                    string datum2Exp = GetDatumStringAsRE(secondaryDatum);
                    string datum3Exp = GetDatumStringAsRE(tertiaryDatum);
                    System.Text.RegularExpressions.Regex reg1 = new System.Text.RegularExpressions.Regex(datum1Exp);
                    System.Text.RegularExpressions.Regex reg2 = new System.Text.RegularExpressions.Regex(datum2Exp);
                    System.Text.RegularExpressions.Regex reg3 = new System.Text.RegularExpressions.Regex(datum3Exp);
                    string[] datums = ((GeometricDimension)dobj).Datums;
                    // The markers (S), (L) and (SL) are removed from each entry before matching;
                    // none contains another, so the order of the Replace calls does not change the
                    // result, and the results are written back into the array returned by Datums.
                    for (int i = 0; i < datums.Length; i++)
                        datums[i] = datums[i].Replace("(S)", string.Empty).Replace("(L)", string.Empty).Replace("(SL)", string.Empty);
                    if (!primaryDatum.Equals(string.Empty) && reg1.Match(datums[0]).Length != datums[0].Length)
                        return false;
                    if (!secondaryDatum.Equals(string.Empty) && reg2.Match(datums[1]).Length != datums[1].Length)
                        return false;
                    if (!tertiaryDatum.Equals(string.Empty) && reg3.Match(datums[2]).Length != datums[2].Length)
                        return false;
                }
                else
                {
                    // Any other kind fails while the datum criterion is on.
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Maps a drawing kind onto the shared vocabulary; Surface and JisSurface both become
        /// Surface and any unlisted kind becomes Unknown.
        /// </summary>
        private ObjectKind GetChangeEnumValue(DrawingObject dobj)
        {
            switch (dobj.GetObjectKind())
            {
                case DrawingObject.ObjectKind.Chamfer:
                    return ObjectKind.Chamfer;
                case DrawingObject.ObjectKind.Datum:
                    return ObjectKind.Datum;
                case DrawingObject.ObjectKind.Dimension:
                    return ObjectKind.Dimension;
                case DrawingObject.ObjectKind.Geometric:
                    return ObjectKind.Geometric;
                case DrawingObject.ObjectKind.Surface:
                case DrawingObject.ObjectKind.JisSurface:
                    return ObjectKind.Surface;
                case DrawingObject.ObjectKind.Structure:
                    return ObjectKind.Structure;
                default:
                    return ObjectKind.Unknown;
            }
        }
        /// <summary>
        /// Maps a type string onto the shared vocabulary by exact comparison with six
        /// culture-specific resource strings, in this order; a string matching none becomes
        /// Unknown.
        /// </summary>
        private ObjectKind GetChangeEnumValue(string type)
        {
            if (IGManager.Strings.GetString(StringResolver.DecodeString(-1831818695), IGManager.Culture).Equals(type))
                return ObjectKind.Structure;
            if (IGManager.Strings.GetString(StringResolver.DecodeString(-1831818709), IGManager.Culture).Equals(type))
                return ObjectKind.Dimension;
            if (IGManager.Strings.GetString(StringResolver.DecodeString(-1831818536), IGManager.Culture).Equals(type))
                return ObjectKind.Chamfer;
            if (IGManager.Strings.GetString(StringResolver.DecodeString(-1831818551), IGManager.Culture).Equals(type))
                return ObjectKind.Geometric;
            if (IGManager.Strings.GetString(StringResolver.DecodeString(-1831818498), IGManager.Culture).Equals(type))
                return ObjectKind.Datum;
            if (IGManager.Strings.GetString(StringResolver.DecodeString(-1831818519), IGManager.Culture).Equals(type))
                return ObjectKind.Surface;
            return ObjectKind.Unknown;
        }
        /// <summary>
        /// Turns on the value precision criterion and orders the arguments, so (4, 2) and (2, 4)
        /// both give Min 2 and Max 4; equal arguments allow a single precision.
        /// </summary>
        internal void SetValuePrecisionRange(int start, int end)
        {
            useValuePrecision = true;
            valuePrecisionMax = start > end ? start : end;
            valuePrecisionMin = start > end ? end : start;
        }
        /// <summary>
        /// Same ordering for the angle precision criterion.
        /// </summary>
        internal void SetAnglePrecisionRange(int start, int end)
        {
            useAnglePrecision = true;
            anglePrecisionMax = start > end ? start : end;
            anglePrecisionMin = start > end ? end : start;
        }
        /// <summary>
        /// The parameters are named end then start, but the larger is always stored as Max, so
        /// argument order makes no difference: (5, 1) gives Min 1 and Max 5.
        /// </summary>
        internal void SetValueRange(decimal end, decimal start)
        {
            useValueRng = true;
            valRngMax = start > end ? start : end;
            valRngMin = start > end ? end : start;
        }
        /// <summary>
        /// Same ordering for the angle range.
        /// </summary>
        internal void SetAngleRange(decimal start, decimal end)
        {
            useAngleRng = true;
            angRngMax = start > end ? start : end;
            angRngMin = start > end ? end : start;
        }
        /// <summary>
        /// Switching the accuracy mode does not clear the values stored by the other modes;
        /// PassFilter ignores them, but Equals and IsEmpty still compare them.
        /// </summary>
        internal void SetMinMaxAccuracy(decimal start, decimal end)
        {
            useAccuracyFilter = AccuracyFilterUse.MinMax;
            maxTol = start > end ? start : end;
            minTol = start > end ? end : start;
        }
        /// <summary>
        /// The range is stored as given; a negative range rejects every object in Range mode in
        /// both PassFilter overloads, because an absolute width is never below zero.
        /// </summary>
        internal void SetRangeAccuracy(decimal range)
        {
            useAccuracyFilter = AccuracyFilterUse.Range;
            toleranceRange = range;
        }
        /// <summary>
        /// In TolType mode the option All passes every tolerance type.
        /// </summary>
        internal void SetTolTypeAccuracy(TolTypeOption tol)
        {
            useAccuracyFilter = AccuracyFilterUse.TolType;
            toleranceType = tol;
        }
        /// <summary>
        /// Angular counterparts of the three accuracy setters, with the same ordering of bounds and
        /// the same leftover values after a mode switch.
        /// </summary>
        internal void SetAngleMinMaxAccuracy(decimal start, decimal end)
        {
            useAngleAccuracyFilter = AccuracyFilterUse.MinMax;
            maxAngleTol = start > end ? start : end;
            minAngleTol = start > end ? end : start;
        }
        internal void SetAngleRangeAccuracy(decimal range)
        {
            useAngleAccuracyFilter = AccuracyFilterUse.Range;
            angleToleranceRange = range;
        }
        internal void SetAngleTolTypeAccuracy(TolTypeOption tol)
        {
            useAngleAccuracyFilter = AccuracyFilterUse.TolType;
            angleToleranceType = tol;
        }
        /// <summary>
        /// Turns the datum criterion on; the letters are stored as given, and an empty one is
        /// skipped only for geometric objects.
        /// </summary>
        internal void SetDatumFilter(string primary, string secondary, string tertiary)
        {
            useDatumFilter = true;
            primaryDatum = primary;
            secondaryDatum = secondary;
            tertiaryDatum = tertiary;
        }
        /// <summary>
        /// Two filters are equal when the other object is exactly an ObjectFilter and every field
        /// matches, including values that the current flags and modes leave unused.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !obj.GetType().Equals(typeof(ObjectFilter)))
                return false;
            ObjectFilter other = (ObjectFilter)obj;
            return dimType.Equals(other.dimType) &&
                sheet.Equals(other.sheet) &&
                view.Equals(other.view) &&
                checkIfInspectionDimension == other.checkIfInspectionDimension &&
                checkIfDimensionNeedToApproved == other.checkIfDimensionNeedToApproved &&
                checkToleranceOrigin == other.checkToleranceOrigin &&
                toleranceOrigin == other.toleranceOrigin &&
                useValueRng == other.useValueRng &&
                valRngMax == other.valRngMax &&
                valRngMin == other.valRngMin &&
                useValuePrecision == other.useValuePrecision &&
                valuePrecisionMax == other.valuePrecisionMax &&
                valuePrecisionMin == other.valuePrecisionMin &&
                useAngleRng == other.useAngleRng &&
                angRngMax == other.angRngMax &&
                angRngMin == other.angRngMin &&
                useAnglePrecision == other.useAnglePrecision &&
                anglePrecisionMax == other.anglePrecisionMax &&
                anglePrecisionMin == other.anglePrecisionMin &&
                useAccuracyFilter == other.useAccuracyFilter &&
                toleranceType == other.toleranceType &&
                minTol == other.minTol &&
                maxTol == other.maxTol &&
                toleranceRange == other.toleranceRange &&
                useAngleAccuracyFilter == other.useAngleAccuracyFilter &&
                angleToleranceType == other.angleToleranceType &&
                minAngleTol == other.minAngleTol &&
                maxAngleTol == other.maxAngleTol &&
                angleToleranceRange == other.angleToleranceRange &&
                useDatumFilter == other.useDatumFilter &&
                primaryDatum.Equals(other.primaryDatum) &&
                secondaryDatum.Equals(other.secondaryDatum) &&
                tertiaryDatum.Equals(other.tertiaryDatum);
        }
        /// <summary>
        /// True only when every flag is off, both accuracy modes are NoUse, both type options are
        /// All and every value is at the constructor's default; a filter with any flag on is never
        /// empty, even when its bounds are zero.
        /// </summary>
        public bool IsEmpty()
        {
            return dimType.Equals(string.Empty) &&
                sheet.Equals(string.Empty) &&
                view.Equals(string.Empty) &&
                !checkIfInspectionDimension &&
                !checkIfDimensionNeedToApproved &&
                !checkToleranceOrigin &&
                toleranceOrigin == TolOrigin.All &&
                !useValueRng &&
                valRngMax == 0 &&
                valRngMin == 0 &&
                !useValuePrecision &&
                valuePrecisionMin == 0 &&
                valuePrecisionMax == 0 &&
                !useAngleRng &&
                angRngMax == 0 &&
                angRngMin == 0 &&
                !useAnglePrecision &&
                anglePrecisionMin == 0 &&
                anglePrecisionMax == 0 &&
                useAccuracyFilter == AccuracyFilterUse.NoUse &&
                toleranceType == TolTypeOption.All &&
                minTol == 0 &&
                maxTol == 0 &&
                toleranceRange == 0 &&
                useAngleAccuracyFilter == AccuracyFilterUse.NoUse &&
                angleToleranceType == TolTypeOption.All &&
                minAngleTol == 0 &&
                maxAngleTol == 0 &&
                angleToleranceRange == 0 &&
                !useDatumFilter &&
                primaryDatum.Equals(string.Empty) &&
                secondaryDatum.Equals(string.Empty) &&
                tertiaryDatum.Equals(string.Empty);
        }

        /// <summary>
        /// Builds the datum pattern: each whitespace character in datumStr is replaced by the text
        /// [\s], a class matching any whitespace, and the result is wrapped between two copies of
        /// the same decoded string; other regex characters in datumStr are not escaped and keep
        /// their regex meaning.
        /// </summary>
        public static string GetDatumStringAsRE(string datumStr)
        {
            string regreplace = "[\\s]";
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(regreplace);
            string ret = StringResolver.DecodeString(-1831861359) + reg.Replace(datumStr, regreplace).Trim() + StringResolver.DecodeString(-1831861359);
            return ret;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion

    }
}
