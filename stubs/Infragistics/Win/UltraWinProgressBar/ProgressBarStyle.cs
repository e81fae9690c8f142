// Stand-in for Infragistics' Infragistics.Win.UltraWinProgressBar.ProgressBarStyle (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinProgressBar
{
    public enum ProgressBarStyle
    {
        Default, Continuous, Segmented, SegmentedPartial
    }
}
