namespace DRARINIX.MathUtil
{
    /// <summary>A circle about basis_set.axis through basis_set.location, of the given radius.</summary>
    public class EsCircle
    {
        public EsAxis2 basis_set = new EsAxis2();
        public double radius;
    }
}
