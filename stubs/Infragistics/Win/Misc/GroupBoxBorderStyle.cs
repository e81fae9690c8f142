// Stand-in for Infragistics' Infragistics.Win.Misc.GroupBoxBorderStyle (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.Misc
{
    public enum GroupBoxBorderStyle
    {
        Default, None, Rectangular3D, RectangularInset, RectangularSolid, Rounded, RoundedSolid, HeaderSolid, HeaderDouble, RoundedSoft, RectangleSolid, Rounded4,
        // Values the feature tools (002) set.
        HeaderLine = 100,
        // Values the analysis tools (002) set.
        RoundedFlat,
    }
}
