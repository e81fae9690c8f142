// Stand-in for Infragistics' Infragistics.Win.DropDownStyle (commercial WinForms library, served by no registry).
namespace Infragistics.Win
{
    public enum DropDownStyle
    {
        Default,
        DropDown,
        DropDownList,
    }
}
