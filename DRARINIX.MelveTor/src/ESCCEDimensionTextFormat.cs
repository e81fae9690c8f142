/*
 * Holds the settings that format dimension text: a display unit, a decimal flag, a precision value
 * and an angle display factor. Each copy method copies the fields one by one into a new value,
 * either of this struct or of the interop format struct. Release sets every field to zero.
 */
using System;
using UnifiedInterop;

namespace DRARINIX.MelveTor
{
    public struct ESCCEDimensionTextFormat
    {
        public Int32 IsDecimal;
        public double PrecisionValue;
        public Int32 AngleDisplayFactor;
        public UnifiedInterop.DIMTEXT_DISP_UNIT DimDisplayUnit;

        /// <summary>
        /// The parameters come in the order unit, decimal flag, precision, angle factor, which
        /// differs from the order the fields are declared in.
        /// </summary>
        public ESCCEDimensionTextFormat(UnifiedInterop.DIMTEXT_DISP_UNIT DispUnit,int Isdecimal,double pValue,int adFactor)
        {
            DimDisplayUnit = DispUnit;
            IsDecimal = Isdecimal;
            PrecisionValue = pValue;
            AngleDisplayFactor = adFactor;
        }

        /// <summary>
        /// The enum field accepts the literal 0 through C#'s implicit zero conversion. The struct
        /// holds no memory, so nothing is freed here.
        /// </summary>
        internal void Release()
        {
            DimDisplayUnit = 0;
            IsDecimal = 0;
            PrecisionValue = 0;
            AngleDisplayFactor = 0;
        }

        public ESCCEDimensionTextFormat GetTransformed(double[,] MatrixValue, double UnitConversion)
        {
            ESCCEDimensionTextFormat tempdata = new ESCCEDimensionTextFormat();
            tempdata.DimDisplayUnit = DimDisplayUnit;
            tempdata.IsDecimal = IsDecimal;
            tempdata.PrecisionValue = PrecisionValue;
            tempdata.AngleDisplayFactor = AngleDisplayFactor;
            return tempdata;
        }

        public ESCCEDimensionTextFormat Clone()
        {
            ESCCEDimensionTextFormat tempdata = new ESCCEDimensionTextFormat();
            tempdata.DimDisplayUnit = DimDisplayUnit;
            tempdata.IsDecimal = IsDecimal;
            tempdata.PrecisionValue = PrecisionValue;
            tempdata.AngleDisplayFactor = AngleDisplayFactor;
            return tempdata;
        }

        /// <summary>
        /// Copies the four values into a new interop format struct.
        /// </summary>
        public UnifiedInterop.DRARINIXDimensionTextFormat Clone2()
        {
            UnifiedInterop.DRARINIXDimensionTextFormat tempdata = new UnifiedInterop.DRARINIXDimensionTextFormat();
            tempdata.DimDisplayUnit = DimDisplayUnit;
            tempdata.IsDecimal = IsDecimal;
            tempdata.PrecisionValue = PrecisionValue;
            tempdata.AngleDisplayFactor = AngleDisplayFactor;
            return tempdata;
        }
    }
}
