/*
 * Converts a length by way of meters: the value is multiplied by the meters in one source unit and
 * divided by the meters in one target unit.
 */
namespace DrawingScan
{
    /// <summary>
    /// Converts lengths between the document length units the scanner meets.
    /// </summary>
    public static class UnitLengthConvert
    {
        public enum UnitType
        {
            METER,
            MM,
            CM,
            INCH,
            FEET,
            FEETINCHES,
            ANGSTROM,
            NANOMETER,
            MICRON,
            MIL,
            UIN
        }

        /// <summary>
        /// Example: 0.0001 METER to MM gives 0.1.
        /// </summary>
        public static double ConvertUnit(double value, UnitType origUnit, UnitType currUnit)
        {
            // Example: 2 INCH to MM gives 2 * 0.0254 / 0.001 = 50.8. When both units are the same,
            // the value comes back as given, up to floating-point rounding.
            return value * MetersPerUnit(origUnit) / MetersPerUnit(currUnit);
        }

        /// <summary>
        /// Feet-inches documents give their small values (tolerances) in inches.
        /// </summary>
        private static double MetersPerUnit(UnitType unit)
        {
            switch (unit)
            {
                case UnitType.MM:
                    return 0.001;
                case UnitType.CM:
                    return 0.01;
                case UnitType.INCH:
                // FEETINCHES uses the inch factor, so it converts exactly like INCH.
                case UnitType.FEETINCHES:
                    return 0.0254;
                case UnitType.FEET:
                    return 0.3048;
                case UnitType.ANGSTROM:
                    return 1e-10;
                case UnitType.NANOMETER:
                    return 1e-9;
                case UnitType.MICRON:
                    return 1e-6;
                case UnitType.MIL:
                    return 0.0000254;
                case UnitType.UIN:
                    return 0.0000000254;
                // METER, and any value not listed above, counts as one meter per unit.
                default:
                    return 1.0;
            }
        }
    }
}
