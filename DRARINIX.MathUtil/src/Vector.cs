using System;

namespace DRARINIX.MathUtil
{
    /// <summary>
    /// A float 3D vector, and the static vector helpers on double[3] arrays that most callers use.
    /// Methods that fill a result array write into the array they are given.
    /// </summary>
    public class Vector
    {
        public float x;
        public float y;
        public float z;

        public Vector(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector(double[] v) : this((float)v[0], (float)v[1], (float)v[2])
        {
        }

        public static float Dot(Vector a, Vector b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        /// <summary>Makes the vector unit length; a zero vector stays as it is.</summary>
        public void Normalize()
        {
            float len = (float)Math.Sqrt(x * x + y * y + z * z);
            if (len > 0)
            {
                x /= len;
                y /= len;
                z /= len;
            }
        }

        public static double Dot(double[] a, double[] b)
        {
            return a[0] * b[0] + a[1] * b[1] + a[2] * b[2];
        }

        public static double[] Cross(double[] a, double[] b)
        {
            return new double[] { a[1] * b[2] - a[2] * b[1], a[2] * b[0] - a[0] * b[2], a[0] * b[1] - a[1] * b[0] };
        }

        public static double[] Subtract(double[] a, double[] b)
        {
            return new double[] { a[0] - b[0], a[1] - b[1], a[2] - b[2] };
        }

        public static double Length(double[] v)
        {
            return Math.Sqrt(Dot(v, v));
        }

        public static double Distance(double[] a, double[] b)
        {
            return Length(Subtract(a, b));
        }

        /// <summary>Makes v unit length in place; a zero vector stays as it is.</summary>
        public static void Normalize(ref double[] v)
        {
            double len = Length(v);
            if (len > 0)
            {
                v[0] /= len;
                v[1] /= len;
                v[2] /= len;
            }
        }

        /// <summary>Writes the unit vector from start towards end into result.</summary>
        public static void FindUnitVector(double[] start, double[] end, double[] result)
        {
            double[] d = Subtract(end, start);
            Normalize(ref d);
            Array.Copy(d, result, 3);
        }

        /// <summary>Writes start + distance * direction into result (result may be start itself).</summary>
        public static void FindEndPoint(double[] start, double distance, double[] direction, double[] result)
        {
            for (int i = 0; i < 3; i++)
            {
                result[i] = start[i] + distance * direction[i];
            }
        }

        public static bool IsZeroVector(double[] v)
        {
            return IsZeroVector(v, MathUtility.ZeroTolerance);
        }

        public static bool IsZeroVector(double[] v, double tolerance)
        {
            return Length(v) <= tolerance;
        }

        /// <summary>The angle between two vectors in radians, 0 to pi; -1 when either is zero.</summary>
        public static double FindAngleBtwn2Vect(double[] a, double[] b)
        {
            double la = Length(a), lb = Length(b);
            if (la <= MathUtility.ZeroTolerance || lb <= MathUtility.ZeroTolerance)
            {
                return -1;
            }
            double c = Dot(a, b) / (la * lb);
            return Math.Acos(Math.Max(-1.0, Math.Min(1.0, c)));
        }

        /// <summary>True when the vectors point the same way (an opposite direction is not parallel here).</summary>
        public static bool IsParallel(double[] a, double[] b)
        {
            return IsParallel(a, b, MathUtility.AngleTolerance);
        }

        public static bool IsParallel(double[] a, double[] b, double tolerance)
        {
            return SinOfAngle(a, b, tolerance) && Dot(a, b) > 0;
        }

        public static bool AreVectorsAntiParallel(double[] a, double[] b)
        {
            return AreVectorsAntiParallel(a, b, MathUtility.AngleTolerance);
        }

        /// <summary>True when the vectors point opposite ways, the sine of their angle within tolerance.</summary>
        public static bool AreVectorsAntiParallel(double[] a, double[] b, double tolerance)
        {
            return SinOfAngle(a, b, tolerance) && Dot(a, b) < 0;
        }

        private static bool SinOfAngle(double[] a, double[] b, double tolerance)
        {
            double la = Length(a), lb = Length(b);
            if (la <= MathUtility.ZeroTolerance || lb <= MathUtility.ZeroTolerance)
            {
                return false;
            }
            return Length(Cross(a, b)) / (la * lb) <= tolerance;
        }
    }
}
