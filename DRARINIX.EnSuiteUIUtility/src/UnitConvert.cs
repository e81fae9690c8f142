using System;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>Conversion of lengths and angles between the program's units. Lengths are held in metres.</summary>
    public static partial class UnitConvert
    {
        /// <summary>How many of unit make one metre (1000 for millimetres); 1 for NONE.</summary>
        public static double GetUnitConversionFactor(CCEUNITS unit)
        {
            switch (unit)
            {
                case CCEUNITS.MILLIMETER: return 1000.0;
                case CCEUNITS.CENTIMETER: return 100.0;
                case CCEUNITS.INCH: return 1.0 / 0.0254;
                case CCEUNITS.FEET: return 1.0 / 0.3048;
                default: return 1.0;
            }
        }

        /// <summary>value, given in oldUnit, expressed in newUnit.</summary>
        public static double ConvertLinearUnitValue(double value, CCEUNITS oldUnit, CCEUNITS newUnit)
        {
            return value / GetUnitConversionFactor(oldUnit) * GetUnitConversionFactor(newUnit);
        }

        /// <summary>value, given in oldUnit, expressed in newUnit.</summary>
        public static double ConvertAngularUnitValue(double value, CCEANGULARUNITS oldUnit, CCEANGULARUNITS newUnit)
        {
            if (oldUnit == newUnit)
                return value;
            return newUnit == CCEANGULARUNITS.RADIAN ? value * Math.PI / 180.0 : value * 180.0 / Math.PI;
        }
    }
}
