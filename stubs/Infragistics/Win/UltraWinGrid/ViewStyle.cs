// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.ViewStyle (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinGrid
{
    public enum ViewStyle
    {
        SingleBand, MultiBand
    }
}
