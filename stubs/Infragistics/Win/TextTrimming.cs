// Stand-in for Infragistics' Infragistics.Win.TextTrimming (commercial WinForms library, served by no registry).
namespace Infragistics.Win
{
    public enum TextTrimming
    {
        Default,
        None,
        Character,
        Word,
        EllipsisCharacter,
        EllipsisWord,
        EllipsisPath,
        // Values the feature tools (002) set.
        EllipsisCharacterWithLineLimit = 100,
    }
}
