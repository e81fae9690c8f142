using Infragistics.Win;

namespace DRARINIX.DisplayComponent
{
    /// <summary>The saved views grid's draw filter, which leaves out the focus rectangle.</summary>
    public class NoFocusRect : IUIElementDrawFilter
    {
    }
}
