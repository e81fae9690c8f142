using System.Collections;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>A control that holds panes.</summary>
    public interface IPaneContainer
    {
        void AddPane(IPane pane);
        void RemovePane(IPane pane);
        ArrayList GetPanes();
    }
}
