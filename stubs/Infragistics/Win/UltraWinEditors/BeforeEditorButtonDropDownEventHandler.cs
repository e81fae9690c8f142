// Stand-in for Infragistics' Infragistics.Win.UltraWinEditors.BeforeEditorButtonDropDownEventHandler (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinEditors
{
    public delegate void BeforeEditorButtonDropDownEventHandler(object sender, BeforeEditorButtonDropDownEventArgs e);
}
