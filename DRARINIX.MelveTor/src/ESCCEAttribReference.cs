/*
 * Carries a reference entity's label, CAD type code and polyline geometry, copied out of the
 * interop struct. Clone and GetTransformed each build a new instance from the label's and polyline
 * data's own Clone and GetTransformed. Clone2 turns the data back into the interop struct, and
 * Release releases the label and polyline data held by this instance.
 */
using UnifiedInterop;

namespace DRARINIX.MelveTor
{
    /// <summary>
    /// Reference PMI (point, axis, plane): the managed-side copy of
    /// UnifiedInterop.DRARINIXAttribReference, its geometry held as polyline data.
    /// </summary>
    public struct ESCCEAttribReference
    {
        public ESUSERSTRING UserLabel;
        public int CADType;
        public ESCCEPolylineData PolyData;

        /// <summary>
        /// Builds the label from its length and character data, and the polyline from its
        /// dimension, the two array lengths and the three arrays.
        /// </summary>
        public unsafe ESCCEAttribReference(USERSTRING userLabel, int cadType, DRARINIXPolylineData polyData)
        {
            UserLabel = new ESUSERSTRING(userLabel.Length, userLabel.StringData);
            CADType = cadType;
            PolyData = new ESCCEPolylineData(polyData.PolyDimension, polyData.PrimIndexLength, polyData.PolyTypesLength,
                polyData.PolyTypes, polyData.PrimeIndices, polyData.PolyLines);
        }

        internal void Release()
        {
            UserLabel.Release();
            PolyData.Release();
        }

        /// <summary>
        /// Only the polyline geometry takes the matrix and unit factor; the label and CADType are
        /// carried over unchanged.
        /// </summary>
        public ESCCEAttribReference GetTransformed(double[,] MatrixValue, double UnitConversion)
        {
            ESCCEAttribReference result = new ESCCEAttribReference();
            result.UserLabel = UserLabel.Clone();
            result.CADType = CADType;
            result.PolyData = PolyData.GetTransformed(MatrixValue, UnitConversion);
            return result;
        }

        public ESCCEAttribReference Clone()
        {
            ESCCEAttribReference result = new ESCCEAttribReference();
            result.UserLabel = UserLabel.Clone();
            result.CADType = CADType;
            result.PolyData = PolyData.Clone();
            return result;
        }

        public DRARINIXAttribReference Clone2()
        {
            DRARINIXAttribReference result = new DRARINIXAttribReference();
            result.UserLabel = UserLabel.Clone2();
            result.CADType = CADType;
            result.PolyData = PolyData.Clone2();
            return result;
        }
    }
}
