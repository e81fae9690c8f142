// Stand-in for Infragistics' Infragistics.Win.UltraWinStatusBar.UltraStatusPanel (commercial WinForms library, served by no registry): one panel of a status bar.
namespace Infragistics.Win.UltraWinStatusBar
{
    public class UltraStatusPanel
    {
        private readonly ProgressBarInfo progressBarInfo = new ProgressBarInfo();
        private string text = string.Empty;
        private bool visible = true;

        internal UltraStatusBar StatusBar { get; set; }

        public string AccessibleName { get; set; }
        public PanelSizingMode SizingMode { get; set; }
        public PanelStyle Style { get; set; }
        public int Width { get; set; } = 100;
        public DefaultableBoolean WrapText { get; set; }

        public ProgressBarInfo ProgressBarInfo
        {
            get { return progressBarInfo; }
        }

        public string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; Changed(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Changed(); }
        }

        private void Changed()
        {
            if (StatusBar != null)
                StatusBar.Invalidate();
        }
    }
}
