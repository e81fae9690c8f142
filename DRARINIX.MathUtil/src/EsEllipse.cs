namespace DRARINIX.MathUtil
{
    /// <summary>An ellipse about basis_set.axis: radius R1 along basis_set.ref_direction, R2 across it.</summary>
    public class EsEllipse
    {
        public EsAxis2 basis_set = new EsAxis2();
        public double R1;
        public double R2;
    }
}
