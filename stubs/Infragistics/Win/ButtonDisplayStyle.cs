// Stand-in for Infragistics' Infragistics.Win.ButtonDisplayStyle (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win
{
    public enum ButtonDisplayStyle
    {
        Always, Never, OnMouseEnter, OnMouseEnterOrFocus, OnFocus
    }
}
