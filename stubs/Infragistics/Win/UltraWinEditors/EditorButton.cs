// Stand-in for Infragistics' Infragistics.Win.UltraWinEditors.EditorButton (commercial WinForms library, served by no registry): a
// push button of an editor.
namespace Infragistics.Win.UltraWinEditors
{
    public class EditorButton : EditorButtonBase
    {
        public EditorButton()
        {
            Appearance = new Appearance();
        }

        public EditorButton(string key)
            : this()
        {
            Key = key;
        }

        public string Text { get; set; }
    }
}
