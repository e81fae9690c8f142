// Stand-in for Infragistics' Infragistics.Win.Misc.UltraExpandableGroupBoxPanel (commercial WinForms library, served by no registry):
// the panel holding an expandable group box's controls.
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public class UltraExpandableGroupBoxPanel : Panel
    {
    }
}
