// Stand-in for Infragistics' Infragistics.Win.UIElementButtonStyle (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win
{
    public enum UIElementButtonStyle
    {
        Default, Flat, Button, Office2007ScrollbarButton, Office2007Button, Office2007RibbonButton, FlatBorderless, Borderless, WindowsXPCommandButton, Office2003ToolbarButton,
        // Values the feature tools (002) set.
        Button3D = 100,
        ButtonUtility,
        Office2007,
        Touch,
        // Values the CAD documents (001) set.
        ListItem,
        // Values the annotation and cope-and-drag tools (002) set.
        Office2007SquareButton, WindowsVista, WindowsVistaButton,
        // Values the analysis tools (002) set.
        ButtonSoft, OfficeXPToolbarButton, PopupBorderless, PopupSoftBorderless, WindowsSeven, WindowsXPButtonNavigation,
    }
}
