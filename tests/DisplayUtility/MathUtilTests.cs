/*
 * Pins down the vector and 4x4 matrix helpers with worked cases: direction tests with and without
 * a tolerance, the handling of zero vectors, inverting singular and rigid matrices, right-handed
 * rotations about axes through a point, round trips between the flat 16-value GL array and the
 * matrix, box corners and a line meeting a circle. No test needs a window or shared state.
 */
using System.Collections;
using DRARINIX.MathUtil;
using Xunit;

namespace Tests.DisplayUtility
{
    public class MathUtilTests
    {
        /// <summary>
        /// Only the first three entries are compared, to nine decimals, so any extra component such
        /// as a homogeneous w is ignored.
        /// </summary>
        static void Near(double[] expected, double[] actual)
        {
            for (int i = 0; i < 3; i++)
                Assert.Equal(expected[i], actual[i], 9);
        }

        [Fact]
        public void ParallelMeansSameWayAndAntiParallelOppositeWithinTolerance()
        {
            double[] x = { 1, 0, 0 };
            // Parallel means the same direction: a scaled copy counts but a reversed one does not;
            // reversed vectors are the anti-parallel case.
            Assert.True(Vector.IsParallel(x, new double[] { 3, 0, 0 }));
            Assert.False(Vector.IsParallel(x, new double[] { -3, 0, 0 }));
            Assert.True(Vector.AreVectorsAntiParallel(x, new double[] { -2, 0, 0 }));
            Assert.False(Vector.AreVectorsAntiParallel(x, new double[] { 2, 0, 0 }));
            Assert.False(Vector.IsParallel(x, new double[] { 0, 1, 0 }));
            double[] almost = { -1, 1e-3, 0 };
            // The y component 1e-3 tips the vector about 1e-3 off exact anti-parallel, which fails
            // a 1e-6 tolerance and passes 1e-2.
            Assert.False(Vector.AreVectorsAntiParallel(x, almost, 1e-6));
            Assert.True(Vector.AreVectorsAntiParallel(x, almost, 1e-2));
        }

        [Fact]
        public void ZeroVectorsStayZeroAndAreNeitherParallelNorAngled()
        {
            double[] zero = { 0, 0, 0 };
            Assert.True(Vector.IsZeroVector(zero));
            // A single component of 1e-6 already makes the vector non-zero, so the zero test's
            // tolerance lies below that.
            Assert.False(Vector.IsZeroVector(new double[] { 0, 1e-6, 0 }));
            // Normalizing a zero vector must leave it at zero rather than produce NaN from a zero
            // length.
            Vector.Normalize(ref zero);
            Near(new double[] { 0, 0, 0 }, zero);
            Assert.False(Vector.IsParallel(zero, new double[] { 1, 0, 0 }));
            Assert.False(Vector.AreVectorsAntiParallel(zero, new double[] { 1, 0, 0 }));
            // With a zero vector there is no angle, and the helper answers -1.
            Assert.Equal(-1, Vector.FindAngleBtwn2Vect(zero, new double[] { 1, 0, 0 }));
        }

        [Fact]
        public void SingularMatrixHasNoInverseAndRigidOneInvertsExactly()
        {
            // Row two is twice row one, so the determinant is 0 and no inverse exists.
            double[,] singular = { { 1, 2, 0, 0 }, { 2, 4, 0, 0 }, { 0, 0, 1, 0 }, { 0, 0, 0, 1 } };
            double[,] untouched = Matrix4X4.Identity();
            // When inversion fails, the output matrix keeps the value it was passed, here the
            // identity.
            Assert.False(Matrix4X4.GetInverseMatrix(singular, ref untouched));
            Assert.True(Matrix4X4.IsIdentityMatrix(untouched));
            // EsTransfMatrix's inverse of this singular matrix comes back as the identity.
            Assert.True(new EsTransfMatrix(singular).GetInverseMatrix().ISIDENTITY);

            // A rotation is rigid, so it has an inverse, the product with that inverse is the
            // identity, and its determinant is 1.
            double[,] move = MathUtility.CreateRotationAboutArbitraryAxis(new double[] { 1, 2, 3 }, new double[] { 0, 1, 1 }, 0.7);
            double[,] inverse = null;
            Assert.True(Matrix4X4.GetInverseMatrix(move, ref inverse));
            double[,] product = null;
            Matrix4X4.Product(move, inverse, ref product);
            Assert.True(Matrix4X4.IsIdentityMatrix(product));
            Assert.Equal(1.0, Matrix4X4.GetMatrixDeterminant(move), 9);
            Assert.Equal(0.0, Matrix4X4.GetMatrixDeterminant(singular), 9);
        }

