// Stand-in for Infragistics' Infragistics.Win.UIElementEventHandler (commercial WinForms library, served by no registry).
namespace Infragistics.Win
{
    public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);
}
