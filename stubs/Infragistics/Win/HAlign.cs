// Stand-in for Infragistics' Infragistics.Win.HAlign (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win
{
    public enum HAlign
    {
        Default, Left, Center, Right,
        // The name the footprint tool's designer sets for the centre.
        Middle = Center
    }
}
