// Stand-in for Infragistics' Infragistics.Win.EditorWithTextUIElement (commercial WinForms library, served by no registry): the drawn
// text of an editor.
namespace Infragistics.Win
{
    public class EditorWithTextUIElement : UIElement
    {
    }
}
