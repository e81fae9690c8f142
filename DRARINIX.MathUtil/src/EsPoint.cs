/*
 * Stores a 3D point in one three-element array that both the lowercase and uppercase coordinate
 * properties index, so x and X share a slot. Array and point constructors copy the values into a
 * new array, and subtraction builds an EsVector from both arrays.
 */
namespace DRARINIX.MathUtil
{
    /// <summary>A 3D point held as its coordinate array.</summary>
    public class EsPoint
    {
        /// <summary>
        /// Public and replaceable; every property indexes whatever array is current, so one shorter
        /// than three makes them throw.
        /// </summary>
        public double[] coord = new double[3];

        public EsPoint()
        {
        }

        public EsPoint(double x, double y, double z)
        {
            coord = new double[] { x, y, z };
        }

        public EsPoint(double[] point)
        {
            // Only the first three entries are read; a shorter array throws
            // IndexOutOfRangeException.
            coord = new double[] { point[0], point[1], point[2] };
        }

        public EsPoint(EsPoint point) : this(point.coord)
        {
        }

        public double x
        {
            get { return coord[0]; }
            set { coord[0] = value; }
        }

        public double y
        {
            get { return coord[1]; }
            set { coord[1] = value; }
        }

        public double z
        {
            get { return coord[2]; }
            set { coord[2] = value; }
        }

        public EsPoint Clone()
        {
            return new EsPoint(coord);
        }

        public double X
        {
            get { return coord[0]; }
            set { coord[0] = value; }
        }

        public double Y
        {
            get { return coord[1]; }
            set { coord[1] = value; }
        }

        public double Z
        {
            get { return coord[2]; }
            set { coord[2] = value; }
        }

        /// <summary>The vector from b to a.</summary>
        public static EsVector operator -(EsPoint a, EsPoint b)
        {
            return new EsVector(b.coord, a.coord);
        }
    }
}
