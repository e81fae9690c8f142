// Stand-in for Infragistics' Infragistics.Win.EmbeddableEditorBase (commercial WinForms library, served by no registry): the
// editor a cell shows its value with.
namespace Infragistics.Win
{
    public class EmbeddableEditorBase
    {
        public IEditorDataFilter DataFilter { get; set; }
    }
}
