// Stand-in for Infragistics' Infragistics.Win.UIElementButtonStyle (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win
{
    public enum UIElementButtonStyle
    {
        Default, Flat, Button, Office2007ScrollbarButton, Office2007Button, Office2007RibbonButton, FlatBorderless, Borderless, WindowsXPCommandButton, Office2003ToolbarButton
    }
}
