using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.DisplayComponent
{
    /// <summary>A linked view (shared display, magnifier) that redraws after its parent display.</summary>
    public interface ISharedDisplayControl
    {
        void UpdateSharedControls(IDisplayControlBase parent);
    }
}
