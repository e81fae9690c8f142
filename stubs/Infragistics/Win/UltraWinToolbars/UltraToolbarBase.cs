// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.UltraToolbarBase (commercial WinForms library, served by no registry): what a
// toolbar's tools report as their Owner.
namespace Infragistics.Win.UltraWinToolbars
{
    public abstract class UltraToolbarBase
    {
    }
}
