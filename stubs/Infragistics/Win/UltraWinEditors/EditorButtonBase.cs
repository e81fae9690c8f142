// Stand-in for Infragistics' Infragistics.Win.UltraWinEditors.EditorButtonBase (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>A button shown at the side of an editor.</summary>
    public abstract class EditorButtonBase
    {
        public string Key { get; set; }
        public object Tag { get; set; }
        public Appearance Appearance { get; set; }
        public bool Enabled { get; set; } = true;
    }
}
