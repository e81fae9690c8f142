// Stand-in for Infragistics' Infragistics.Win.ButtonAlignment (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win
{
    public enum ButtonAlignment
    {
        Left, Right
    }
}
