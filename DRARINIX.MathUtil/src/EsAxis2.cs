namespace DRARINIX.MathUtil
{
    /// <summary>A located basis: a point, a normal direction and a reference direction across it.</summary>
    public class EsAxis2 : EsAxis1
    {
        public EsUnitVector ref_direction = new EsUnitVector(1, 0, 0);
    }
}
