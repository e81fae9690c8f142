// Stand-in for Infragistics' Infragistics.Win.IGControls.IGContextMenu (commercial WinForms library, served by no registry).
using System.Windows.Forms;

namespace Infragistics.Win.IGControls
{
    /// <summary>A context menu with an image list for its items and a drawing style.</summary>
    public class IGContextMenu : ContextMenu
    {
        public IGContextMenu()
        {
        }

        public ImageList ImageList { get; set; }
        public MenuStyle Style { get; set; }
    }
}
