// Stand-in for Infragistics' Infragistics.Win.UltraWinStatusBar.ProgressBarInfo (commercial WinForms library, served by no registry): a progress panel's value.
namespace Infragistics.Win.UltraWinStatusBar
{
    public class ProgressBarInfo
    {
        public bool ShowLabel { get; set; }
        public int Value { get; set; }
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
    }
}
