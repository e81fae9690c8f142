// Stand-in for Infragistics' Infragistics.Win.Misc.GroupBoxViewStyle (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.Misc
{
    public enum GroupBoxViewStyle
    {
        Default, Standard, Office2000, Office2003, Office2007, VisualStudio2005, XP, XPThemed
    }
}
