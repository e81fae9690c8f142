// Stand-in for Infragistics' Infragistics.Win.Layout.LayoutSizing (commercial WinForms library, served by no registry).
namespace Infragistics.Win.Layout
{
    public enum LayoutSizing
    {
        Default,
        None,
        Horizontal,
        Vertical,
        Both
    }
}
