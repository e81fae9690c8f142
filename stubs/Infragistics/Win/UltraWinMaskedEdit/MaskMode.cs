// Stand-in for Infragistics' Infragistics.Win.UltraWinMaskedEdit.MaskMode (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinMaskedEdit
{
    public enum MaskMode
    {
        Raw, IncludeLiterals, IncludePromptChars, IncludeBoth, IncludeLiteralsWithPadding
    }
}
