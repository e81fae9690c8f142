// Stand-in for Infragistics' Infragistics.Win.HeaderStyle (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win
{
    public enum HeaderStyle
    {
        Default, Standard, WindowsXPCommand, XPThemed, WindowsVista
    }
}
