// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.UltraTreeNodeCell (commercial WinForms library, served by no registry): a
// node's value in a column, with its appearance and editor.
namespace Infragistics.Win.UltraWinTree
{
    public class UltraTreeNodeCell
    {
        private Appearance appearance;

        internal UltraTreeNodeCell(UltraTreeNodeColumn column)
        {
            Column = column;
        }

        public UltraTreeNodeColumn Column { get; private set; }
        public object Value { get; set; }
        public object Tag { get; set; }
        public EmbeddableEditorBase Editor { get; set; }

        public Appearance Appearance
        {
            get { return appearance ?? (appearance = new Appearance()); }
            set { appearance = value; }
        }

        private UIElement uiElement;

        public AllowCellEdit AllowEdit { get; set; }

        public string Text
        {
            get { return Value == null ? string.Empty : Value.ToString(); }
        }

        /// <summary>The cell's drawn element.</summary>
        public UIElement UIElement
        {
            get { return uiElement ?? (uiElement = new UltraTreeNodeCellUIElement { Context = this }); }
        }
    }
}
