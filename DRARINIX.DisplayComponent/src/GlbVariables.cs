namespace DRARINIX.DisplayComponent
{
    /// <summary>Pick filter bits of the product's own model entities (PMI, reference axes and planes).</summary>
    public static class GlbVariables
    {
        public enum ePickable
        {
            CCEMODEL_COMPONENT = 32,
            CCEMODEL_AXIS = 64,
            CCEMODEL_REFPLANE = 128,
        }
    }
}
