// Stand-in for Infragistics' Infragistics.Win.DefaultableBoolean (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win
{
    public enum DefaultableBoolean
    {
        Default, True, False
    }
}
