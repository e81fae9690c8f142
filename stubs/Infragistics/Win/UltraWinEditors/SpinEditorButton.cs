// Stand-in for Infragistics' Infragistics.Win.UltraWinEditors.SpinEditorButton (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>An up/down pair whose clicks the editor reports through EditorSpinButtonClick.</summary>
    public class SpinEditorButton : EditorButtonBase
    {
        public SpinEditorButton()
        {
        }

        public SpinEditorButton(string key)
        {
            Key = key;
        }
    }
}
