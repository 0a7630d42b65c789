/*
 * Holds a measurement's field names in three groups: values, their tolerances, and copies with a
 * Default prefix. Being const, each value is compiled into every assembly that uses it, so a
 * change takes effect there only after that assembly is rebuilt.
 */
namespace TelmeNix.Definitions
{
    /// <summary>
    /// Names of the report fields (Excel template field names) a measurement fills.
    /// </summary>
    public static class COMMON_DEFINITIONS
    {
        /// <summary>
        /// Value fields are the whole value, the dimension's min and max (each with a Single
        /// variant), and the independent dimension's min and max.
        /// </summary>
        public const string ALL_COMPLET_VALUE_LABEL = "AllCompleteValue";
        public const string DIMENSION_MIN_VALUE_LABEL = "DimensionMinValue";
        public const string DIMENSION_MIN_VALUE_LABEL_SINGLE = "DimensionMinValueSingle";
        public const string DIMENSION_MAX_VALUE_LABEL = "DimensionMaxValue";
        public const string DIMENSION_MAX_VALUE_LABEL_SINGLE = "DimensionMaxValueSingle";
        public const string INDEPENDENT_DIMENSION_MIN_VALUE_LABEL = "IndependentDimensionMinValue";
        public const string INDEPENDENT_DIMENSION_MAX_VALUE_LABEL = "IndependentDimensionMaxValue";
        /// <summary>
        /// FullTolerance has no matching value field; each other tolerance field pairs with the
        /// value field of the same stem.
        /// </summary>
        public const string FULL_TOLERANCE_LABEL = "FullTolerance";
        public const string ALL_COMPLET_VALUE_TOLERANCE_LABEL = "AllCompleteValueTolerance";
        public const string DIMENSION_MIN_TOLERANCE_LABEL = "DimensionMinTolerance";
        public const string DIMENSION_MAX_TOLERANCE_LABEL = "DimensionMaxTolerance";
        public const string INDEPENDENT_DIMENSION_MIN_TOLERANCE_LABEL = "IndependentDimensionMinTolerance";
        public const string INDEPENDENT_DIMENSION_MAX_TOLERANCE_LABEL = "IndependentDimensionMaxTolerance";
        /// <summary>
        /// Default names exist only for the full tolerance and the value fields without a Single
        /// variant; no per-value tolerance has one.
        /// </summary>
        public const string DEFAULT_FULL_TOLERANCE_LABEL = "DefaultFullTolerance";
        public const string DEFAULT_ALL_COMPLET_VALUE_LABEL = "DefaultAllCompleteValue";
        public const string DEFAULT_DIMENSION_MIN_VALUE_LABEL = "DefaultDimensionMinValue";
        public const string DEFAULT_DIMENSION_MAX_VALUE_LABEL = "DefaultDimensionMaxValue";
        public const string DEFAULT_INDEPENDENT_DIMENSION_MIN_VALUE_LABEL = "DefaultIndependentDimensionMinValue";
        public const string DEFAULT_INDEPENDENT_DIMENSION_MAX_VALUE_LABEL = "DefaultIndependentDimensionMaxValue";
    }
}
