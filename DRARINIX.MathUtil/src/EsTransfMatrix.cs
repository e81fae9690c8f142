/*
 * Wraps a 4x4 double array and maps the Es geometry types through it: points go through
 * TransformPoint, directions through TransformVector, and the axis, plane and box overloads are
 * built from those two. The double[,] constructor and the MATRIX setter clone their argument, and
 * the getter returns a clone, so callers never share the stored array.
 */
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.MathUtil
{
    /// <summary>
    /// A 4x4 transform (column vectors, translation in [i,3]) that maps the Es geometry types:
    /// points move with the translation, directions only rotate and are renormalised when unit.
    /// </summary>
    public class EsTransfMatrix
    {
        private double[,] m_Matrix;

        public EsTransfMatrix()
        {
            // With no argument the transform is the identity, so anything mapped through it comes
            // back unchanged.
            m_Matrix = Matrix4X4.Identity();
        }

        /// <summary>Keeps a copy of the matrix; a null matrix is the identity.</summary>
        public EsTransfMatrix(double[,] matrix)
        {
            m_Matrix = matrix == null ? Matrix4X4.Identity() : (double[,])matrix.Clone();
        }

        /// <summary>From 16 values as Matrix4X4.CreateTransformationMatrix reads them.</summary>
        public EsTransfMatrix(double[] matrix)
        {
            // m_Matrix is still null here and is passed by ref so that CreateTransformationMatrix
            // sets it.
            Matrix4X4.CreateTransformationMatrix(matrix, ref m_Matrix);
        }

        public double[,] MATRIX
        {
            get { return (double[,])m_Matrix.Clone(); }
            // A null value resets the transform to the identity instead of storing null, which
            // every other member would dereference.
            set { m_Matrix = value == null ? Matrix4X4.Identity() : (double[,])value.Clone(); }
        }

        /// <summary>The 16 values as Matrix4X4.GetTransformationMatrixValue writes them.</summary>
        public double[] MATRIX1D
        {
            get
            {
                double[] values = new double[16];
                // The array is allocated with all 16 entries before it is handed over by ref.
                Matrix4X4.GetTransformationMatrixValue(m_Matrix, ref values);
                return values;
            }
        }

        public bool ISIDENTITY
        {
            get { return Matrix4X4.IsIdentityMatrix(m_Matrix); }
        }

        public static EsTransfMatrix operator *(EsTransfMatrix a, EsTransfMatrix b)
        {
            // r starts null and Product sets it; the constructor then clones it. A null operand
            // throws NullReferenceException.
            double[,] r = null;
            Matrix4X4.Product(a.m_Matrix, b.m_Matrix, ref r);
            return new EsTransfMatrix(r);
        }

        /// <summary>The inverse transform; a singular matrix gives the identity.</summary>
        public EsTransfMatrix GetInverseMatrix()
        {
            // inv is preset to the identity and passed by ref for the inverse to be written into
            // it.
            double[,] inv = Matrix4X4.Identity();
            Matrix4X4.GetInverseMatrix(m_Matrix, ref inv);
            return new EsTransfMatrix(inv);
        }

        public bool IsEqual(EsTransfMatrix other)
        {
            if (other == null)
            {
                return false;
            }
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    // The tolerance is absolute, not relative: a difference of 5e-10 counts as
                    // equal, but 2e-9 does not, even in a translation of 1000.
                    if (!MathUtility.EQ_M(m_Matrix[i, j], other.m_Matrix[i, j], MathUtility.ZeroTolerance))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public double[] TransformPoint(double[] point)
        {
            return Matrix4X4.TransformPoint(m_Matrix, point);
        }

        public double[] TransformVector(double[] vector)
        {
            return VectorMath.Vector3DTran(m_Matrix, vector);
        }

        public EsPoint Transform(EsPoint point)
        {
            return new EsPoint(TransformPoint(point.coord));
        }

        public EsVector Transform(EsVector vector)
        {
            return new EsVector(TransformVector(vector.coord));
        }

        public EsUnitVector Transform(EsUnitVector vector)
        {
            return new EsUnitVector(TransformVector(vector.coord));
        }

        /// <summary>Maps an axis (or a basis, whose reference direction moves too).</summary>
        public EsAxis1 Transform(EsAxis1 axis)
        {
            // The result takes the input's runtime type, so an EsAxis2 stays an EsAxis2 and keeps
            // its reference direction.
            EsAxis1 result = axis is EsAxis2 ? new EsAxis2() : new EsAxis1();
            result.location = Transform(axis.location);
            result.axis = Transform(axis.axis);
            if (axis is EsAxis2)
            {
                ((EsAxis2)result).ref_direction = Transform(((EsAxis2)axis).ref_direction);
            }
            return result;
        }

        public EsAxis2 Transform(EsAxis2 basis)
        {
            // The cast holds because the EsAxis1 overload creates an EsAxis2 whenever it is given
            // one.
            return (EsAxis2)Transform((EsAxis1)basis);
        }

        public EsPlane Transform(EsPlane plane)
        {
            EsPlane result = new EsPlane();
            result.basis_set = Transform(plane.basis_set);
            return result;
        }

        /// <summary>The axis-aligned box around the eight transformed corners.</summary>
        public Box3D Transform(Box3D box)
        {
            Box3D result = new Box3D();
            // Initialize is needed because Box3D() leaves every bound at zero, which would pull
            // the origin into the result.
            result.Initialize();
            // All eight corners are needed because a rotation can make any of them extreme. For
            // example, the unit square rotated 45° about z spans x from -0.707 to 0.707.
            foreach (double x in new double[] { box.xmin, box.xmax })
            {
                foreach (double y in new double[] { box.ymin, box.ymax })
                {
                    foreach (double z in new double[] { box.zmin, box.zmax })
                    {
                        result.Update(TransformPoint(new double[] { x, y, z }));
                    }
                }
            }
            return result;
        }

        /// <summary>A rotation by angle (radians) about the axis through the origin.</summary>
        public static EsTransfMatrix CreateRotationAboutOrigin(double[] axis, double angle)
        {
            // The angle is in radians. The axis need not be unit length and is not altered,
            // because the helper normalises a clone of it.
            return new EsTransfMatrix(MathUtility.CreateRotationAboutOrigin(axis, angle));
        }
    }
}
