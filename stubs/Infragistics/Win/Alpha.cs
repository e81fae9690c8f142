// Stand-in for Infragistics' Infragistics.Win.Alpha (commercial WinForms library, served by no registry).
namespace Infragistics.Win
{
    public enum Alpha
    {
        Default, Opaque, Transparent, UseAlphaLevel
    }
}
