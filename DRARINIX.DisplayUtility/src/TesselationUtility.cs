using System;
using System.Collections;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;

namespace DRARINIX.DisplayUtility
{
    /// <summary>
    /// Geometry on tessellation data: roots of a cubic, the circle through three points, and the
    /// box of a point set along two directions.
    /// </summary>
    public static class TesselationUtility
    {
        /// <summary>
        /// Real roots of a*x^3 + b*x^2 + c*x + d = 0 into roots[0..2]; slots with no real root,
        /// or all of them when a is zero, hold NaN.
        /// </summary>
        public static void SolveCubicUsingCubicFormula(double a, double b, double c, double d, ref double[] roots)
        {
            roots[0] = roots[1] = roots[2] = double.NaN;
            if (a == 0)
                return;
            double p = (3 * a * c - b * b) / (3 * a * a);
            double q = (2 * b * b * b - 9 * a * b * c + 27 * a * a * d) / (27 * a * a * a);
            double shift = -b / (3 * a);
            double disc = q * q / 4 + p * p * p / 27;
            if (disc > 0)
            {
                double s = Math.Sqrt(disc);
                roots[0] = Cbrt(-q / 2 + s) + Cbrt(-q / 2 - s) + shift;
            }
            else if (p == 0)
            {
                roots[0] = roots[1] = roots[2] = shift;
            }
            else
            {
                double r = 2 * Math.Sqrt(-p / 3);
                double phi = Math.Acos(Math.Max(-1, Math.Min(1, 3 * q / (p * r))));
                for (int k = 0; k < 3; k++)
                    roots[k] = r * Math.Cos((phi - 2 * Math.PI * k) / 3) + shift;
            }
        }

        private static double Cbrt(double x)
        {
            return x < 0 ? -Math.Pow(-x, 1.0 / 3.0) : Math.Pow(x, 1.0 / 3.0);
        }

        /// <summary>
        /// The circle through three points: centre, unit axis and radius. False when the points
        /// lie on one line.
        /// </summary>
        public static bool CreateCircleUsing3Points(double[] p1, double[] p2, double[] p3, ref double[] center, ref double[] axis, ref double radius)
        {
            double[] a = VectorMath.VectorSubtract(p2, p1);
            double[] b = VectorMath.VectorSubtract(p3, p1);
            double[] n = VectorMath.VectorCross(a, b);
            double nn = VectorMath.VectorDot(n, n);
            if (nn < 1e-20)
                return false;
            double[] term1 = VectorMath.VectorMultiply(VectorMath.VectorCross(n, a), VectorMath.VectorDot(b, b));
            double[] term2 = VectorMath.VectorMultiply(VectorMath.VectorCross(b, n), VectorMath.VectorDot(a, a));
            double[] offset = VectorMath.VectorMultiply(VectorMath.VectorAdd(term1, term2), 1.0 / (2 * nn));
            center = VectorMath.VectorAdd(p1, offset);
            axis = VectorMath.VectorMultiply(n, 1.0 / Math.Sqrt(nn));
            radius = VectorMath.VectorMagnitude(offset);
            return true;
        }

        /// <summary>
        /// True when the point lies in the circle's plane and at its radius from the centre,
        /// within a thousandth of the radius.
        /// </summary>
        public static bool CheckIfPointLiesOnCircle(double[] center, double[] axis, double radius, double[] point)
        {
            double tol = 1e-3 * Math.Max(radius, 1e-6);
            double[] v = VectorMath.VectorSubtract(point, center);
            double height = VectorMath.VectorDot(v, axis);
            double[] inPlane = VectorMath.VectorSubtract(v, VectorMath.VectorMultiply(axis, height));
            return Math.Abs(height) <= tol && Math.Abs(VectorMath.VectorMagnitude(inPlane) - radius) <= tol;
        }

        /// <summary>
        /// The eight corners (double[3] each) of the box that holds the points (double[3] each)
        /// with its edges along dir1, dir2 and their cross product. With no points the corners of
        /// bbox are taken.
        /// </summary>
        /// <summary>
        /// The point where the box face normal to dir touches the points: on the line from midPoint
        /// along dir, at the largest projection of a point onto dir. distance is how far that face
        /// lies inside the plane diagonalLength along dir from midPoint.
        /// </summary>
        public static double[] ObtainPointOnTesselationBBoxFace(double[] midPoint, double diagonalLength, double[] dir, ref ArrayList points, ref double distance)
        {
            double[] unitDir = (double[])dir.Clone();
            Vector.Normalize(ref unitDir);
            double maxProjection = double.MinValue;
            foreach (double[] point in points)
            {
                double projection = (point[0] - midPoint[0]) * unitDir[0] + (point[1] - midPoint[1]) * unitDir[1] + (point[2] - midPoint[2]) * unitDir[2];
                if (projection > maxProjection)
                    maxProjection = projection;
            }
            if (points.Count == 0)
                maxProjection = 0.0;
            distance = diagonalLength - maxProjection;
            return new double[] { midPoint[0] + unitDir[0] * maxProjection, midPoint[1] + unitDir[1] * maxProjection, midPoint[2] + unitDir[2] * maxProjection };
        }

        public static void ComputeBBoxFor2Dirs(double[] dir1, double[] dir2, ArrayList points, Box3D bbox, ref ArrayList corners)
        {
            double[][] axes = new double[3][];
            axes[0] = VectorMath.VectorNormalise(dir1);
            axes[2] = VectorMath.VectorNormalise(VectorMath.VectorCross(dir1, dir2));
            axes[1] = VectorMath.VectorCross(axes[2], axes[0]);
            ArrayList source = points;
            if (source == null || source.Count == 0)
            {
                source = new ArrayList();
                foreach (double x in new[] { bbox.xmin, bbox.xmax })
                    foreach (double y in new[] { bbox.ymin, bbox.ymax })
                        foreach (double z in new[] { bbox.zmin, bbox.zmax })
                            source.Add(new double[] { x, y, z });
            }
            double[] min = { double.MaxValue, double.MaxValue, double.MaxValue };
            double[] max = { double.MinValue, double.MinValue, double.MinValue };
            foreach (double[] point in source)
            {
                for (int k = 0; k < 3; k++)
                {
                    double t = VectorMath.VectorDot(point, axes[k]);
                    min[k] = Math.Min(min[k], t);
                    max[k] = Math.Max(max[k], t);
                }
            }
            corners.Clear();
            for (int i = 0; i < 8; i++)
            {
                double[] corner = new double[3];
                for (int k = 0; k < 3; k++)
                {
                    double t = ((i >> k) & 1) == 0 ? min[k] : max[k];
                    corner = VectorMath.VectorAdd(corner, VectorMath.VectorMultiply(axes[k], t));
                }
                corners.Add(corner);
            }
        }
    }
}
