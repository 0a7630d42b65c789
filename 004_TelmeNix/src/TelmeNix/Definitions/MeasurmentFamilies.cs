/*
 * Maps measurement family names to their positions in a fixed nine-entry table of resolved
 * strings, and maps positions back to names. GetInt scans the table and GetString indexes into it,
 * so an index from one can be fed to the other. The nested enums list tolerance kinds and a
 * nine-member family set, the same count as the table.
 */
using System;
using System.Windows.Forms;
using TelmeNix.Tools;
using TelmeNix.Definitions;

namespace TelmeNix.Definitions
{
    public class MeasurmentFamilies
    {
        public MeasurmentFamilies()
        {
        }
        private static string[] familyNames = new string[]
        {
            StringResolver.DecodeString(-1831815782),
            StringResolver.DecodeString(-1831815800),
            StringResolver.DecodeString(-1831816237),
            StringResolver.DecodeString(-1831805937),
            StringResolver.DecodeString(-1831815746),
            StringResolver.DecodeString(-1831816210),
            StringResolver.DecodeString(-1831816222),
            StringResolver.DecodeString(-1831815782),
            StringResolver.DecodeString(-1831816297)
        };
        /// <summary>
        /// Returns the first index whose name equals family by case-sensitive ordinal comparison.
        /// It returns -1 when none does, including when family is null.
        /// </summary>
        public static int GetInt(string family)
        {
            for (int i = 0; i < MeasurmentFamilies.familyNames.Length; i++)
            {
                if (MeasurmentFamilies.familyNames[i].Equals(family))
                    return i;
            }
            return -1;
        }
        /// <summary>
        /// Out-of-range input, such as -1 from a failed GetInt, yields an empty string rather than
        /// null or an exception.
        /// </summary>
        public static string GetString(int family)
        {
            if (family < 0 || family >= MeasurmentFamilies.familyNames.Length)
                return string.Empty;
            return MeasurmentFamilies.familyNames[family];
        }
        public enum ToleranceType
        {
            Regular,
            Min,
            Max,
            Basic
        }
        public enum mfamilies
        {
            Numeric,
            Chamfer,
            Geometric,
            Surface,
            Thread,
            Basic,
            Text,
            Angular,
            Datum
        }
    }
}
