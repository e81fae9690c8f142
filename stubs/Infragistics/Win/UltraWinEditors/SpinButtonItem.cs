// Stand-in for Infragistics' Infragistics.Win.UltraWinEditors.SpinButtonItem (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinEditors
{
    public enum SpinButtonItem
    {
        NextItem, PreviousItem, FirstItem, LastItem
    }
}
