// Stand-in for Infragistics' Infragistics.Win.UltraWinEditors.EditorButtonEventHandler (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinEditors
{
    public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);
}
