// Stand-in for Infragistics' Infragistics.Win.VAlign (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win
{
    public enum VAlign
    {
        Default, Top, Middle, Bottom
    }
}