        [Fact]
        public void RotationIsRightHandedAboutTheAxisAndItsPoint()
        {
            // Only the axis direction counts, not its length: (0,0,2) acts as +z, and a
            // right-handed quarter turn takes +x to +y.
            double[,] quarter = MathUtility.CreateRotationAboutOrigin(new double[] { 0, 0, 2 }, System.Math.PI / 2);
            Near(new double[] { 0, 1, 0 }, Matrix4X4.TransformPoint(quarter, new double[] { 1, 0, 0 }));
            // Half a turn about the z-parallel axis through (1,0,0) sends x to 2*1 - x and keeps
            // z, so (0,0,5) goes to (2,0,5).
            double[,] half = MathUtility.CreateRotationAboutArbitraryAxis(new double[] { 1, 0, 0 }, new double[] { 0, 0, 1 }, System.Math.PI);
            Near(new double[] { 2, 0, 5 }, Matrix4X4.TransformPoint(half, new double[] { 0, 0, 5 }));
            // Directions turn but do not move with the axis point.
            Near(new double[] { -1, 0, 0 }, VectorMath.Vector3DTran(half, new double[] { 1, 0, 0 }));
            double[] p = { 0, 1, 0 };
            // This helper takes degrees, unlike the radian builders above: 90 about +x turns +y
            // into +z.
            MathUtility.RotatePointAboutAxis(90, new double[] { 1, 0, 0 }, ref p);
            Near(new double[] { 0, 0, 1 }, p);
        }

        [Fact]
        public void GlArrayAndMatrixConversionsAreInverse()
        {
            double[] plane = new double[16];
            DRARINIX.DisplayUtility.GlUtility.Set3DTextTransfMatrix(new double[] { 5, 6, 7 }, new double[] { 0, 1, 0 },
                new double[] { -1, 0, 0 }, new double[] { 0, 0, 1 }, ref plane);
            double[,] m = null;
            Matrix4X4.CreateTransformationMatrix(plane, ref m);
            // The plane's own x axis (1,0,0) goes to refDir1 and its origin to txtPos.
            Near(new double[] { 5, 7, 7 }, Matrix4X4.TransformPoint(m, new double[] { 1, 0, 0 }));
            double[] back = null;
            Matrix4X4.GetTransformationMatrixValue(m, ref back);
            // The 4x4 matrix and the 16-value array must convert into each other exactly, since
            // Assert.Equal compares arrays element by element with no tolerance; the trace above
            // is (5,6,7) + (0,1,0) = (5,7,7).
            Assert.Equal(plane, back);
        }

        [Fact]
        public void BoxCornersFromFaceOffsetsFollowTheDisplayOrder()
        {
            // Offsets from the centre (10,0,0) to faces at +z, +x, +y, -z, -x, -y of a 2x4x6 box.
            ArrayList offsets = new ArrayList { new double[] { 0, 0, 3 }, new double[] { 1, 0, 0 }, new double[] { 0, 2, 0 },
                new double[] { 0, 0, -3 }, new double[] { -1, 0, 0 }, new double[] { 0, -2, 0 } };
            ArrayList corners = null;
            // The corners come back in a fixed order; trace for corner 0: centre plus +x, +y and
            // -z offsets is (10+1, 0+2, 0-3) = (11,2,-3).
            MathUtility.ComputeBBoxPoints(offsets, new double[] { 10, 0, 0 }, ref corners);
            Assert.Equal(8, corners.Count);
            Near(new double[] { 11, 2, -3 }, (double[])corners[0]);
            Near(new double[] { 11, -2, 3 }, (double[])corners[2]);
            Near(new double[] { 9, -2, -3 }, (double[])corners[5]);
            // Corner 7 takes the -x, +y and +z offsets: (9,2,3).
            Near(new double[] { 9, 2, 3 }, (double[])corners[7]);
        }

        [Fact]
        public void LeaderMeetsCalloutBorderAtTheNearestCrossing()
        {
            EsLine line = new EsLine();
            line.basis_set.location.coord = new double[] { 10, 0, 0 };
            line.basis_set.axis.coord = new double[] { -1, 0, 0 };
            EsCircle circle = new EsCircle { radius = 2 };
            circle.basis_set.axis.coord = new double[] { 0, 0, 1 };
            circle.basis_set.ref_direction.coord = new double[] { 1, 0, 0 };
            double[] hit = { 10, 0, 0 };
            // The line runs from (10,0,0) toward -x and meets the radius-2 circle in the x-y plane
            // at x 2 and x -2; the crossing nearer its start, (2,0,0), overwrites hit.
            Assert.True(MathUtility.LineGetIntersectPointOnCurve(line, new ArrayList { circle }, new[] { 2 * System.Math.PI }, ref hit));
            Near(new double[] { 2, 0, 0 }, hit);
            // Only the first quarter of the circle is searched: the line through y = -1 misses it.
            line.basis_set.location.coord = new double[] { 10, -1, 0 };
            double[] miss = { 7, 7, 7 };
            // Searched only from the reference direction +x up to pi/2, the arc covers y >= 0; the
            // line along y -1 meets the circle only at negative y, so the call fails and leaves
            // miss as it was.
            Assert.False(MathUtility.LineGetIntersectPointOnCurve(line, new ArrayList { circle }, new[] { System.Math.PI / 2 }, ref miss));
            Near(new double[] { 7, 7, 7 }, miss);
        }
    }
}
