// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.ToolTipDisplayingEventHandler (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinListView
{
    public delegate void ToolTipDisplayingEventHandler(object sender, ToolTipDisplayingEventArgs e);
}
