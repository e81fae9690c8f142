namespace DRARINIX.MathUtil
{
    /// <summary>A located axis: a point and a direction.</summary>
    public class EsAxis1
    {
        public EsPoint location = new EsPoint();
        public EsUnitVector axis = new EsUnitVector(0, 0, 1);
    }
}
