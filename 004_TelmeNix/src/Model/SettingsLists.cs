using System.Collections.Generic;
using System.Collections.Specialized;
using TelmeNix.Definitions;

namespace TelmeNix.Settings.Data_objects
{
    /// <summary>
    /// A location structure definition (a structure with no shape), read from the settings.
    /// </summary>
    public class LocationStructureDefinition : StructureTypeDefintion
    {
        public LocationStructureDefinition(string name, bool fromSetting)
            : base(name, fromSetting)
        {
        }
    }

    /// <summary>
    /// Family values of the measurement-definition rows that are not measurement families.
    /// </summary>
    public static class MeasurmentsDataRow
    {
        public static readonly string CONST_STRUCTURE = StringResolver.DecodeString(-1831799249);
        /// <summary>
        /// The family whose definitions carry an "other" symbol list (threads).
        /// </summary>
        public static readonly string CONST_OTHER = MeasurmentFamilies.GetString((int)MeasurmentFamilies.mfamilies.Thread);
        /// <summary>
        /// The dimension type of a definition that names none.
        /// </summary>
        public static readonly string CONST_DIMENSION = MeasurmentFamilies.GetString((int)MeasurmentFamilies.mfamilies.Numeric);
    }

    /// <summary>
    /// Fixed choice lists of the settings forms and the unit parser.
    /// </summary>
    public static class ListLoader
    {
        public enum ListKind
        {
            emb_Get_By_Output_Only,
            CALCULATED,
            TEXT
        }

        private static readonly Dictionary<string, string[]> lists = new Dictionary<string, string[]>
        {
            { "DatumTypes", new[] { "Plane", "Axis", "Point", "Center plane" } }
        };

        /// <summary>
        /// The named list; an unknown name gives an empty collection.
        /// </summary>
        public static StringCollection GetStringsFromString(ListKind kind, string listName)
        {
            StringCollection result = new StringCollection();
            string[] values;
            if (lists.TryGetValue(listName, out values))
            {
                result.AddRange(values);
            }
            return result;
        }

        /// <summary>
        /// The tags a measurement type is written as in a formula: the type pattern itself, in the
        /// given dimension area ("0" is the whole dimension).
        /// </summary>
        public static StringCollection GetTagByMeasurmentType(ListKind kind, string measurmentType, string dimArea)
        {
            StringCollection result = new StringCollection();
            result.Add(measurmentType);
            return result;
        }
    }
}
