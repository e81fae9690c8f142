// Stand-in for Infragistics' Infragistics.Win.UltraWinStatusBar.UltraStatusBar (commercial WinForms library, served by no registry): a bar docked at the
// bottom that draws its visible panels left to right (a progress panel as a filled bar); a Spring
// panel takes the width the others leave.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
    public class UltraStatusBar : Control
    {
        private readonly UltraStatusPanelsCollection panels;

        public UltraStatusBar()
        {
            panels = new UltraStatusPanelsCollection(this);
            Dock = DockStyle.Bottom;
            Height = 23;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public UltraStatusPanelsCollection Panels
        {
            get { return panels; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int fixedWidth = 0;
            foreach (UltraStatusPanel panel in panels)
                if (panel.Visible && panel.SizingMode != PanelSizingMode.Spring)
                    fixedWidth += panel.Width;
            int x = 0;
            foreach (UltraStatusPanel panel in panels)
            {
                if (!panel.Visible)
                    continue;
                int width = panel.SizingMode == PanelSizingMode.Spring ? System.Math.Max(panel.Width, Width - fixedWidth) : panel.Width;
                Rectangle bounds = new Rectangle(x, 0, width, Height - 1);
                if (panel.Style == PanelStyle.ProgressBar)
                {
                    int range = System.Math.Max(1, panel.ProgressBarInfo.Maximum - panel.ProgressBarInfo.Minimum);
                    int filled = (panel.ProgressBarInfo.Value - panel.ProgressBarInfo.Minimum) * (width - 4) / range;
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, x + 2, 3, System.Math.Max(0, filled), Height - 7);
                }
                else
                {
                    TextRenderer.DrawText(e.Graphics, panel.Text, Font, bounds, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
                e.Graphics.DrawRectangle(SystemPens.ControlDark, bounds);
                x += width;
            }
        }
    }
}
