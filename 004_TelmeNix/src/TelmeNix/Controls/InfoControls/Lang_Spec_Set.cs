namespace TelmeNix.Forms.InfoControls
{
    /// <summary>
    /// Resource keys of MeasurementUserControl's captions (IGManager.Strings); each key is the
    /// member's own name.
    /// </summary>
    internal static class Lang_Spec_Set
    {
        public const string equipment_str = "equipment_str";
        public const string switch_str = "switch_str";
        public const string delete_str = "delete_str";
        public const string location_str = "location_str";
        public const string locX_str = "locX_str";
        public const string locY_str = "locY_str";
        public const string name_str = "name_str";
        public const string measurmentName_str = "measurmentName_str";
        public const string measVal_str = "measVal_str";
        public const string type_str = "type_str";
    }
}
