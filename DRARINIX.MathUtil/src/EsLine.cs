namespace DRARINIX.MathUtil
{
    /// <summary>An unbounded line through basis_set.location along basis_set.axis.</summary>
    public class EsLine
    {
        public EsAxis1 basis_set = new EsAxis1();
    }
}
