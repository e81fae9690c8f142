namespace DRARINIX.MathUtil
{
    /// <summary>A plane through basis_set.location, normal basis_set.axis, u along basis_set.ref_direction.</summary>
    public class EsPlane
    {
        public EsAxis2 basis_set = new EsAxis2();
    }
}
