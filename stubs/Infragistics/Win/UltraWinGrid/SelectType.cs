// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.SelectType (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinGrid
{
    public enum SelectType
    {
        Default, None, Single, Extended
    }
}
