/*
 * Keeps a 3D vector as a three-element coordinate array, which the i, j and k properties read and
 * write directly. Every constructor builds its own array, so a new vector never shares storage
 * with the caller's input, and the default constructor starts at zero. The Vector helper works on
 * that array for length, zero tests, normalising, dot and cross products. Normalize and
 * ReverseDirection change this vector, while GetReversedVector, Clone and the operators return new
 * ones.
 */
namespace DRARINIX.MathUtil
{
    /// <summary>A 3D direction with length, held as its coordinate array.</summary>
    public class EsVector
    {
        public double[] coord = new double[3];

        public EsVector()
        {
        }

        public EsVector(double x, double y, double z)
        {
            coord = new double[] { x, y, z };
        }

        public EsVector(double[] vector)
        {
            // Reads only the first three entries, so a longer array is cut to three and a shorter
            // one throws IndexOutOfRangeException.
            coord = new double[] { vector[0], vector[1], vector[2] };
        }

        /// <summary>The vector from start to end.</summary>
        public EsVector(double[] start, double[] end)
        {
            coord = VectorMath.VectorSubtract(end, start);
        }

        public EsVector(EsVector vector) : this(vector.coord)
        {
        }

        public double i
        {
            get { return coord[0]; }
            set { coord[0] = value; }
        }

        public double j
        {
            get { return coord[1]; }
            set { coord[1] = value; }
        }

        public double k
        {
            get { return coord[2]; }
            set { coord[2] = value; }
        }

        public bool IsZeroVector()
        {
            return Vector.IsZeroVector(coord);
        }

        public bool IsZeroVector(double tolerance)
        {
            return Vector.IsZeroVector(coord, tolerance);
        }

        public double GetMagnitude()
        {
            return Vector.Length(coord);
        }

        /// <summary>Makes this vector unit length (a zero vector stays zero).</summary>
        public void Normalize()
        {
            Vector.Normalize(ref coord);
        }

        public EsUnitVector GetUnitVector()
        {
            return new EsUnitVector(coord);
        }

        public EsVector Clone()
        {
            return new EsVector(coord);
        }

        public EsVector GetReversedVector()
        {
            return new EsVector(-coord[0], -coord[1], -coord[2]);
        }

        public void ReverseDirection()
        {
            // Swaps in a new array rather than negating in place, so code still holding the old
            // coord array keeps the original values.
            coord = new double[] { -coord[0], -coord[1], -coord[2] };
        }

        /// <summary>Dot product.</summary>
        public static double operator %(EsVector a, EsVector b)
        {
            return Vector.Dot(a.coord, b.coord);
        }

        /// <summary>Cross product.</summary>
        public static EsVector operator *(EsVector a, EsVector b)
        {
            // The cross product's array goes through the array constructor, so the result gets its
            // own copy.
            return new EsVector(Vector.Cross(a.coord, b.coord));
        }
    }
}
