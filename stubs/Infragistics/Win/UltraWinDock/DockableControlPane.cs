// Stand-in for Infragistics' Infragistics.Win.UltraWinDock.DockableControlPane (commercial WinForms library, served by no registry).
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>A pane of a dock manager that hosts one control.</summary>
    public class DockableControlPane
    {
        private readonly PaneSettings settings = new PaneSettings();
        private Control control;

        public DockableControlPane()
        {
        }

        /// <summary>The hosted control; its bounds when set are kept as OriginalControlBounds.</summary>
        public Control Control
        {
            get { return control; }
            set
            {
                control = value;
                if (value != null)
                    OriginalControlBounds = value.Bounds;
            }
        }

        public Rectangle OriginalControlBounds { get; private set; }
        public Size FlyoutSize { get; set; }
        public bool Pinned { get; set; }
        public Size Size { get; set; }
        public string Text { get; set; }
        public string TextTab { get; set; }
        public object Key { get; set; }

        public PaneSettings Settings
        {
            get { return settings; }
        }

        /// <summary>The dock area the pane was added to.</summary>
        public DockAreaPane DockAreaPane { get; internal set; }
    }
}
