/*
 * Holds a labelled coordinate system as a flat array of nine doubles, copied on construction so
 * the caller's array stays independent. GetTransformed works on a Clone: it scales and moves the
 * origin as a point, and turns the two directions with only the matrix's 3x3 part. Clone keeps the
 * managed form and Clone2 builds the interop form.
 */
using UnifiedInterop;

namespace DRARINIX.MelveTor
{
    /// <summary>
    /// Coordinate system PMI: the managed-side copy of UnifiedInterop.DRARINIXCoOrdinateSystem.
    /// CoordSys holds nine values: origin, normal and reference direction.
    /// </summary>
    public struct ESCCECoOrdinateSystem
    {
        public ESUSERSTRING UserLabel;
        public double[] CoordSys;

        public unsafe ESCCECoOrdinateSystem(USERSTRING userLabel, double[] coordSys)
        {
            UserLabel = new ESUSERSTRING(userLabel.Length, userLabel.StringData);
            // A null array stays null; any other is copied whatever its length.
            CoordSys = coordSys == null ? null : (double[])coordSys.Clone();
        }

        internal void Release()
        {
            UserLabel.Release();
            CoordSys = null;
        }

        /// <summary>
        /// The origin (values 0-2) is divided by the unit factor and moved by the matrix; the
        /// normal (3-5) and reference direction (6-8) are only turned by it.
        /// </summary>
        public ESCCECoOrdinateSystem GetTransformed(double[,] MatrixValue, double UnitConversion)
        {
            ESCCECoOrdinateSystem result = Clone();
            // A null or short array cannot hold all three parts, so it comes back as a plain copy.
            if (result.CoordSys == null || result.CoordSys.Length < 9)
                return result;
            // Reads from this instance's array while writing into the clone's separate copy, so
            // values written earlier in the loop never feed later ones.
            double[] origin = new double[] { CoordSys[0] / UnitConversion, CoordSys[1] / UnitConversion, CoordSys[2] / UnitConversion };
            double[] moved = DRARINIX.MathUtil.Matrix4X4.TransformPoint(MatrixValue, origin);
            // When TransformPoint returns null, the scaled but unmoved origin is kept.
            if (moved != null)
                origin = moved;
            for (int i = 0; i < 3; i++)
            {
                result.CoordSys[i] = origin[i];
                // axis takes 3, then 6. Directions get no translation and no unit division, and
                // are not renormalised. With row 0 = (0,-1,0) and row 1 = (1,0,0), a normal of
                // (1,0,0) becomes (0,1,0).
                for (int axis = 3; axis < 9; axis += 3)
                {
                    result.CoordSys[axis + i] = MatrixValue[i, 0] * CoordSys[axis] + MatrixValue[i, 1] * CoordSys[axis + 1]
                        + MatrixValue[i, 2] * CoordSys[axis + 2];
                }
            }
            return result;
        }

        public ESCCECoOrdinateSystem Clone()
        {
            ESCCECoOrdinateSystem result = new ESCCECoOrdinateSystem();
            result.UserLabel = UserLabel.Clone();
            result.CoordSys = CoordSys == null ? null : (double[])CoordSys.Clone();
            return result;
        }

        public DRARINIXCoOrdinateSystem Clone2()
        {
            DRARINIXCoOrdinateSystem result = new DRARINIXCoOrdinateSystem();
            result.UserLabel = UserLabel.Clone2();
            result.CoordSys = CoordSys == null ? null : (double[])CoordSys.Clone();
            return result;
        }
    }
}
