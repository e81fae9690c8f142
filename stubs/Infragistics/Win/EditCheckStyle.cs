// Stand-in for Infragistics' Infragistics.Win.EditCheckStyle (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win
{
    public enum EditCheckStyle
    {
        CheckBox,
        Button,
    }
}
