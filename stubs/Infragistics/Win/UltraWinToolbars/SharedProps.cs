// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.SharedProps (commercial WinForms library, served by no registry).
using System;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>Settings shared by every instance of a tool; Changed lets the shown tools follow.</summary>
    public class SharedProps
    {
        private string caption;
        private string toolTipText;
        private bool enabled = true;
        private bool visible = true;
        private AppearancesSmall appearancesSmall;

        public event EventHandler Changed;

        public string Caption
        {
            get { return caption; }
            set { caption = value; OnChanged(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; OnChanged(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; OnChanged(); }
        }

        public string ToolTipText
        {
            get { return toolTipText; }
            set { toolTipText = value; OnChanged(); }
        }

        public int Width { get; set; }
        public System.Windows.Forms.Shortcut Shortcut { get; set; }
        public ToolDisplayStyle DisplayStyle { get; set; }

        public AppearancesSmall AppearancesSmall
        {
            get { return appearancesSmall ?? (appearancesSmall = new AppearancesSmall()); }
        }

        internal void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }
}
