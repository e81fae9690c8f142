namespace DRARINIX.DisplayUtility
{
    /// <summary>
    /// A ray in model space through a picked screen point: its origin (pt) and unit direction
    /// (dir). GlUtility.GetPickingRay fills it.
    /// </summary>
    public struct PickingRay
    {
        public double ptX;
        public double ptY;
        public double ptZ;
        public double dirX;
        public double dirY;
        public double dirZ;
    }
}
