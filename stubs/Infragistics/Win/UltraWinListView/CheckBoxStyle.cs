// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.CheckBoxStyle (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinListView
{
    public enum CheckBoxStyle
    {
        None,
        CheckBox
    }
}
