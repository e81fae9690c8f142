using System;

namespace DRARINIX.EnSuiteUIUtility
{
    public static partial class UnitConvert
    {
        /// <summary>The short name of a linear unit, as the unit combo boxes show it.</summary>
        public static string GetUnitAsString(CCEUNITS unit)
        {
            switch (unit)
            {
                case CCEUNITS.MILLIMETER: return "mm";
                case CCEUNITS.CENTIMETER: return "cm";
                case CCEUNITS.METER: return "m";
                case CCEUNITS.INCH: return "inch";
                case CCEUNITS.FEET: return "ft";
                default: return "";
            }
        }

        /// <summary>The name of an angular unit.</summary>
        public static string GetUnitAsString(CCEANGULARUNITS unit)
        {
            return unit == CCEANGULARUNITS.RADIAN ? "radian" : "degree";
        }

        /// <summary>How many of the angular unit make one radian (the kernel's angles): 180/pi for degrees.</summary>
        public static double GetUnitConversionFactor(CCEANGULARUNITS unit)
        {
            return unit == CCEANGULARUNITS.RADIAN ? 1.0 : 180.0 / Math.PI;
        }
    }
}
