/*
 * Holds a direction whose component constructors normalise the coordinates after the EsVector base
 * has stored them; the parameterless constructor skips this. Clone and GetReversedVector hide the
 * base versions, so calls through an EsVector reference use the base methods.
 */
namespace DRARINIX.MathUtil
{
    /// <summary>A 3D direction of unit length; the constructors normalise what they are given.</summary>
    public class EsUnitVector : EsVector
    {
        public EsUnitVector()
        {
        }

        public EsUnitVector(double x, double y, double z) : base(x, y, z)
        {
            Vector.Normalize(ref coord);
        }

        public EsUnitVector(double[] vector) : base(vector)
        {
            Vector.Normalize(ref coord);
        }

        /// <summary>
        /// Goes through the array constructor, so the copy is normalised.
        /// </summary>
        public EsUnitVector(EsVector vector) : this(vector.coord)
        {
        }

        public new EsUnitVector Clone()
        {
            return new EsUnitVector(coord);
        }

        public new EsUnitVector GetReversedVector()
        {
            return new EsUnitVector(-coord[0], -coord[1], -coord[2]);
        }
    }
}
