namespace DRARINIX.MathUtil
{
    /// <summary>A 2D region; only named by a using alias in TalviNix.</summary>
    public class Region2
    {
    }
}
