// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.RootToolsCollection (commercial WinForms library, served by no registry): the
// manager's own tools, whose shared properties the toolbars' and menus' tools of the same key use.
namespace Infragistics.Win.UltraWinToolbars
{
    public class RootToolsCollection : ToolsCollection
    {
        internal RootToolsCollection(UltraToolbarsManager manager)
            : base(manager, null)
        {
        }
    }
}
