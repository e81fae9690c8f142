using System;
using System.Collections;
using System.Collections.Generic;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.MathUtil
{
    /// <summary>
    /// Geometry helpers: tolerant comparisons, projections, intersections, rotations, arcs and
    /// bounding boxes. Matrices are double[4,4] acting on column vectors (see Matrix4X4); angles
    /// are in radians unless a method says degrees.
    /// </summary>
    public static class MathUtility
    {
        /// <summary>Lengths at or below this are zero.</summary>
        public const double ZeroTolerance = 1e-9;

        /// <summary>Sine of the largest angle at which two directions still count as parallel.</summary>
        public const double AngleTolerance = 1e-6;

        #region Tolerant comparisons
        public static bool EQ_0(double a, double tol)
        {
            return Math.Abs(a) <= tol;
        }

        public static bool EQ_M(double a, double b, double tol)
        {
            return Math.Abs(a - b) <= tol;
        }

        public static bool LE_M(double a, double b, double tol)
        {
            return a <= b + tol;
        }

        public static bool GE_M(double a, double b, double tol)
        {
            return a >= b - tol;
        }

        public static bool G_M(double a, double b, double tol)
        {
            return a > b + tol;
        }
        #endregion

        #region Vectors and points
        public static bool IsParallel(double[] a, double[] b)
        {
            return Vector.IsParallel(a, b);
        }

        public static bool IsParallel(EsVector a, EsVector b)
        {
            return Vector.IsParallel(a.coord, b.coord);
        }

        public static bool AreVectorsAntiParallel(double[] a, double[] b)
        {
            return Vector.AreVectorsAntiParallel(a, b);
        }

        public static bool AreVectorsAntiParallel(double[] a, double[] b, double tol)
        {
            return Vector.AreVectorsAntiParallel(a, b, tol);
        }

        public static bool AreVectorsAntiParallel(EsVector a, EsVector b)
        {
            return Vector.AreVectorsAntiParallel(a.coord, b.coord);
        }

        public static bool AreVectorsAntiParallel(EsVector a, EsVector b, double tol)
        {
            return Vector.AreVectorsAntiParallel(a.coord, b.coord, tol);
        }

        public static EsPoint FindEndPoint(EsPoint start, double distance, EsVector direction)
        {
            EsPoint end = new EsPoint();
            Vector.FindEndPoint(start.coord, distance, direction.coord, end.coord);
            return end;
        }

        public static EsPoint ComputeMidPoint(EsPoint a, EsPoint b)
        {
            return new EsPoint((a.coord[0] + b.coord[0]) / 2, (a.coord[1] + b.coord[1]) / 2, (a.coord[2] + b.coord[2]) / 2);
        }

        /// <summary>A unit vector perpendicular to v (false, and result untouched, for a zero v).</summary>
        public static bool GetPerpendicularVector(double[] v, ref double[] result)
        {
            if (Vector.IsZeroVector(v))
            {
                return false;
            }
            // Cross with the world axis least aligned with v.
            double ax = Math.Abs(v[0]), ay = Math.Abs(v[1]), az = Math.Abs(v[2]);
            double[] other = ax <= ay && ax <= az ? new double[] { 1, 0, 0 } : (ay <= az ? new double[] { 0, 1, 0 } : new double[] { 0, 0, 1 });
            double[] p = Vector.Cross(v, other);
            Vector.Normalize(ref p);
            result = p;
            return true;
        }

        /// <summary>
        /// The angle from a to b (radians). With a normal it is signed, positive when a turns to b
        /// anticlockwise seen from the normal's tip, in (-pi, pi]; unsigned (0 to pi) without.
        /// </summary>
        public static EsGeomError EsAngleBetweenUnitVectors(EsUnitVector a, EsUnitVector b, ref double angle)
        {
            if (Vector.IsZeroVector(a.coord) || Vector.IsZeroVector(b.coord))
            {
                return EsGeomError.ERR_ZERO_VECTOR;
            }
            angle = Vector.FindAngleBtwn2Vect(a.coord, b.coord);
            return EsGeomError.INFO_NO_ERROR;
        }

        public static EsGeomError EsAngleBetweenUnitVectors(EsUnitVector a, EsUnitVector b, EsUnitVector normal, ref double angle, bool signed = true)
        {
            EsGeomError err = EsAngleBetweenUnitVectors(a, b, ref angle);
            if (err == EsGeomError.INFO_NO_ERROR && signed && Vector.Dot(Vector.Cross(a.coord, b.coord), normal.coord) < 0)
            {
                angle = -angle;
            }
            return err;
        }

        /// <summary>Rotates point (in place) about the axis through the origin by angle degrees.</summary>
        public static void RotatePointAboutAxis(double angleDegrees, double[] axis, ref double[] point)
        {
            point = Matrix4X4.TransformPoint(CreateRotationAboutOrigin(axis, angleDegrees * Math.PI / 180.0), point);
        }

        public static double AreaOfTriangle(double[] p0, double[] p1, double[] p2)
        {
            return AreaOfTriangle(Vector.Subtract(p1, p0), Vector.Subtract(p2, p0));
        }

        /// <summary>Area of the triangle spanned by two edge vectors from a common corner.</summary>
        public static double AreaOfTriangle(double[] edge1, double[] edge2)
        {
            return Vector.Length(Vector.Cross(edge1, edge2)) / 2.0;
        }

        /// <summary>Area of the triangle whose three corners are the nine values of v.</summary>
        public static double AreaOfTriangle(double[] v)
        {
            return AreaOfTriangle(new double[] { v[0], v[1], v[2] }, new double[] { v[3], v[4], v[5] }, new double[] { v[6], v[7], v[8] });
        }

        /// <summary>Signed volume of the tetrahedron (origin, a, b, c): positive when a, b, c turn anticlockwise seen from the origin's far side.</summary>
        public static double VolumeOfTetrahedronWithSign(double[] a, double[] b, double[] c)
        {
            return Vector.Dot(a, Vector.Cross(b, c)) / 6.0;
        }

        public static double VolumeOfTetrahedron(double[] a, double[] b, double[] c)
        {
            return Math.Abs(VolumeOfTetrahedronWithSign(a, b, c));
        }
        #endregion

        #region Rotations and matrices
        /// <summary>Rotation by angle (right-handed about axis) about the axis through the origin.</summary>
        public static double[,] CreateRotationAboutOrigin(double[] axis, double angle)
        {
            double[] u = (double[])axis.Clone();
            Vector.Normalize(ref u);
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            double x = u[0], y = u[1], z = u[2];
            return new double[,]
            {
                { t * x * x + c,     t * x * y - s * z, t * x * z + s * y, 0 },
                { t * x * y + s * z, t * y * y + c,     t * y * z - s * x, 0 },
                { t * x * z - s * y, t * y * z + s * x, t * z * z + c,     0 },
                { 0, 0, 0, 1 }
            };
        }

        /// <summary>Rotation by angle about the axis through point along direction.</summary>
        public static double[,] CreateRotationAboutArbitraryAxis(double[] point, double[] direction, double angle)
        {
            double[,] m = CreateRotationAboutOrigin(direction, angle);
            double[] moved = Matrix4X4.TransformPoint(m, point);
            for (int i = 0; i < 3; i++)
            {
                m[i, 3] = point[i] - moved[i];
            }
            return m;
        }

        /// <summary>The matrix without its translation.</summary>
        public static void GetRotationMatrixFromTransMatrix(double[,] matrix, ref double[,] rotation)
        {
            rotation = (double[,])matrix.Clone();
            for (int i = 0; i < 3; i++)
            {
                rotation[i, 3] = 0;
                rotation[3, i] = 0;
            }
            rotation[3, 3] = 1;
        }

        /// <summary>Maps a point from a view plane's own frame (16 values, row-major) into the model.</summary>
        public static void TransformPointToViewPlane(double[] plane, double[] point, ref double[] result)
        {
            double[,] m = null;
            Matrix4X4.CreateTransformationMatrix(plane, ref m);
            result = Matrix4X4.TransformPoint(m, point);
        }
        #endregion

        #region Projections and intersections
        /// <summary>Projects point onto the axis line: param is the distance along the axis from its location.</summary>
        public static EsGeomError EsAxisProjectPoint(EsAxis1 axis, EsPoint point, ref double param, ref EsPoint projection)
        {
            if (Vector.IsZeroVector(axis.axis.coord))
            {
                return EsGeomError.ERR_ZERO_VECTOR;
            }
            double[] dir = (double[])axis.axis.coord.Clone();
            Vector.Normalize(ref dir);
            param = Vector.Dot(Vector.Subtract(point.coord, axis.location.coord), dir);
            projection = new EsPoint();
            Vector.FindEndPoint(axis.location.coord, param, dir, projection.coord);
            return EsGeomError.INFO_NO_ERROR;
        }

        public static EsGeomError EsProjectPointToLine(EsLine line, EsPoint point, ref double param, ref EsPoint projection)
        {
            return EsAxisProjectPoint(line.basis_set, point, ref param, ref projection);
        }

        /// <summary>Projects point onto the plane; u and v are its coordinates along ref_direction and normal x ref_direction.</summary>
        public static EsGeomError EsProjectPointToPlane(EsPlane plane, EsPoint point, ref double u, ref double v, ref EsPoint projection)
        {
            double[] n = (double[])plane.basis_set.axis.coord.Clone();
            if (Vector.IsZeroVector(n))
            {
                return EsGeomError.ERR_ZERO_VECTOR;
            }
            Vector.Normalize(ref n);
            double[] d = Vector.Subtract(point.coord, plane.basis_set.location.coord);
            double[] p = Vector.Subtract(point.coord, VectorMath.VectorMultiply(n, Vector.Dot(d, n)));
            double[] r = (double[])plane.basis_set.ref_direction.coord.Clone();
            Vector.Normalize(ref r);
            double[] rv = Vector.Cross(n, r);
            double[] dp = Vector.Subtract(p, plane.basis_set.location.coord);
            u = Vector.Dot(dp, r);
            v = Vector.Dot(dp, rv);
            projection = new EsPoint(p);
            return EsGeomError.INFO_NO_ERROR;
        }

        /// <summary>Where the line meets the plane; param is the distance along the line's direction.</summary>
        public static EsGeomError EsLineIntersectToPlane(EsLine line, EsPlane plane, ref double param, ref EsPoint point)
        {
            double t = 0;
            if (IntersectLineWithPlane(line.basis_set.location.coord, line.basis_set.axis.coord,
                plane.basis_set.location.coord, plane.basis_set.axis.coord, ref t) != 1)
            {
                return EsGeomError.ERR_NO_INTERSECTION;
            }
            double[] dir = (double[])line.basis_set.axis.coord.Clone();
            point = new EsPoint();
            Vector.FindEndPoint(line.basis_set.location.coord, t, dir, point.coord);
            param = t * Vector.Length(dir);
            return EsGeomError.INFO_NO_ERROR;
        }

        /// <summary>
        /// Line point + t * direction meets the plane: returns 1 and t, or 0 when the line runs
        /// parallel to the plane.
        /// </summary>
        public static int IntersectLineWithPlane(double[] point, double[] direction, double[] planePoint, double[] planeNormal, ref double t)
        {
            double denom = Vector.Dot(direction, planeNormal);
            if (Math.Abs(denom) <= ZeroTolerance)
            {
                return 0;
            }
            t = Vector.Dot(Vector.Subtract(planePoint, point), planeNormal) / denom;
            return 1;
        }

        /// <summary>
        /// Two lines p1 + t1 * d1 and p2 + t2 * d2 meet: returns 1 with both parameters, or 0 when
        /// they are parallel or pass each other without meeting.
        /// </summary>
        public static int IntersectLineWithLine(double[] p1, double[] d1, double[] p2, double[] d2, ref double t1, ref double t2)
        {
            double[] n = Vector.Cross(d1, d2);
            double nn = Vector.Dot(n, n);
            if (nn <= ZeroTolerance * ZeroTolerance)
            {
                return 0;
            }
            double[] w = Vector.Subtract(p2, p1);
            double s1 = Vector.Dot(Vector.Cross(w, d2), n) / nn;
            double s2 = Vector.Dot(Vector.Cross(w, d1), n) / nn;
            double[] a = VectorMath.VectorAdd(p1, VectorMath.VectorMultiply(d1, s1));
            double[] b = VectorMath.VectorAdd(p2, VectorMath.VectorMultiply(d2, s2));
            double scale = Math.Max(1.0, Math.Max(Vector.Length(a), Vector.Length(b)));
            if (Vector.Distance(a, b) > 1e-6 * scale)
            {
                return 0;
            }
            t1 = s1;
            t2 = s2;
            return 1;
        }

        /// <summary>The coordinates of vertex along refx and refy from origin (the plane through them).</summary>
        public static void ProjectPointOnPlane(double[] origin, double[] refx, double[] refy, double[] vertex, ref double factor1, ref double factor2)
        {
            double[] d = Vector.Subtract(vertex, origin);
            factor1 = Vector.Dot(d, refx) / Vector.Dot(refx, refx);
            factor2 = Vector.Dot(d, refy) / Vector.Dot(refy, refy);
        }

        /// <summary>
        /// Distance from point to the plane through planePoint with the given normal; signed
        /// (positive on the normal's side) when asked, else absolute.
        /// </summary>
        public static double GetMinDistBetweenPointAndPlane(double[] point, double[] planePoint, double[] normal, bool signed = false)
        {
            double[] n = (double[])normal.Clone();
            Vector.Normalize(ref n);
            double d = Vector.Dot(Vector.Subtract(point, planePoint), n);
            return signed ? d : Math.Abs(d);
        }

        /// <summary>
        /// Where the line (basis_set location and direction) first crosses the curves (EsLine,
        /// EsCircle, EsEllipse), each within its interval (length for a line, angle from
        /// ref_direction for a circle or ellipse). The crossing nearest the line's location is
        /// written to point; with none, point is left as it was.
        /// </summary>
        public static bool LineGetIntersectPointOnCurve(EsLine line, ArrayList curves, double[] intervals, ref double[] point)
        {
            double[] lp = line.basis_set.location.coord;
            double[] ld = (double[])line.basis_set.axis.coord.Clone();
            Vector.Normalize(ref ld);
            double best = double.MaxValue;
            for (int i = 0; i < curves.Count; i++)
            {
                List<double> ts = new List<double>();
                if (curves[i] is EsLine)
                {
                    EsAxis1 seg = ((EsLine)curves[i]).basis_set;
                    double[] sd = (double[])seg.axis.coord.Clone();
                    Vector.Normalize(ref sd);
                    double t = 0, s = 0;
                    if (IntersectLineWithLine(lp, ld, seg.location.coord, sd, ref t, ref s) == 1
                        && GE_M(s, 0, ZeroTolerance) && LE_M(s, intervals[i], ZeroTolerance))
                    {
                        ts.Add(t);
                    }
                }
                else if (curves[i] is EsCircle || curves[i] is EsEllipse)
                {
                    EsAxis2 basis = curves[i] is EsCircle ? ((EsCircle)curves[i]).basis_set : ((EsEllipse)curves[i]).basis_set;
                    double r1 = curves[i] is EsCircle ? ((EsCircle)curves[i]).radius : ((EsEllipse)curves[i]).R1;
                    double r2 = curves[i] is EsCircle ? ((EsCircle)curves[i]).radius : ((EsEllipse)curves[i]).R2;
                    ConicCrossings(lp, ld, basis, r1, r2, intervals[i], ts);
                }
                foreach (double t in ts)
                {
                    if (Math.Abs(t) < best)
                    {
                        best = Math.Abs(t);
                        if (point == null)
                        {
                            point = new double[3];
                        }
                        Vector.FindEndPoint(lp, t, ld, point);
                    }
                }
            }
            return best != double.MaxValue;
        }

        private static void ConicCrossings(double[] lp, double[] ld, EsAxis2 basis, double r1, double r2, double interval, List<double> ts)
        {
            double[] n = (double[])basis.axis.coord.Clone();
            double[] u = (double[])basis.ref_direction.coord.Clone();
            Vector.Normalize(ref n);
            Vector.Normalize(ref u);
            double[] v = Vector.Cross(n, u);
            double[] w = Vector.Subtract(lp, basis.location.coord);
            // (x0 + t dx)^2 + (y0 + t dy)^2 = 1 in the curve's scaled frame.
            double x0 = Vector.Dot(w, u) / r1, dx = Vector.Dot(ld, u) / r1;
            double y0 = Vector.Dot(w, v) / r2, dy = Vector.Dot(ld, v) / r2;
            double a = dx * dx + dy * dy, b = 2 * (x0 * dx + y0 * dy), c = x0 * x0 + y0 * y0 - 1;
            double disc = b * b - 4 * a * c;
            if (a <= ZeroTolerance || disc < 0)
            {
                return;
            }
            foreach (double t in new double[] { (-b - Math.Sqrt(disc)) / (2 * a), (-b + Math.Sqrt(disc)) / (2 * a) })
            {
                double[] p = VectorMath.VectorAdd(lp, VectorMath.VectorMultiply(ld, t));
                double[] q = Vector.Subtract(p, basis.location.coord);
                double angle = Math.Atan2(Vector.Dot(q, v) / r2, Vector.Dot(q, u) / r1);
                if (angle < 0)
                {
                    angle += 2 * Math.PI;
                }
                if (EQ_0(Vector.Dot(q, n), 1e-6 * Math.Max(1.0, Math.Max(r1, r2))) && LE_M(angle, interval, ZeroTolerance))
                {
                    ts.Add(t);
                }
            }
        }
        #endregion

        #region Arcs and circles
        /// <summary>
        /// Points along the arc about center from start to end, turning anticlockwise about
        /// orientation, each double[3]; start and end are included. The radius is the start point's.
        /// </summary>
        public static ArrayList ArcComputePolyLinePoints(double[] center, double[] start, double[] end, double[] orientation)
        {
            ArrayList points = new ArrayList();
            double[] a = Vector.Subtract(start, center);
            double[] b = Vector.Subtract(end, center);
            double angle = Math.Max(0, Vector.FindAngleBtwn2Vect(a, b));
            if (Vector.Dot(Vector.Cross(a, b), orientation) < 0)
            {
                angle = 2 * Math.PI - angle;
            }
            int steps = Math.Max(1, (int)Math.Ceiling(angle / (Math.PI / 36)));
            for (int i = 0; i <= steps; i++)
            {
                double[,] rot = CreateRotationAboutArbitraryAxis(center, orientation, angle * i / steps);
                points.Add(Matrix4X4.TransformPoint(rot, start));
            }
            return points;
        }

        /// <summary>count points evenly round the circle, the first at center + radius * refDir.</summary>
        public static List<EsPoint> GetCirclePoints(double[] center, double[] normal, double[] refDir, double radius, int count)
        {
            List<EsPoint> points = new List<EsPoint>(count);
            double[] u = (double[])refDir.Clone();
            Vector.Normalize(ref u);
            double[] n = (double[])normal.Clone();
            Vector.Normalize(ref n);
            double[] v = Vector.Cross(n, u);
            for (int i = 0; i < count; i++)
            {
                double a = 2 * Math.PI * i / count;
                EsPoint p = new EsPoint();
                for (int k = 0; k < 3; k++)
                {
                    p.coord[k] = center[k] + radius * (Math.Cos(a) * u[k] + Math.Sin(a) * v[k]);
                }
                points.Add(p);
            }
            return points;
        }
        #endregion

        #region Bounding boxes
        public static void ComputeBBoxMidPoint(Box3D box, ref double[] midPoint)
        {
            midPoint = new double[] { (box.xmin + box.xmax) / 2, (box.ymin + box.ymax) / 2, (box.zmin + box.zmax) / 2 };
        }

        public static void UpdateBoundingBox(EsPoint point, ref Box3D box)
        {
            box.Update(point.coord);
        }

        /// <summary>The box around all the boxes in the list (Box3D items).</summary>
        public static Box3D GetBoundingBoxFromBoxes(ref ArrayList boxes)
        {
            Box3D result = new Box3D();
            result.Initialize();
            foreach (Box3D box in boxes)
            {
                result = Box3D.Add(result, box);
            }
            return result;
        }

        /// <summary>
        /// The eight corners (double[3]) of an oriented box from its centre and six offsets from the
        /// centre to the extreme point in the directions +z, +x, +y, -z, -x, -y. The corners follow
        /// BoundingBoxDisplay's order: (x+,y+,z-), (x+,y-,z-), (x+,y-,z+), (x+,y+,z+), then the same
        /// four at x-.
        /// </summary>
        public static void ComputeBBoxPoints(ArrayList offsets, double[] centre, ref ArrayList corners)
        {
            double[][] o = new double[6][];
            for (int i = 0; i < 6; i++)
            {
                o[i] = (double[])offsets[i];
            }
            // Box axes from the opposite offsets: z first, x made square to it, y completing the frame.
            double[] dz = Vector.Subtract(o[0], o[3]);
            double[] dx = Vector.Subtract(o[1], o[4]);
            Vector.Normalize(ref dz);
            dx = Vector.Subtract(dx, VectorMath.VectorMultiply(dz, Vector.Dot(dx, dz)));
            Vector.Normalize(ref dx);
            double[] dy = Vector.Cross(dz, dx);
            double[][] axes = { dx, dy, dz };
            double[] hi = { Vector.Dot(o[1], dx), Vector.Dot(o[2], dy), Vector.Dot(o[0], dz) };
            double[] lo = { Vector.Dot(o[4], dx), Vector.Dot(o[5], dy), Vector.Dot(o[3], dz) };
            int[,] order = { { 1, 1, 0 }, { 1, 0, 0 }, { 1, 0, 1 }, { 1, 1, 1 }, { 0, 1, 0 }, { 0, 0, 0 }, { 0, 0, 1 }, { 0, 1, 1 } };
            corners = new ArrayList(8);
            for (int c = 0; c < 8; c++)
            {
                double[] p = (double[])centre.Clone();
                for (int k = 0; k < 3; k++)
                {
                    double d = order[c, k] == 1 ? hi[k] : lo[k];
                    for (int j = 0; j < 3; j++)
                    {
                        p[j] += d * axes[k][j];
                    }
                }
                corners.Add(p);
            }
        }
        #endregion
    }
}
