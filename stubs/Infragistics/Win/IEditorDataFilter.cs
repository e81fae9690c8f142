// Stand-in for Infragistics' Infragistics.Win.IEditorDataFilter (commercial WinForms library, served by no registry): converts an editor's value between its owner and its display.
namespace Infragistics.Win
{
    public interface IEditorDataFilter
    {
        object Convert(EditorDataFilterConvertArgs args);
    }
}
