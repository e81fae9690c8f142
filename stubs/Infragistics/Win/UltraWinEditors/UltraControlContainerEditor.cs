// Stand-in for Infragistics' Infragistics.Win.UltraWinEditors.UltraControlContainerEditor (commercial WinForms library, served by no
// registry): a grid cell editor that shows a control of the caller's: RenderingControl draws the cell, EditingControl edits it.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraControlContainerEditor : Component
    {
        public Control RenderingControl { get; set; }
        public Control EditingControl { get; set; }
    }
}
