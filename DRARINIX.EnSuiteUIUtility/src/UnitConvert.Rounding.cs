using System;

namespace DRARINIX.EnSuiteUIUtility
{
    public static partial class UnitConvert
    {
        /// <summary>value rounded to precision decimals and written with exactly that many.</summary>
        public static string GetRoundedValueAsString(double value, int precision)
        {
            return Math.Round(value, precision, MidpointRounding.AwayFromZero).ToString("F" + precision);
        }
    }
}
