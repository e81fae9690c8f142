using System.Drawing;
using System.Windows.Forms;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>A pane that a pane container (tab or dock) shows: its type, content, icon and caption.</summary>
    public interface IPane
    {
        PANETYPE GetPaneType();
        Panel GetPanel();
        Control GetControl();
        void PaneAdded();
        void PaneRemoved();
        Image GetIcon();
        string GetText();
    }
}
