namespace TelmeNix.Definitions
{
    /// <summary>
    /// Names of the XML elements of a chamfer requirement, the resource keys of its grid rows and
    /// the patterns that read a chamfer text ("value x angle°").
    /// </summary>
    public static class DefinitionStrings
    {
        public const string REQ_CHAMFER_VALUE = "ReqChamferValue";
        public const string REQ_CHAMFER_VALUE_PRECISION = "ReqChamferValuePrecision";
        public const string REQ_CHAMFER_ANGLE = "ReqChamferAngle";
        public const string REQ_CHAMFER_ANGLE_PRECISION = "ReqChamferAnglePrecision";
        public const string VALUE_TOLERANCE = "ValueTolerance";
        public const string VALUE_TOLERANCE_TYPE = "ValueToleranceType";
        public const string VALUE_TOLERANCE_BASIC = "ValueToleranceBasic";
        public const string LOWER_LIMIT = "LowerLimit";
        public const string UPPER_LIMIT = "UpperLimit";
        public const string ANGLE_TOLERANCE_TYPE = "AngleToleranceType";
        public const string ANGLE_TOLERANCE_BASIC = "AngleToleranceBasic";
        public const string ANGLE_LOWER_LIMIT = "AngleLowerLimit";
        public const string ANGLE_UPPER_LIMIT = "AngleUpperLimit";
        public const string VALUE_TOLERANCE_FIT = "ValueToleranceFit";
        public const string ANGLE_TOLERANCE_FIT = "AngleToleranceFit";
        public const string FIT_HOLE = "FitHole";
        public const string FIT_SHAFT = "FitShaft";

        // Resource keys (LocalizedResources) of the chamfer grid rows.
        public const string NAME_STRING = "NAME_STRING";
        public const string FIT_TOLERANCE_STRING = "FIT_TOLERANCE_STRING";
        public const string VALUE_TOLERANCE_STRING = "VALUE_TOLERANCE_STRING";
        public const string ANGLE_NAME_STRING = "ANGLE_NAME_STRING";
        public const string ANGLE_FIT_STRING = "ANGLE_FIT_STRING";
        public const string ANGLE_TOLERANCE_STRING = "ANGLE_TOLERANCE_STRING";

        // SolidWorks text tags: the diameter tag is dropped, the degree tag becomes a degree sign.
        public const string CHAMFER_PREFIX_SYMBOL = "<MOD-DIAM>";
        public const string CHAMFER_PREFIX = "<MOD-DEG>";
        public const string CHAMFER_PATTERN = @"^[^xX×]*\d[^xX×]*[xX×][^xX×]*\d[^xX×]*°";
        public const string REQ_CHAMFER_PATTERN_VALUE = @"^[^xX×]*\d[^xX×\s]*";
        public const string REQ_CHAMFER_PATTERN_ANGLE = @"(?<=[xX×]\s*)[^xX×\s][^xX×]*°[^xX×]*$";
    }
}
