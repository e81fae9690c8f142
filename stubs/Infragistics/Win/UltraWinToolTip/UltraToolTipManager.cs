// Stand-in for Infragistics' Infragistics.Win.UltraWinToolTip.UltraToolTipManager (commercial WinForms library,
// served by no registry): shows each control's UltraToolTipInfo through a WinForms ToolTip.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
    public class UltraToolTipManager : Component
    {
        private readonly ToolTip toolTip = new ToolTip();
        private readonly Dictionary<Control, UltraToolTipInfo> infos = new Dictionary<Control, UltraToolTipInfo>();

        public UltraToolTipManager()
        {
        }

        public UltraToolTipManager(IContainer container)
        {
            container.Add(this);
        }

        public Control ContainingControl { get; set; }

        public ToolTipDisplayStyle DisplayStyle
        {
            get { return toolTip.IsBalloon ? ToolTipDisplayStyle.BalloonTip : ToolTipDisplayStyle.Standard; }
            set { toolTip.IsBalloon = value == ToolTipDisplayStyle.BalloonTip; }
        }

        public int InitialDelay
        {
            get { return toolTip.InitialDelay; }
            set { toolTip.InitialDelay = value; }
        }

        public void SetUltraToolTip(Control control, UltraToolTipInfo info)
        {
            infos[control] = info;
            toolTip.SetToolTip(control, info == null || info.Enabled == DefaultableBoolean.False ? null : info.ToolTipText);
            if (info != null && !string.IsNullOrEmpty(info.ToolTipTitle))
            {
                toolTip.ToolTipTitle = info.ToolTipTitle;
            }
        }

        public UltraToolTipInfo GetUltraToolTip(Control control)
        {
            UltraToolTipInfo info;
            if (!infos.TryGetValue(control, out info))
            {
                info = new UltraToolTipInfo();
                infos[control] = info;
            }
            return info;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        private readonly System.Windows.Forms.ToolTip shownTip = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.Control shownOn;

        public Appearance Appearance { get; set; }
        public ToolTipTextStyle ToolTipTextStyle { get; set; }

        /// <summary>Shows the control's tool tip at the point (client coordinates of the control).</summary>
        public void ShowToolTip(System.Windows.Forms.Control control, bool useMousePosition, System.Drawing.Point location)
        {
            UltraToolTipInfo info = GetUltraToolTip(control);
            if (info == null)
                return;
            shownOn = control;
            shownTip.Show(info.ToolTipText ?? string.Empty, control, location);
        }

        public void HideToolTip()
        {
            if (shownOn != null)
                shownTip.Hide(shownOn);
            shownOn = null;
        }
    }
}
