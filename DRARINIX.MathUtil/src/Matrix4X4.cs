using System;

namespace DRARINIX.MathUtil
{
    /// <summary>
    /// 4x4 transforms as double[4,4], acting on column vectors (translation in [i,3]), so the
    /// product A x B applies B first.
    /// </summary>
    public class Matrix4X4
    {
        public static double[,] Identity()
        {
            double[,] m = new double[4, 4];
            for (int i = 0; i < 4; i++)
            {
                m[i, i] = 1.0;
            }
            return m;
        }

        /// <summary>result = a x b; result may be a or b. A null operand reads as the identity: the
        /// callers multiply a new assembly root's cumulative matrix, which stays null until its
        /// display is built, by its components' local ones (explode, flatten assembly, multibody to
        /// assembly).</summary>
        public static void Product(double[,] a, double[,] b, ref double[,] result)
        {
            a = a ?? Identity();
            b = b ?? Identity();
            double[,] r = new double[4, 4];
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    for (int k = 0; k < 4; k++)
                    {
                        r[i, j] += a[i, k] * b[k, j];
                    }
                }
            }
            result = r;
        }

        public static double[] TransformPoint(double[,] m, double[] p)
        {
            double[] r = new double[3];
            for (int i = 0; i < 3; i++)
            {
                r[i] = m[i, 0] * p[0] + m[i, 1] * p[1] + m[i, 2] * p[2] + m[i, 3];
            }
            double w = m[3, 0] * p[0] + m[3, 1] * p[1] + m[3, 2] * p[2] + m[3, 3];
            if (w != 0 && w != 1)
            {
                r[0] /= w;
                r[1] /= w;
                r[2] /= w;
            }
            return r;
        }

        public static double GetMatrixDeterminant(double[,] m)
        {
            double[,] lu = (double[,])m.Clone();
            double det = 1.0;
            int[] perm;
            if (!Decompose(lu, out perm, ref det))
            {
                return 0.0;
            }
            for (int i = 0; i < 4; i++)
            {
                det *= lu[i, i];
            }
            return det;
        }

        /// <summary>
        /// Writes the inverse of m into inverse and returns true; a singular matrix gives false and
        /// leaves inverse as it was.
        /// </summary>
        public static bool GetInverseMatrix(double[,] m, ref double[,] inverse)
        {
            double[,] a = (double[,])m.Clone();
            double[,] inv = Identity();
            for (int c = 0; c < 4; c++)
            {
                int pivot = c;
                for (int r = c + 1; r < 4; r++)
                {
                    if (Math.Abs(a[r, c]) > Math.Abs(a[pivot, c]))
                    {
                        pivot = r;
                    }
                }
                if (Math.Abs(a[pivot, c]) < 1e-15)
                {
                    return false;
                }
                for (int j = 0; j < 4; j++)
                {
                    double t = a[c, j]; a[c, j] = a[pivot, j]; a[pivot, j] = t;
                    t = inv[c, j]; inv[c, j] = inv[pivot, j]; inv[pivot, j] = t;
                }
                double d = a[c, c];
                for (int j = 0; j < 4; j++)
                {
                    a[c, j] /= d;
                    inv[c, j] /= d;
                }
                for (int r = 0; r < 4; r++)
                {
                    if (r != c && a[r, c] != 0)
                    {
                        double f = a[r, c];
                        for (int j = 0; j < 4; j++)
                        {
                            a[r, j] -= f * a[c, j];
                            inv[r, j] -= f * inv[c, j];
                        }
                    }
                }
            }
            inverse = inv;
            return true;
        }

        /// <summary>The same inverse on jagged [4][4] arrays, written into inverse's rows.</summary>
        public static bool Invert(double[][] m, double[][] inverse)
        {
            double[,] a = new double[4, 4];
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    a[i, j] = m[i][j];
                }
            }
            double[,] inv = null;
            if (!GetInverseMatrix(a, ref inv))
            {
                return false;
            }
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    inverse[i][j] = inv[i, j];
                }
            }
            return true;
        }

        public static bool IsIdentityMatrix(double[,] m)
        {
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    if (!MathUtility.EQ_M(m[i, j], i == j ? 1.0 : 0.0, MathUtility.ZeroTolerance))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 16 values read row by row into double[4,4]: values[4*i+j] is [i,j]. A plane from
        /// GlUtility.Set3DTextTransfMatrix so gives its axes as columns and its origin as the
        /// translation; a matrix read from GL (column-major) comes out transposed.
        /// </summary>
        public static void CreateTransformationMatrix(double[] glMatrix, ref double[,] matrix)
        {
            matrix = new double[4, 4];
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    matrix[i, j] = glMatrix[4 * i + j];
                }
            }
        }

        /// <summary>The reverse of CreateTransformationMatrix: double[4,4] to 16 values, row by row.</summary>
        public static void GetTransformationMatrixValue(double[,] matrix, ref double[] glMatrix)
        {
            if (glMatrix == null || glMatrix.Length < 16)
            {
                glMatrix = new double[16];
            }
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    glMatrix[4 * i + j] = matrix[i, j];
                }
            }
        }

        private static bool Decompose(double[,] a, out int[] perm, ref double det)
        {
            perm = new int[4];
            for (int i = 0; i < 4; i++)
            {
                perm[i] = i;
            }
            for (int c = 0; c < 4; c++)
            {
                int pivot = c;
                for (int r = c + 1; r < 4; r++)
                {
                    if (Math.Abs(a[r, c]) > Math.Abs(a[pivot, c]))
                    {
                        pivot = r;
                    }
                }
                if (a[pivot, c] == 0)
                {
                    return false;
                }
                if (pivot != c)
                {
                    det = -det;
                    for (int j = 0; j < 4; j++)
                    {
                        double t = a[c, j]; a[c, j] = a[pivot, j]; a[pivot, j] = t;
                    }
                }
                for (int r = c + 1; r < 4; r++)
                {
                    double f = a[r, c] / a[c, c];
                    for (int j = c; j < 4; j++)
                    {
                        a[r, j] -= f * a[c, j];
                    }
                }
            }
            return true;
        }
    }
}
