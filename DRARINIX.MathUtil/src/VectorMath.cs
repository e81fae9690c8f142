using System;

namespace DRARINIX.MathUtil
{
    /// <summary>Vector arithmetic on double[3] arrays, and point/direction transforms by 4x4 matrices.</summary>
    public static class VectorMath
    {
        public static double[] VectorAdd(double[] a, double[] b)
        {
            return new double[] { a[0] + b[0], a[1] + b[1], a[2] + b[2] };
        }

        public static double[] VectorSubtract(double[] a, double[] b)
        {
            return new double[] { a[0] - b[0], a[1] - b[1], a[2] - b[2] };
        }

        public static double[] VectorMultiply(double[] a, double scale)
        {
            return new double[] { a[0] * scale, a[1] * scale, a[2] * scale };
        }

        /// <summary>The row vector v times the 3x3 matrix m (rows m[0..2]).</summary>
        public static double[] VectorMultiply(double[] v, double[][] m)
        {
            double[] r = new double[3];
            for (int j = 0; j < 3; j++)
            {
                r[j] = v[0] * m[0][j] + v[1] * m[1][j] + v[2] * m[2][j];
            }
            return r;
        }

        public static double VectorDot(double[] a, double[] b)
        {
            return a[0] * b[0] + a[1] * b[1] + a[2] * b[2];
        }

        public static double[] VectorCross(double[] a, double[] b)
        {
            return Vector.Cross(a, b);
        }

        public static double VectorMagnitude(double[] a)
        {
            return Math.Sqrt(VectorDot(a, a));
        }

        /// <summary>Normalises v in place (a zero vector stays zero) and returns it.</summary>
        public static double[] VectorNormalise(double[] v)
        {
            Vector.Normalize(ref v);
            return v;
        }

        public static bool IsUnitVector(double[] v)
        {
            return MathUtility.EQ_M(VectorMagnitude(v), 1.0, MathUtility.ZeroTolerance);
        }

        /// <summary>The point m * (p, 1): rotation, scale and translation.</summary>
        public static double[] Point3DTran(double[,] m, double[] p)
        {
            return Matrix4X4.TransformPoint(m, p);
        }

        /// <summary>The direction m * (v, 0): rotation and scale only.</summary>
        public static double[] Vector3DTran(double[,] m, double[] v)
        {
            double[] r = new double[3];
            for (int i = 0; i < 3; i++)
            {
                r[i] = m[i, 0] * v[0] + m[i, 1] * v[1] + m[i, 2] * v[2];
            }
            return r;
        }
    }
}
