namespace DRARINIX.EnSuiteUIUtility
{
    public static partial class UnitConvert
    {
        /// <summary>
        /// Factor from a density in kg per cubic metre to the mass unit per cubic length unit that
        /// is shown with unit: g/mm³, g/cm³, lb/in³, lb/ft³ or kg/m³.
        /// </summary>
        public static double GetDensityConversionFactor(CCEUNITS unit)
        {
            const double poundsPerKilogram = 1.0 / 0.45359237;
            switch (unit)
            {
                case CCEUNITS.MILLIMETER: return 1.0e-6;
                case CCEUNITS.CENTIMETER: return 1.0e-3;
                case CCEUNITS.INCH: return poundsPerKilogram * 0.0254 * 0.0254 * 0.0254;
                case CCEUNITS.FEET: return poundsPerKilogram * 0.3048 * 0.3048 * 0.3048;
                default: return 1.0;
            }
        }
    }
}
